/*
 * Entity for an initiative with a budget, optional dates and many weekly statuses.
 */
using System;
using System.Collections.Generic;
namespace ProjectManagement.EF
{
	public partial class Initiative
	{
		public Initiative()
		{ 
			// Empty set lets callers add statuses without a null check.
			this.WeeklyStatus = new HashSet<WeeklyStatus>();
		}

		public int Id { get; set; }
		public string Name { get; set; }
		public decimal Budget { get; set; }
		public Nullable<System.DateTime> StartDate { get; set; }
		public Nullable<System.DateTime> EndDate { get; set; }
	
		public virtual ICollection<WeeklyStatus> WeeklyStatus { get; set; }
	}
}
