/*
 * Generic repository fixed to Deliverable entities; its constructor requires a unit of work that
 * is a PmContext, whose changes it shares.
 */
using ProjectManagement.DAL.Repositories.Interfaces;
using ProjectManagement.EF;

namespace ProjectManagement.DAL.Repositories
{
    internal class DeliverableRepository : Repository<Deliverable>, IDeliverableRepository
    {
        public DeliverableRepository(IUnitOfWork context) : base(context)
        {
        }
    }
}
