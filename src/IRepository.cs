/*
 * Declares the operations every store offers over a reference-type entity and its key: lookup by
 * key, filtering, listing, insert, update and two removals.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RepositoryPattern.Repository
{
    /// <summary>
    /// The commands every store offers.
    /// </summary>
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        bool Delete(TKey id);
        /// <summary>
        /// Find takes the predicate as an expression tree, not a compiled delegate.
        /// </summary>
        ICollection<TEntity> Find(Expression<Func<TEntity, bool>> predicate);
        TEntity Get(TKey id);
        ICollection<TEntity> GetAll();
        TKey Insert(TEntity model);
        bool Remove(TKey id);
        bool Update(TEntity model);
    }
}
