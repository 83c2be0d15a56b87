/*
 * Serves the Home page by rendering its Index view without a model.
 */
using Microsoft.AspNetCore.Mvc;

namespace Sample.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index() => View();
    }
}
