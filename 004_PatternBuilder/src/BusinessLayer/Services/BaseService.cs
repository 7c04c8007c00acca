using System;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.BusinessLayer.Services
{
    /// <summary>
    /// Base of the services: each instance works through its own DataContext, which it disposes
    /// with itself. The pattern store writes through at once, so there is no commit step:
    /// dontSaveChanges is kept as given and changes nothing here.
    /// </summary>
    /// <typeparam name="T">The entity type.</typeparam>
    /// <typeparam name="TKey">The entity key type.</typeparam>
    public abstract class BaseService<T, TKey> : IDisposable
    {
        private DataContext dataContext;

        protected BaseService(bool dontSaveChanges)
        {
            DontSaveChanges = dontSaveChanges;
            dataContext = new DataContext();
        }

        public bool DontSaveChanges { get; private set; }

        /// <summary>
        /// The context this service reads and writes.
        /// </summary>
        protected DataContext DataContext
        {
            get
            {
                if (dataContext == null)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }

                return dataContext;
            }
        }

        public abstract T GetById(TKey id);

        public abstract TKey Add(T entity);

        public void Dispose()
        {
            if (dataContext != null)
            {
                dataContext.Dispose();
                dataContext = null;
            }
        }
    }
}
