/*
 * Builds the chart page: every initiative from the service is copied into the page model, and the
 * weekly costs of initiative 1 become chart rows with target costs. Those rows go to the view as a
 * binding list. Missing start or end dates become today's date. The Model property creates the
 * model lazily, so the list and the chart rows end up on the same instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using ProjectManagement.EF;
using ProjectManagement.Service;
using ProjectManagement.Service.Model;
using ProjectManagement.Web.Models;

namespace ProjectManagement.Web.Controllers
{
    public class ChartsController : Controller
    {
        private ChartsModel _model;

        /// <summary>
        /// Created on first read, so Index can add to Model.Initiatives without assigning a model
        /// first.
        /// </summary>
        public ChartsModel Model
        {
            get
            {
                if (_model == null)
                {
                    _model = new ChartsModel();
                }
                return _model;
            }
            set { _model = value; }
        }

        public ActionResult Index()
        {
            var initiativeService = new InitiativeService();
            var initiatives = initiativeService.GetAllInitiatives(false);

            foreach (var i in initiatives)
            {
                var model = new InitiativeModel
                                {
                                    Id = i.Id,
                                    InitiativeName = i.Name,
                                    StartDate = i.StartDate ?? DateTime.Today,
                                    EndDate = i.EndDate ?? DateTime.Today
                                };
                Model.Initiatives.Add(model);
            }

            // Only the initiative with Id 1 is charted, and the search runs over the list just
            // built, so it has to come after the loop.
            var current = Model.Initiatives.Find(m => m.Id == 1);
            // Without initiative 1 the chart has no weeks.
            var initiative = current == null ? new InitiativeData { WeeklyStatus = new List<WeeklyStatus>() } : initiativeService.GetInitiativeById((int)current.Id);
            var data = initiative.WeeklyStatus.Select(s => new ChartData { 
                WeekOf = s.WeekOf,
                Cost = s.Cost
            }).ToList();

            // Sorts the rows by week and fills TargetCost and WeekOfString on each one.
            data = ChartsModel.CalculateChartData(data);

            Model.Status = new BindingList<ChartData>(data) {
                AllowEdit = false,
                AllowNew = false,
                AllowRemove = false,
                RaiseListChangedEvents = false
            };
            
            return View(Model);
        }
    }
}
