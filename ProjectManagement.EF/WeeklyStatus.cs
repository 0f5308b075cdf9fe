/*
 * Entity recording one week's cost and defect counts, linked to an initiative and deliverables.
 */
using System;
using System.Collections.Generic;
namespace ProjectManagement.EF
{
	public partial class WeeklyStatus
	{
		public WeeklyStatus()
		{ 
			// Empty set lets callers add deliverables without a null check.
			this.Deliverables = new HashSet<Deliverable>();
		}

		public int Id { get; set; }
		public System.DateTime WeekOf { get; set; }
		public decimal Cost { get; set; }
		public Nullable<int> InitiativeId { get; set; }
		/// <summary>
		/// Null defect counts are distinct from zero.
		/// </summary>
		public Nullable<int> ActiveDefectCount { get; set; }
		public Nullable<int> ResolvedDefectCount { get; set; }
		public Nullable<int> ClosedDefectCount { get; set; }
		public Nullable<int> OtherDefectCount { get; set; }
	
		public virtual Initiative Initiative { get; set; }
		public virtual ICollection<Deliverable> Deliverables { get; set; }
	}
}
