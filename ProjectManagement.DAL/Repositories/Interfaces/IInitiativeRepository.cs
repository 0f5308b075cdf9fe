/*
 * Repository contract for Initiative entities that adds nothing to the generic one.
 */
using ProjectManagement.EF;

namespace ProjectManagement.DAL.Repositories.Interfaces
{
    public interface IInitiativeRepository : IRepository<Initiative>
    {
    }
}
