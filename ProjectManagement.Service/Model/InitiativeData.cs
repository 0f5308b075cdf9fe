/*
 * Carries one initiative's fields to and from InitiativeService. StartDate and EndDate are
 * nullable. WeeklyStatus holds the entity collection itself rather than mapped data objects.
 */
using System;
using System.Collections.Generic;
using ProjectManagement.EF;

namespace ProjectManagement.Service.Model
{
    public class InitiativeData
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public decimal Budget { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Navigation property
        /// </summary>
        public ICollection<WeeklyStatus> WeeklyStatus { get; set; }
    }
}
