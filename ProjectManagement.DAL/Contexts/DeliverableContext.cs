/*
 * Bundles a deliverable repository with the PmContext it runs on, so several changes can be
 * committed together by one Save. The repository is built on first read of Deliverables and shares
 * this context, so its writes are only queued until Save. Dispose releases the repository, if one
 * was made, and then the context, including a context passed to the constructor.
 */
using ProjectManagement.DAL.Contexts.Interfaces;
using ProjectManagement.DAL.Repositories;
using System;
using ProjectManagement.DAL.Repositories.Interfaces;

namespace ProjectManagement.DAL.Contexts
{
    public class DeliverableContext : IDeliverableContext
    {
        private PmContext _pmContext;

        private IDeliverableRepository _deliverables;
        public IDeliverableRepository Deliverables
        {
                get
                {
                    if (_deliverables == null)
                    {
                        _deliverables = new DeliverableRepository(_pmContext);
                    }
                    return _deliverables;
                }
        }

        public DeliverableContext()
        {
            _pmContext = new PmContext();
        }

        public DeliverableContext(PmContext pmContext)
        {
            _pmContext = pmContext;
        }

        public void Save()
        {
            _pmContext.SaveChanges();
        }

        public void Dispose()
        {
            // Still null when Deliverables was never read.
            if (_deliverables != null)
            {
                _deliverables.Dispose();
            }
            if (_pmContext != null)
            {
                _pmContext.Dispose();
            }
            GC.SuppressFinalize(this);
        }
    }
}
