/*
 * Contract for a disposable unit that exposes deliverable storage and commits its queued changes
 * on Save.
 */
using ProjectManagement.DAL.Repositories.Interfaces;
using System;

namespace ProjectManagement.DAL.Contexts.Interfaces
{
    public interface IDeliverableContext : IDisposable
    {
        IDeliverableRepository Deliverables { get; }
        void Save();
    }
}
