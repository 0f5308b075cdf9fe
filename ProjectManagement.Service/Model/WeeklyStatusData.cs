/*
 * Carries one weekly status between WeeklyStatusService and its callers: the week, cost,
 * initiative link, four nullable defect counts, and the Initiative and Deliverables entity
 * references. On update, Deliverables is the intended final set that the stored deliverables are
 * reconciled against.
 */
using System;
using System.Collections.Generic;
using ProjectManagement.EF;

namespace ProjectManagement.Service.Model
{
    public class WeeklyStatusData
    {
        public int Id { get; set; }

        public DateTime WeekOf { get; set; }

        public decimal Cost { get; set; }

        public int? InitiativeId { get; set; }

        public int? ActiveDefectCount { get; set; }

        public int? ResolvedDefectCount { get; set; }

        public int? ClosedDefectCount { get; set; }
        public int? OtherDefectCount { get; set; }


        /// <summary>
        /// Navigation property
        /// </summary>
        public Initiative Initiative { get; set; }

        /// <summary>
        /// Navigation property
        /// </summary>
        public ICollection<Deliverable> Deliverables { get; set; }
    }

}
