/*
 * Contract for a disposable unit that exposes weekly status storage and commits its queued changes
 * on Save.
 */
using ProjectManagement.DAL.Repositories.Interfaces;
using System;

namespace ProjectManagement.DAL.Contexts.Interfaces
{
    public interface IWeeklyStatusContext : IDisposable
    {
        IWeeklyStatusRepository WeeklyStatuses { get; }
        void Save();
    }
}
