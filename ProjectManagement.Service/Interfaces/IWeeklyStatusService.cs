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
        IEnumerable<WeeklyStatusData> GetAllWeeklyStatuses(bool wantToTrack);

        WeeklyStatusData GetWeeklyStatusById(int weeklyStatusId);

        /// <summary>
        /// Returns true only when a stored weekly status was found and saved.
        /// </summary>
        bool UpdateWeeklyStatus(WeeklyStatusData weeklyStatusData);
    }

}
