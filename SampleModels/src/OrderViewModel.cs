using System;
using System.ComponentModel.DataAnnotations;

namespace Kendo.Mvc.Examples.Models
{
    /// <summary>
    /// An order as the grid shows it. OrderID is the grid model's id; a set SentDate marks an order as sent.
    /// </summary>
    public class OrderViewModel
    {
        [Key]
        public int OrderID { get; set; }
        public decimal Freight { get; set; }
        public DateTime OrderDate { get; set; }
        public string ShipName { get; set; }
        public string ShipCity { get; set; }
        public DateTime? SentDate { get; set; }
    }
}
