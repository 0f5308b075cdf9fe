/*
 * Holds what the home page shows: the initiative list, a blank initiative and a blank weekly
 * status used as form defaults, the week start and a defect total. The constructor sets all three
 * references, so none is null on a new model.
 */
using System;
using System.Collections.Generic;

namespace ProjectManagement.Web.Models
{
    public class HomeModel : BaseModel
    {
        private DateTime _currentWeek;

        public HomeModel()
        {
            Initiatives = new List<InitiativeModel>();
            CurrentInitiative = new InitiativeModel()
                                    {
                                        BudgetAmount = 0,
                                        StartDate = DateTime.Today,
                                        EndDate = DateTime.Today.AddMonths(1),
                                    };
            CurrentStatus = new WeeklyStatusModel()
                                      {
                                          WeekOf = DateTime.Today,
                                          Cost = 0,
                                          ActiveDefectCount = 0,
                                          ClosedDefectCount = 0,
                                          ResolvedDefectCount = 0,
                                          OtherDefectCount = 0
                                      };
            
        }

        public List<InitiativeModel> Initiatives { get; set; }

        public DateTime CurrentWeek
        {
            get
            {
                int dayOfWeek = (int) DateTime.Today.DayOfWeek;
                // Steps back one day more than today's weekday number, which lands on the last
                // Saturday before today. On Wednesday (3) it goes back 4 days, on Sunday (0) 1
                // day, and on Saturday (6) a full 7 days. Each read recomputes this and overwrites
                // the stored field.
                _currentWeek = DateTime.Today.AddDays(-dayOfWeek - 1);
                return _currentWeek;
            }
            set { _currentWeek = value; }
        }

        public InitiativeModel CurrentInitiative { get; set; }

        public WeeklyStatusModel CurrentStatus { get; set; }

        public int TotalDefectCount
        {
            get
            {
                // Sums the four defect counts of CurrentStatus, or gives 0 when it is null.
                return CurrentStatus == null
                           ? 0
                           : CurrentStatus.ActiveDefectCount +
                           CurrentStatus.ClosedDefectCount +
                           CurrentStatus.ResolvedDefectCount +
                           CurrentStatus.OtherDefectCount;
            }
        }
    }
}
