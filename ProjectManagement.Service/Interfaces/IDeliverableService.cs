/*
 * Contract for listing deliverables. wantToTrack has no default here, so callers going through
 * this interface must pass it.
 */
using System;
using System.Collections.Generic;
using ProjectManagement.Service.Model;

namespace ProjectManagement.Service.Interfaces
{
    public interface IDeliverableService : IDisposable
    {
        IEnumerable<DeliverableData> GetAllDeliverables(bool wantToTrack);
    }

}
