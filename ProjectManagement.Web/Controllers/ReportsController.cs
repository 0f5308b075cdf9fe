/*
 * Shows the reports page: every initiative from the service becomes an InitiativeModel in the
 * lazily created ReportsModel, which splits them into in-progress and completed groups by end
 * date.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ProjectManagement.Service;
using ProjectManagement.Web.Models;

namespace ProjectManagement.Web.Controllers
{
    public class ReportsController : Controller
    {
        private ReportsModel _model;

        /// <summary>
        /// Created on first use, so Index can assign to it directly.
        /// </summary>
        public ReportsModel Model
        {
            get
            {
                if (_model == null)
                {
                    _model = new ReportsModel();
                }
                return _model;
            }
            set { _model = value; }
        }

        public ActionResult Index()
        {
            var initiativeService = new InitiativeService();
            // A missing end date becomes today, so such an initiative counts as in progress in
            // ReportsModel.
            Model.Initiatives = initiativeService.GetAllInitiatives(false).Select(i => new InitiativeModel
                                {
                                    Id = i.Id,
                                    InitiativeName = i.Name,
                                    StartDate = i.StartDate ?? DateTime.Today,
                                    EndDate = i.EndDate ?? DateTime.Today
                                }).ToList();

            return View(Model);
        }
    }
}
