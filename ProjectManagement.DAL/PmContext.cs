/*
 * Entity model context that also serves as the unit of work, with Save just calling SaveChanges.
 */
using ProjectManagement.EF;

namespace ProjectManagement.DAL
{
    public class PmContext : ProjectManagementEntities, IUnitOfWork
    {
        public PmContext()
        {
        }

        public void Save()
        {
            this.SaveChanges();
        }
    }
}
