/*
 * A repository cache that holds nothing. Adding, updating and clearing have no effect, Contains
 * always returns false and GetItem always returns null, so every lookup misses.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class EmptyCache<T> : IRepositoryCache<T> where T : class
    {
        public void Add(int index, T entity)
        {
        }

        public void Add(int index, IEnumerable<object> entity)
        {
        }

        public bool Contains(Expression<Func<T, bool>> predicate, int index)
        {
            return false;
        }

        public T GetItem(Expression<Func<T, bool>> predicate, int index)
        {
            return null;
        }

        public void Clear()
        {
        }

        public void Update(T entity)
        {
        }
    }
}
