/*
 * Lists, fetches and updates weekly statuses through a WeeklyStatusContext that each service
 * instance creates and disposes in Dispose. Reads copy each entity's fields into WeeklyStatusData
 * and pass the Initiative and Deliverables navigation values through as references.
 * UpdateWeeklyStatus works the other way: it loads the stored entity, copies the editable fields
 * onto it, reconciles its deliverables against the incoming list, and then calls Update and Save
 * in that order.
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
    public class WeeklyStatusService : IWeeklyStatusService
    {
        private readonly IWeeklyStatusContext _weeklyStatusContext;

        public WeeklyStatusService()
        {
            this._weeklyStatusContext = new WeeklyStatusContext();
        }

        /// <summary>
        /// Enumerates the chosen query once into a new list, so an empty table gives an empty list.
        /// No ordering is applied, so items arrive in whatever order the query yields them.
        /// </summary>
        public IEnumerable<WeeklyStatusData> GetAllWeeklyStatuses(bool wantToTrack = false)
        {
            IList<WeeklyStatusData> weeklyStatusesData = new List<WeeklyStatusData>();
            IQueryable<WeeklyStatus> weeklyStatuses = wantToTrack ? _weeklyStatusContext.WeeklyStatuses.All() : _weeklyStatusContext.WeeklyStatuses.AllAsNoTracking();

            foreach (WeeklyStatus weeklyStatus in weeklyStatuses)
            {
                weeklyStatusesData.Add(new WeeklyStatusData
                {
                    Id = weeklyStatus.Id,
                    WeekOf = weeklyStatus.WeekOf,
                    Cost = weeklyStatus.Cost,
                    InitiativeId = weeklyStatus.InitiativeId,
                    ActiveDefectCount = weeklyStatus.ActiveDefectCount,
                    ResolvedDefectCount = weeklyStatus.ResolvedDefectCount,
                    ClosedDefectCount = weeklyStatus.ClosedDefectCount,
                    OtherDefectCount = weeklyStatus.OtherDefectCount,
                    Initiative = weeklyStatus.Initiative,
                    Deliverables = weeklyStatus.Deliverables
                });
            }

            return weeklyStatusesData;
        }

        /// <summary>
        /// Never returns null. When no row matches, the result is a fresh WeeklyStatusData with Id
        /// 0, a default WeekOf, Cost 0 and null counts, so callers should check Id rather than
        /// testing for null.
        /// </summary>
        public WeeklyStatusData GetWeeklyStatusById(int weeklyStatusId)
        {
            WeeklyStatus weeklyStatus = _weeklyStatusContext.WeeklyStatuses.Find(x => x.Id == weeklyStatusId);
            WeeklyStatusData weeklyStatusData = new WeeklyStatusData();

            if (weeklyStatus != null)
            {
                weeklyStatusData.Id = weeklyStatus.Id;
                weeklyStatusData.WeekOf = weeklyStatus.WeekOf;
                weeklyStatusData.Cost = weeklyStatus.Cost;
                weeklyStatusData.InitiativeId = weeklyStatus.InitiativeId;
                weeklyStatusData.ActiveDefectCount = weeklyStatus.ActiveDefectCount;
                weeklyStatusData.ResolvedDefectCount = weeklyStatus.ResolvedDefectCount;
                weeklyStatusData.ClosedDefectCount = weeklyStatus.ClosedDefectCount;
                weeklyStatusData.OtherDefectCount = weeklyStatus.OtherDefectCount;
                weeklyStatusData.Initiative = weeklyStatus.Initiative;
                weeklyStatusData.Deliverables = weeklyStatus.Deliverables;
            }

            return weeklyStatusData;
        }

        /// <summary>
        /// Returns false for null input and for an id that matches nothing, which changes nothing.
        /// </summary>
        public bool UpdateWeeklyStatus(WeeklyStatusData weeklyStatusData)
        {
            if (weeklyStatusData != null)
            {
                WeeklyStatus weeklyStatus = _weeklyStatusContext.WeeklyStatuses.Find(x => x.Id == weeklyStatusData.Id);
                List<Deliverable> deliverablesToAdd = null;
                List<Deliverable> deliverablesToDelete = null; 

                if (weeklyStatus != null)
                {
                    deliverablesToAdd = new List<Deliverable>();
                    deliverablesToDelete = new List<Deliverable>();

                    // Only Cost and the four defect counts are copied. WeekOf, InitiativeId and
                    // Initiative on the stored entity stay as they were.
                    weeklyStatus.Cost = weeklyStatusData.Cost;
                    weeklyStatus.ActiveDefectCount = weeklyStatusData.ActiveDefectCount;
                    weeklyStatus.ResolvedDefectCount = weeklyStatusData.ResolvedDefectCount;
                    weeklyStatus.ClosedDefectCount = weeklyStatusData.ClosedDefectCount;
                    weeklyStatus.OtherDefectCount = weeklyStatusData.OtherDefectCount;

                    #region Deliverables
                    // weeklyStatusData.Deliverables must not be null here, because foreach over a
                    // null collection throws NullReferenceException. Each incoming item is matched
                    // by Id. A match gets its Name and IsCompleted overwritten. Otherwise a new
                    // entity is queued under this status's Id and the incoming Id is dropped, so
                    // an unknown Id such as 99, or a new item with Id 0, becomes an addition.
                    foreach (Deliverable d in weeklyStatusData.Deliverables)
                    {
                        int deliverableId = d.Id;
                        Deliverable existingDeliverable = weeklyStatus.Deliverables.Where(d2 => d2.Id == deliverableId).FirstOrDefault();
                        if (existingDeliverable != null)
                        {
                            existingDeliverable.IsCompleted = d.IsCompleted;
                            existingDeliverable.Name = d.Name;
                        }
                        else
                        {
                            deliverablesToAdd.Add(new Deliverable
                            {
                                IsCompleted = d.IsCompleted,
                                Name = d.Name,
                                WeeklyStatusId = weeklyStatusData.Id
                            });
                        }
                    }

                    // Any stored deliverable whose Id is absent from the incoming list is queued
                    // for removal. For example, stored Ids 1 and 2 with incoming Ids 2 and 0 gives
                    // Id 2 updated, one new item added and Id 1 removed.
                    foreach (Deliverable d in weeklyStatus.Deliverables)
                    {
                        int deliverableId = d.Id;
                        Deliverable existingDeliverable = weeklyStatusData.Deliverables.Where(d2 => d2.Id == deliverableId).FirstOrDefault();
                        if (existingDeliverable == null)
                        {
                            deliverablesToDelete.Add(d);
                        }
                    }

                    // Removals and additions are applied only after both scans, so no collection
                    // is changed while a foreach is still walking it.
                    foreach (Deliverable d in deliverablesToDelete)
                    {
                        weeklyStatus.Deliverables.Remove(d);
                    }

                    foreach (Deliverable d in deliverablesToAdd)
                    {
                        weeklyStatus.Deliverables.Add(d);
                    }
                    #endregion Deliverables

                    // Update is called on the edited entity before Save, and true is returned once
                    // Save returns without throwing.
                    _weeklyStatusContext.WeeklyStatuses.Update(weeklyStatus);
                    _weeklyStatusContext.Save();
                    return true;
                }
            }
            return false;
        }
        
        #region Dispose Methods
        /// <summary>
        /// Disposes the owned context, so the service should not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            if (_weeklyStatusContext != null)
            {
                _weeklyStatusContext.Dispose();
            }
        }
        #endregion Dispose Methods
    }
}
