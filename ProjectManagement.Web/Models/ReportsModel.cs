/*
 * Splits the initiative list by end date into in-progress and completed groups, with flags that
 * tell the view whether each group has any entries.
 */
using System.Collections.Generic;
using System.Linq;
using ProjectManagement.EF;
using ProjectManagement.Service;

namespace ProjectManagement.Web.Models
{
    public class ReportsModel : BaseModel
    {
        public ReportsModel()
        {
            Initiatives = new List<InitiativeModel>();
        }

        public IEnumerable<InitiativeModel> Initiatives { get; set; }

        public IEnumerable<InitiativeModel> InProgressInitiatives
        {
            get
            {
                // An initiative that ends today still counts as in progress, so this and
                // CompletedInitiatives together cover every entry once. The query is deferred, so
                // today's date is read only when the view enumerates it.
                return Initiatives.Where(i => i.EndDate >= System.DateTime.Today);
            }
        }

        public IEnumerable<InitiativeModel> CompletedInitiatives
        {
            get
            {
                return Initiatives.Where(i => i.EndDate < System.DateTime.Today);
            }
        }

        public bool HasInProgress
        {
            get
            {
                return Initiatives.Where(i => i.EndDate >= System.DateTime.Today).Any();
            }
        }

        public bool HasCompleted
        {
            get
            {
                return Initiatives.Where(i => i.EndDate < System.DateTime.Today).Any();
            }

        }

    }
}
