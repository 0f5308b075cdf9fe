/*
 * Contract for a disposable unit that exposes initiative storage and commits its queued changes on
 * Save.
 */
using ProjectManagement.DAL.Repositories.Interfaces;
using System;

namespace ProjectManagement.DAL.Contexts.Interfaces
{
    public interface IInitiativeContext : IDisposable
    {
        IInitiativeRepository Initiatives { get; }
        void Save();
    }
}
