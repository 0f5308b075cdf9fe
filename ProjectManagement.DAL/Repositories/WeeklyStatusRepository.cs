using ProjectManagement.DAL.Repositories.Interfaces;
using ProjectManagement.EF;

namespace ProjectManagement.DAL.Repositories
{
    /// <summary>
    /// Weekly status repository that always shares a caller's unit of work.
    /// </summary>
    public class WeeklyStatusRepository : Repository<WeeklyStatus>, IWeeklyStatusRepository
    {
        public WeeklyStatusRepository(IUnitOfWork context)
            : base(context)
        {
        }
    }
}
