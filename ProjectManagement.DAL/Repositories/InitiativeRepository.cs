/*
 * Generic repository fixed to Initiative entities; it must be given a unit of work that is a
 * PmContext and shares that context.
 */
using ProjectManagement.DAL.Repositories.Interfaces;
using ProjectManagement.EF;

namespace ProjectManagement.DAL.Repositories
{
    public class InitiativeRepository : Repository<Initiative>, IInitiativeRepository
    {
        public InitiativeRepository(IUnitOfWork context)
            : base(context)
        {
        }
    }
}
