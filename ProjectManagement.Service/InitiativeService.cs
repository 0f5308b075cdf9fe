/*
 * Reads and creates initiatives through an InitiativeContext that each service instance builds in
 * its constructor and disposes in Dispose. Reads copy entities into InitiativeData, either listing
 * them all sorted by name or fetching one by Id. AddInitiative maps the other way: it creates the
 * entity and saves it at once.
 */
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
    public class InitiativeService : IInitiativeService
    {
        private readonly IInitiativeContext _initiativeContext;

        public InitiativeService()
        {
            this._initiativeContext = new InitiativeContext();
        }

        /// <summary>
        /// Returns an empty list, never null, when the query is null or yields no rows.
        /// </summary>
        public IEnumerable<InitiativeData> GetAllInitiatives(bool wantToTrack = false)
        {
            IList<InitiativeData> initiativesData = new List<InitiativeData>();
            IQueryable<Initiative> initiatives = wantToTrack ? _initiativeContext.Initiatives.All() : _initiativeContext.Initiatives.AllAsNoTracking();
            if (initiatives != null)
            {
                // OrderBy is added to the query before it is enumerated below, so the list comes
                // out in Name order.
                initiatives = initiatives.OrderBy(i => i.Name);
            }

            if (initiatives != null)
            {
                foreach (Initiative initiative in initiatives)
                {
                    initiativesData.Add(new InitiativeData
                    {
                        Id = initiative.Id,
                        Name = initiative.Name,
                        Budget = initiative.Budget,
                        StartDate = initiative.StartDate,
                        EndDate = initiative.EndDate,
                        WeeklyStatus = initiative.WeeklyStatus
                    });
                }
            }

            return initiativesData;
        }

        /// <summary>
        /// Returns null when no initiative has the given Id, so callers must check the result
        /// before using it. WeeklyStatus is the entity's own collection reference.
        /// </summary>
        public InitiativeData GetInitiativeById(int initiativeId)
        {

            InitiativeData initiativeData = null;

            Initiative initiative = _initiativeContext.Initiatives.Find(i => i.Id == initiativeId);

            if (initiative != null)
            {
                initiativeData = new InitiativeData
                {
                    Id = initiative.Id,
                    Name = initiative.Name,
                    Budget = initiative.Budget,
                    StartDate = initiative.StartDate,
                    EndDate = initiative.EndDate,
                    WeeklyStatus = initiative.WeeklyStatus
                };
            }
            return initiativeData;
        }

        /// <summary>
        /// Returns false only for null input. Otherwise it copies every field except Id, calls
        /// Create and then Save straight away, and returns true once Save returns without throwing.
        /// </summary>
        public bool AddInitiative(InitiativeData initiativeData)
        {
            if (initiativeData != null)
            {
                Initiative initiative = new Initiative
                {
                    Name = initiativeData.Name,
                    Budget = initiativeData.Budget,
                    StartDate = initiativeData.StartDate,
                    EndDate = initiativeData.EndDate,
                    WeeklyStatus = initiativeData.WeeklyStatus
                };
                _initiativeContext.Initiatives.Create(initiative);
                _initiativeContext.Save();
                return true;
            }
            return false;
        }




        #region Dispose Methods
        /// <summary>
        /// Disposes the context that the constructor created, so the service should not be used
        /// after this call.
        /// </summary>
        public void Dispose()
        {
            if (_initiativeContext != null)
            {
                _initiativeContext.Dispose();
            }
        }
        #endregion Dispose Methods
    }

}
