/*
 * Holds one week's cost and defect counts for an initiative, and HomeModel adds up the four
 * counts.
 */
using System;

namespace ProjectManagement.Web.Models
{
    public class WeeklyStatusModel
    {
        public int Id { get; set; }

        public DateTime WeekOf { get; set; }

        public decimal Cost { get; set; }

        /// <summary>
        /// Null when no initiative is set.
        /// </summary>
        public int? InitiativeId { get; set; }

        public int ActiveDefectCount { get; set; }

        public int ResolvedDefectCount { get; set; }

        public int ClosedDefectCount { get; set; }

        public int OtherDefectCount { get; set; }
    }
}
