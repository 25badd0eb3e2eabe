/*
 * Implements IRepository over one Entity Framework DbContext for any entity class and key type.
 * Every command reaches the context's DbSet through GetSet, and each write calls SaveChanges
 * itself, so there is no unit of work spanning calls. The context comes either from TContext's
 * parameterless constructor or from the caller.
 */
using RepositoryPattern.Core.DomainObjecs;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace RepositoryPattern.Repository
{
    /// <summary>
    /// Base for Entity Framework stores. Each command saves at once and turns any exception into
    /// false, an empty list or default, so callers never see the exception itself. Dispose
    /// disposes the context only when the repository made it.
    /// </summary>
    public abstract class EFRepositoryBase<TContext, TEntity, TKey> : IRepository<TEntity, TKey>, IDisposable where TContext : DbContext where TEntity : class
    {
        #region Constractor
        /// <summary>
        /// TContext must have a public parameterless constructor, or CreateInstance throws and no
        /// repository is built.
        /// </summary>
        public EFRepositoryBase()
        {
            m_dbContext = (DbContext)Activator.CreateInstance(typeof(TContext));
            m_ownsContext = true;
        }
        /// <summary>
        /// The ownership flag stays false here, so Dispose leaves the caller's context open.
        /// </summary>
        public EFRepositoryBase(DbContext context)
        {
            m_dbContext = context;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Delete is virtual so subclasses can replace it. The record is looked up through Get, and
        /// any failure while removing or saving comes back as false.
        /// </summary>
        public virtual bool Delete(TKey id)
        {
            try
            {
                var record = Get(id);
                GetSet().Remove(record);
                m_dbContext.SaveChanges();
                
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// ToList runs the query inside the try, so an error while translating the predicate to SQL
        /// also ends in an empty list.
        /// </summary>
        public ICollection<TEntity> Find(Expression<Func<TEntity, bool>> predicate)
        {
            try
            {
                return GetSet().Where(predicate).ToList();
            }
            catch (Exception ex)
            {
                return new List<TEntity>();
            }
        }

        /// <summary>
        /// DbSet.Find looks at entities the context already tracks before it queries the store. A
        /// missing key gives null.
        /// </summary>
        public TEntity Get(TKey id)
        {
            try
            {
                return GetSet().Find(id);
            }
            catch (Exception exp)
            {
                return default(TEntity);
            }
        }

        public ICollection<TEntity> GetAll()
        {
            try
            {
                return GetSet().ToList();
            }
            catch (Exception ex)
            {
                return new List<TEntity>();
            }
        }

        /// <summary>
        /// The Id is read after SaveChanges, so a key the store generates is already filled in. To
        /// return its Id, the entity must implement IEntity&lt;TKey&gt;.
        /// </summary>
        public TKey Insert(TEntity model)
        {
            try
            {
                GetSet().Add(model);
                m_dbContext.SaveChanges();
                var imodel = model as IEntity<TKey>;
                return imodel.Id;
            }
            catch (Exception ex)
            {
                return default(TKey);
            }
        }

        public bool Remove(TKey id)
        {
            try
            {
                var record = GetSet().Find(id);
                GetSet().Remove(record);
                m_dbContext.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Attach plus Modified marks every property as changed, so the whole entity is written
        /// without loading it first. If another instance with the same key is already tracked,
        /// Attach throws and the method returns false.
        /// </summary>
        public bool Update(TEntity model)
        {
            try
            {
                GetSet().Attach(model);
                m_dbContext.Entry(model).State = EntityState.Modified;
                m_dbContext.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion

        protected DbSet<TEntity> GetSet()
        {
            return m_dbContext.Set<TEntity>();
        }

        public void Dispose()
        {
            if (m_ownsContext)
            {
                m_dbContext.Dispose();
            }
        }

        #region Defaults
        private readonly DbContext m_dbContext;
        private readonly bool m_ownsContext;
        #endregion
    }
}
