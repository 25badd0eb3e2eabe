/*
 * Implements IRepository over an XMLSet<TEntity> built from a file name. Each command reads the
 * Data list, changes it and assigns it back to Data. Entities are matched by casting them to
 * IEntity<TKey> and comparing Id with Equals, so an entity that does not implement that interface
 * makes the cast throw.
 */
using RepositoryPattern.Core.DomainObjecs;
using RepositoryPattern.XMLSource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace RepositoryPattern.Repository
{
    public class XMLRepositoryBase<TContext, TEntity, TKey> : IRepository<TEntity, TKey> where TContext : XMLSet<TEntity> where TEntity : class
    {
        private XMLSet<TEntity> m_context;
        public XMLRepositoryBase(string fileName)
        {
            m_context = new XMLSet<TEntity>(fileName);
        }
        #region Commands
        /// <summary>
        /// First throws when no Id matches, so a missing id returns false and Data is not assigned
        /// again.
        /// </summary>
        public bool Delete(TKey id)
        {
            try
            {
                var list = m_context.Data;
                list.Remove(list.First(f => ((IEntity<TKey>)f).Id.Equals(id)));
                m_context.Data = list;
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }


        /// <summary>
        /// Runs the predicate in memory over Data. On failure it returns null, not an empty list as
        /// the Entity Framework base does.
        /// </summary>
        public ICollection<TEntity> Find(Expression<Func<TEntity, bool>> predicate)
        {
            try
            {
                return m_context.Data.AsQueryable().Where(predicate).ToList();
            }
            catch (Exception exp)
            {
                return null;
            }
        }

        public TEntity Get(TKey id)
        {
            try
            {
                return m_context.Data.FirstOrDefault(f => ((IEntity<TKey>)f).Id.Equals(id));
            }
            catch (Exception exp)
            {
                return default(TEntity);
            }
        }

        public ICollection<TEntity> GetAll()
        {
            return m_context.Data;
        }

        /// <summary>
        /// Returns the model's own Id; nothing here assigns one, so the caller must set it before
        /// inserting.
        /// </summary>
        public TKey Insert(TEntity model)
        {
            var list = m_context.Data;
            list.Add(model);
            m_context.Data = list;
            return ((IEntity<TKey>)model).Id;
        }

        public bool Remove(TKey id)
        {
            return Delete(id);
        }
        /// <summary>
        /// Works as remove-then-add. If no stored entity has the model's Id, Remove(null) just
        /// returns false and the model is appended, so updating an unknown Id inserts it.
        /// </summary>
        public bool Update(TEntity model)
        {
            try
            {
                var imodel = model as IEntity<TKey>;
                var list = m_context.Data;
                list.Remove(list.FirstOrDefault(f => ((IEntity<TKey>)f).Id.Equals(imodel.Id)));
                list.Add(model);
                m_context.Data = list;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
