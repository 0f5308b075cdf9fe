/*
 * Carries one deliverable between the service and its callers. WeeklyStatusId is nullable, so a
 * deliverable may belong to no weekly status.
 */
using ProjectManagement.EF;

namespace ProjectManagement.Service.Model
{
    public class DeliverableData
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsCompleted { get; set; }

        public int? WeeklyStatusId { get; set; }

        /// <summary>
        /// Navigation property
        /// </summary>
        public WeeklyStatus WeeklyStatus { get; set; }
    }
}
