/*
 * Serves the home page and adds initiatives. Index puts a default date range into ViewData and
 * lists all initiatives. AddInitiative saves a new initiative when the posted model validates. It
 * then shows the Index view again with a freshly loaded list, so the new record appears in that
 * list.
 */
using System;
using System.Web;
using System.Web.Mvc;
using ProjectManagement.EF;
using ProjectManagement.Service;
using ProjectManagement.Web.Models;

namespace ProjectManagement.Web.Controllers
{
    public class HomeController : Controller
    {
        public DateTime? EndDate { get; set; }
        public DateTime? StartDate { get; set; }

        public ActionResult Index()
        {
            // Unset dates fall back to a range from today to one month from today.
            ViewData["startDate"] = StartDate ?? DateTime.Today;
            ViewData["endDate"] = EndDate ?? DateTime.Today.AddMonths(1);
            
            var model = new HomeModel();
            PopulateHomeModel(model);

            return View(model);
        }

        private void PopulateHomeModel(HomeModel model)
        {
            // The service is disposed once the list has been copied.
            using (var initiativeService = new InitiativeService())
            {
                var initiatives = initiativeService.GetAllInitiatives(false);


                foreach (var i in initiatives)
                {
                    // Only id, name and dates are copied, so listed entries keep BudgetAmount at
                    // 0.
                    var item = new InitiativeModel
                                   {
                                       Id = i.Id,
                                       InitiativeName = i.Name,
                                       StartDate = i.StartDate ?? DateTime.Today,
                                       EndDate = i.EndDate ?? DateTime.Today
                                   };
                    model.Initiatives.Add(item);
                }
            }
        }

        /// <summary>
        /// On invalid input nothing is written, but the list is still rebuilt and shown.
        /// </summary>
        [HttpPost]
        public ActionResult AddInitiative(InitiativeModel model)
        {
            if (ModelState.IsValid)
            {
                using (var db = new ProjectManagementEntities())
                {
                    var insert = new Initiative();
                    db.Initiative.Add(insert);
                    insert.Name = model.InitiativeName;
                    insert.Budget = model.BudgetAmount;
                    insert.StartDate = model.StartDate;
                    insert.EndDate = model.EndDate;
                    db.SaveChanges();
                }
            }

            var m = new HomeModel();
            PopulateHomeModel(m);
            return View("Index", m);
        }
    }
}
