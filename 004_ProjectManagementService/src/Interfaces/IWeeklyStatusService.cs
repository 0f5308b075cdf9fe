using System;
using System.Collections.Generic;
using ProjectManagement.Service.Model;

namespace ProjectManagement.Service.Interfaces
{
    /// <summary>
    /// Weekly status operations; disposing releases the data context.
    /// </summary>
    public interface IWeeklyStatusService : IDisposable
    {
        IEnumerable<WeeklyStatusData> GetAllWeeklyStatuses(bool wantTrack);

        WeeklyStatusData GetWeeklyStatusById(int weeklyStatusId);

        /// <summary>
        /// Returns true when the input is not null, not only when a record changed.
        /// </summary>
        bool UpdateWeeklyStatus(WeeklyStatusData weeklyStatusData);
    }

}
