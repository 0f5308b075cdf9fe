using System;
using System.Web;
using System.Web.Mvc;
using ProjectManagement.Web.Models;

namespace ProjectManagement.Web.Controllers
{
    public class ReportsController : Controller
    {
        private ReportsModel _model;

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
            return View(Model);
        }
    }
}
