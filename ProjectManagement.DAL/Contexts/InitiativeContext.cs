/*
 * Ties an initiative repository to one PmContext so its queued changes are committed together by
 * Save. Reading Initiatives first builds the repository on the shared context, which keeps its
 * Create, Update and Delete from saving on their own. Dispose releases the repository when it
 * exists, then the context, even one the caller supplied.
 */
using ProjectManagement.DAL.Contexts.Interfaces;
using ProjectManagement.DAL.Repositories;
using System;
using ProjectManagement.DAL.Repositories.Interfaces;

namespace ProjectManagement.DAL.Contexts
{
    public class InitiativeContext : IInitiativeContext
    {
        private PmContext _pmContext;

        private IInitiativeRepository _initiatives;
        public IInitiativeRepository Initiatives
        {
                get
                {
                    if (_initiatives == null)
                    {
                        _initiatives = new InitiativeRepository(_pmContext);
                    }
                    return _initiatives;
                }
        }

        public InitiativeContext()
        {
            _pmContext = new PmContext();
        }

        public InitiativeContext(PmContext pmContext)
        {
            _pmContext = pmContext;
        }

        public void Save()
        {
            _pmContext.SaveChanges();
        }

        public void Dispose()
        {
            // Null when Initiatives was never read.
            if (_initiatives != null)
            {
                _initiatives.Dispose();
            }
            if (_pmContext != null)
            {
                _pmContext.Dispose();
            }
            GC.SuppressFinalize(this);
        }
    }
}
