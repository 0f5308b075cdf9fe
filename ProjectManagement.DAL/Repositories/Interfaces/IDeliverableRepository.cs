/*
 * Repository contract for Deliverable entities that adds nothing to the generic one.
 */
using ProjectManagement.EF;

namespace ProjectManagement.DAL.Repositories.Interfaces
{
    public interface IDeliverableRepository : IRepository<Deliverable>
    {
    }
}
