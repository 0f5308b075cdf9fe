/*
 * Carries an initiative's id, name, budget, dates and deliverables between controllers and views.
 */
using System;
using System.Collections.Generic;
using ProjectManagement.EF;

namespace ProjectManagement.Web.Models
{
    public class InitiativeModel : BaseModel
    {
        public InitiativeModel() {
            // Starts as an empty list, so views can enumerate Deliverables without a null check.
            Deliverables = new List<Deliverable>();
        }

        public long Id { get; set; }

        public string InitiativeName { get; set; }

        public decimal BudgetAmount { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public IEnumerable<Deliverable> Deliverables { get; set; }
    }
}
