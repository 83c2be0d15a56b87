/*
 * Carries a category name and integer ID as two settable properties.
 */
namespace Sample.Models
{
    public class CategoryViewModel
    {
        public string CategoryName { get; set; }
        public int ID { get; set; }
    }
}
