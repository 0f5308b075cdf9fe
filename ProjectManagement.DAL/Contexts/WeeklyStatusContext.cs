/*
 * Pairs a weekly status repository with one PmContext so changes made through it are written by a
 * single Save. The repository is built the first time WeeklyStatuses is read and shares this
 * context, so its writes wait for Save. Dispose releases the repository if it was built, then the
 * context, whether created here or passed in.
 */
using ProjectManagement.DAL.Contexts.Interfaces;
using ProjectManagement.DAL.Repositories;
using System;
using ProjectManagement.DAL.Repositories.Interfaces;

namespace ProjectManagement.DAL.Contexts
{
    public class WeeklyStatusContext : IWeeklyStatusContext
    {
        private PmContext _pmContext;

        private IWeeklyStatusRepository _weeklyStatuses;
        public IWeeklyStatusRepository WeeklyStatuses
        {
            get
            {
                if (_weeklyStatuses == null)
                {
                    _weeklyStatuses = new WeeklyStatusRepository(_pmContext);
                }
                return _weeklyStatuses;
            }
        }

        public WeeklyStatusContext()
        {
            _pmContext = new PmContext();
        }

        public WeeklyStatusContext(PmContext pmContext)
        {
            _pmContext = pmContext;
        }

        public void Save()
        {
            _pmContext.SaveChanges();
        }

        public void Dispose()
        {
            // Null when WeeklyStatuses was never read.
            if (_weeklyStatuses != null)
            {
                _weeklyStatuses.Dispose();
            }
            if (_pmContext != null)
            {
                _pmContext.Dispose();
            }
            GC.SuppressFinalize(this);
        }
    }
}
