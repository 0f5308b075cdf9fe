/*
 * Entity for a named deliverable with a completion flag.
 */
namespace ProjectManagement.EF
{
    using System;
    
    public partial class Deliverable
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsCompleted { get; set; }
        /// <summary>
        /// Null leaves the deliverable attached to no weekly status.
        /// </summary>
        public Nullable<int> WeeklyStatusId { get; set; }
    
        public virtual WeeklyStatus WeeklyStatus { get; set; }
    }
}
