/*
 * Generic Entity Framework repository reading and writing one entity type through a PmContext's
 * DbSet. Its mode is fixed at construction: with its own context, writes save at once and Dispose
 * disposes the context; with a shared unit of work, writes only queue changes and return 0,
 * leaving commit and disposal to the context's owner.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using ProjectManagement.DAL.Repositories.Interfaces;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace ProjectManagement.DAL.Repositories
{
    public class Repository<TObject> : IRepository<TObject> where TObject : class
    {
        /// <summary>
        /// True only when the context came from outside; it governs both saving and disposal.
        /// </summary>
        private bool shareContext = false;

        protected readonly PmContext _pmContext;  

        //Default Constructor 
        public Repository()
        {
            _pmContext = new PmContext();  
        }

        /// <summary>
        /// Using this constructor, we can create multiple repository objects that share the same
        /// unit of work (context).
        /// </summary>
        /// <param name="unitOfWork"></param>
        public Repository(IUnitOfWork unitOfWork)
        {
            if(unitOfWork == null)
                throw new ArgumentNullException("unitOfWork");

            // Any IUnitOfWork that is not a PmContext is rejected, since queries need its DbSet
            // and metadata.
            _pmContext = unitOfWork as PmContext;
            if(_pmContext == null)
                throw new InvalidCastException("Could not cast unitOfWork to PmContext");

            shareContext = true; // Use the given unit of work (context), but don't dispose it.
        }

        protected DbSet<TObject> DbSet
        {
            get { return _pmContext.Set<TObject>(); }  
        }  

        public void Dispose()  
        {
            if (!shareContext && (_pmContext != null))  
                _pmContext.Dispose();  
        }

        public virtual IQueryable<TObject> All()  
        {
            return DbSet.AsQueryable();  
        }

        public virtual IQueryable<TObject> AllAsNoTracking()
        {
            // Entities from this query are not tracked, so changes to them are saved only if
            // passed to Update.
            return DbSet.AsQueryable().AsNoTracking();
        }  

        public virtual IQueryable<TObject> Filter(Expression<Func<TObject,bool>> predicate)  
        {
            return DbSet.Where<TObject>(predicate).AsQueryable<TObject>();  
        }  

        /// <summary>
        /// Returns one page of matches and sets total to the count of all matches before paging; a
        /// null filter selects every row. index is zero-based: index 2 with size 50 skips 100 rows
        /// and returns at most rows 101 to 150.
        /// </summary>
        public virtual IQueryable<TObject> Filter(Expression<Func<TObject, bool>> filter, out int total, int index = 0, int size = 50)  
        {
            int skipCount = index * size;  
            var resetSet = filter != null ? DbSet.Where(filter).AsQueryable() : DbSet.AsQueryable();
            total = resetSet.Count();  
            // Skip needs sorted input, so the rows are ordered by the entity's key before paging.
            var key = ((IObjectContextAdapter)_pmContext).ObjectContext.CreateObjectSet<TObject>().EntitySet.ElementType.KeyMembers[0].Name;
            // The key's type is known only at run time, so the OrderBy call is built as an
            // expression; with a composite key only the first key member sets the order.
            var item = Expression.Parameter(typeof(TObject));
            var byKey = Expression.Lambda(Expression.Property(item, key), item);
            resetSet = resetSet.Provider.CreateQuery<TObject>(Expression.Call(typeof(Queryable), "OrderBy", new[] { typeof(TObject), byKey.ReturnType }, resetSet.Expression, Expression.Quote(byKey)));
            resetSet = skipCount == 0 ? resetSet.Take(size) : resetSet.Skip(skipCount).Take(size);  
            return resetSet.AsQueryable();
        }  

        public bool Contains(Expression<Func<TObject, bool>> predicate)  
        {
            // Counts every matching row and compares the count with zero.
            return DbSet.Count<TObject>(predicate) > 0;  
        }  

        public virtual TObject Find(params object[] keys)  
        {
            // Returns null when no entity has these key values.
            return DbSet.Find(keys);  
        }  

        public virtual TObject Find(Expression<Func<TObject, bool>> predicate)  
        {
            return DbSet.FirstOrDefault<TObject>(predicate);  
        }  

        public virtual TObject Create(TObject TObject)  
        {
            // On an owned context SaveChanges runs here, so store-generated values are on the
            // returned entity; on a shared one they appear only after Save.
            var newEntry = DbSet.Add(TObject);  
            if(!shareContext)  
                _pmContext.SaveChanges();  
            return newEntry;  
        }  

        public virtual int Count  
        {
            get   
            {
                return DbSet.Count<TObject>();  
            }   
        }  

        public virtual int Delete(TObject TObject)  
        {
            DbSet.Remove(TObject);  
            if (!shareContext) return _pmContext.SaveChanges();  
            // The removal waits for the owner's Save, so this 0 says nothing about rows affected.
            return 0;  
        }  

        public virtual int Update(TObject TObject)  
        {
            // Attaching and marking the entry Modified makes the save write every column of the
            // row, changed or not.
            var entry = _pmContext.Entry(TObject);  
            DbSet.Attach(TObject);  
            entry.State = System.Data.Entity.EntityState.Modified;  
            if (!shareContext) return _pmContext.SaveChanges();   
            return 0;  
        }  

        public virtual int Delete(Expression<Func<TObject, bool>> predicate)  
        {
            // Each matching row is loaded and marked for removal before a single save.
            var objects = Filter(predicate);
            foreach (var obj in objects)  
            DbSet.Remove(obj);  
            if (!shareContext) return _pmContext.SaveChanges();  
            return 0;  
        }  
    }  
}
