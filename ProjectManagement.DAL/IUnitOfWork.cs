/*
 * Contract for anything that commits its pending changes through one Save call.
 */
namespace ProjectManagement.DAL
{
    public interface IUnitOfWork
    {
        void Save();
    }
}
