/*
 * Lists every stored deliverable as DeliverableData objects, reading through a DeliverableContext
 * that the service creates for itself and releases in Dispose. Each instance owns one context for
 * its whole lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProjectManagement.Service.Interfaces;
using ProjectManagement.DAL.Contexts.Interfaces;
using ProjectManagement.DAL.Contexts;
using ProjectManagement.EF;
using System.Linq.Expressions;
using ProjectManagement.Service.Model;

namespace ProjectManagement.Service
{
    public class DeliverableService : IDeliverableService
    {
        private readonly IDeliverableContext _deliverableContext;

        public DeliverableService()
        {
            this._deliverableContext = new DeliverableContext();
        }

        /// <summary>
        /// Enumerates the query once and copies each entity into a new list, so the result is fully
        /// built before it is returned, and an empty table gives an empty list. wantToTrack chooses
        /// All over AllAsNoTracking. WeeklyStatus is passed on as the entity's own reference, not
        /// mapped into a data object.
        /// </summary>
        public IEnumerable<DeliverableData> GetAllDeliverables(bool wantToTrack = false)
        {
            IList<DeliverableData> deliverablesData = new List<DeliverableData>();
            IQueryable<Deliverable> deliverables = wantToTrack ? _deliverableContext.Deliverables.All() : _deliverableContext.Deliverables.AllAsNoTracking();

            foreach (Deliverable deliverable in deliverables)
            {
                deliverablesData.Add(new DeliverableData
                {
                    Id = deliverable.Id,
                    Name = deliverable.Name,
                    IsCompleted = deliverable.IsCompleted,
                    WeeklyStatusId = deliverable.WeeklyStatusId,
                    WeeklyStatus = deliverable.WeeklyStatus
                });
            }

            return deliverablesData;
        }

        #region Dispose Methods
        public void Dispose()
        {
            if (_deliverableContext != null)
            {
                _deliverableContext.Dispose();
            }
        }
        #endregion Dispose Methods
    }
}
