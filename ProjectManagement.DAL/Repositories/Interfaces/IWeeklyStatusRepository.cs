/*
 * Repository contract for WeeklyStatus entities that adds nothing to the generic one.
 */
using ProjectManagement.EF;

namespace ProjectManagement.DAL.Repositories.Interfaces
{
    public interface IWeeklyStatusRepository : IRepository<WeeklyStatus>
    {
    }
}
