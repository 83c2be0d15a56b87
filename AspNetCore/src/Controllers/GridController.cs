using Kendo.Mvc.Examples.Models;
using Microsoft.AspNetCore.Mvc;

namespace Sample.Controllers
{
    /// <summary>
    /// The grid's read and create actions over an in-memory list of orders. The grid pages, sorts
    /// and filters in the browser, so a read answers every order.
    /// </summary>
    public class GridController : Controller
    {
        private static readonly string[] Cities = { "Berlin", "Lyon", "Madrid", "Graz", "Bern" };

        private static readonly List<OrderViewModel> Orders = Enumerable.Range(1, 30).Select(i => new OrderViewModel
        {
            OrderID = i,
            Freight = i * 7.25m,
            OrderDate = new DateTime(2026, 1, 1).AddDays(i),
            ShipName = "Ship " + i,
            ShipCity = Cities[i % Cities.Length],
            SentDate = i % 3 == 0 ? new DateTime(2026, 2, 1).AddDays(i) : null
        }).ToList();

        public IActionResult Orders_Read()
        {
            lock (Orders)
            {
                return Json(new { Data = Orders.ToList(), Total = Orders.Count });
            }
        }

        public IActionResult Orders_Create(OrderViewModel order)
        {
            lock (Orders)
            {
                order.OrderID = Orders.Max(o => o.OrderID) + 1;
                Orders.Add(order);
            }
            return Json(new { Data = new[] { order }, Total = 1 });
        }
    }
}
