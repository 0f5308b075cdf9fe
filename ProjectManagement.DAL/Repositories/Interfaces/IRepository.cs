/*
 * Generic data-access contract for one entity type: tracked and untracked queries, filtered and
 * paged queries, lookups by key or predicate, and create, update and delete returning a count of
 * saved rows. Disposing releases any context the implementation owns.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ProjectManagement.DAL.Repositories.Interfaces
{
    public interface IRepository<T> : IDisposable where T : class
    {
        IQueryable<T> All();
        IQueryable<T> AllAsNoTracking();
        IQueryable<T> Filter(Expression<Func<T, bool>> predicate);

        IQueryable<T> Filter(Expression<Func<T, bool>> filter, out int total, int index = 0, int size = 50);

        bool Contains(Expression<Func<T, bool>> predicate);
        T Find(params object[] keys);
        T Find(Expression<Func<T, bool>> predicate);
        T Create(T t);
        int Delete(T t);

        int Delete(Expression<Func<T, bool>> predicate);

        int Update(T t);

        int Count { get; }
    }
}
