/*
 * In-memory list cache mapping list positions to entities for RepositoryBase's paged lookups.
 * Entries are appended and never replaced by position, so several entries may share a position.
 * Lookups filter by position, then by the caller's predicate, and return the first match. Update
 * swaps in a newer instance for every entry with the same Id, and Clear drops everything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LanriNia.Communicator.EmailEngine.Utilities;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public class RepositoryCache<T> : IRepositoryCache<T> where T : class , IDbEntity
    {
        private readonly List<CacheItem> _cache;

        public RepositoryCache()
        {
            _cache = new List<CacheItem>();
        }

        public void Add(int index, T entity)
        {
            _cache.Add(new CacheItem(index, entity));
        }

        /// <summary>
        /// Entities get consecutive positions starting at index: index 60 with three items gives
        /// 60, 61 and 62. Each item is cast to T, so an element of another type throws.
        /// </summary>
        public void Add(int index, IEnumerable<object> entity)
        {
            int count = 0;
            foreach (var obj in entity)
            {
                _cache.Add(new CacheItem(index+count, (T) obj));
                count++;
            }
        }

        public bool Contains(Expression<System.Func<T, bool>> predicate, int index)
        {
            var foundItem = GetItem(predicate, index);
            
            return foundItem != null ;
        }

        /// <summary>
        /// The predicate is compiled on every call, and the earliest added matching entry wins.
        /// </summary>
        public T GetItem(Expression<System.Func<T, bool>> predicate, int index)
        {
            var foundItems = _cache.Where(c => c.Index == index).
                Select(c => c.Entity).
                Where(predicate.Compile());

            return foundItems.FirstOrDefault();
        }

        public void Clear()
        {
            _cache.Clear();
        }

        public void Update(T entity)
        {
            _cache.Where(c => c.Entity.Id == entity.Id).ToList().
                ForEach(c => c.Entity = entity);
        }

        /// <summary>
        /// Entity is settable so Update can replace it in place.
        /// </summary>
        private sealed class CacheItem
        {
            public int Index { get; set; }
            public T Entity { get; set; }

            public CacheItem(int index, T entity)
            {
                Index = index;
                Entity = entity;
            }
        }
    }
}
