/*
 * Generic Entity Framework repository over one ObjectSet of a mailstore context, for entity types
 * with a long Id. Subclasses supply the set, the way an existing row is updated, optional
 * reference resolution for new rows, and ordering. Construction opens the context either through a
 * repair connection string or through a normal one checked by a count query; every read and write
 * then goes through that context. Positional lookups are served from a cache filled in pages of
 * 60, which saves clear or patch and deletes clear.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Logging;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    public abstract class RepositoryBase<DbT> : IRepository<DbT>
        where DbT : class, IDbEntity, new()
    {
        protected abstract System.Data.Entity.Core.Objects.ObjectSet<DbT> GetTable();
        protected abstract void UpdateEntry(DbT dbEntity, DbT entity);

        protected MailstoreEntities context;
        private readonly IRepositoryCache<DbT> _repositoryCache;

        /// <summary>
        /// Opens the configured mailstore file.
        /// </summary>
        protected RepositoryBase(bool useCache, bool repair)
            :this(EngineSettings.MailstoreFile, useCache, repair)
        {
        }

        protected RepositoryBase(string mailstorePath ,bool useCache, bool repair)
        {
            // When caching is off, an EmptyCache<DbT> is used behind the same interface, so the
            // code below needs no useCache checks.
            _repositoryCache = useCache ? (IRepositoryCache<DbT>)new RepositoryCache<DbT>() : new EmptyCache<DbT>();
            // Repair mode skips the corruption check that CreateContext runs.
            if (repair)
            {
                RepairContext(mailstorePath);
            }
            else
            {
                CreateContext(mailstorePath);
            }
        }


        private void CreateContext(string mailstorePath)
        {
            try
            {
                context = new MailstoreEntities(MailstoreFactory.GetConnectionString(mailstorePath));
                // The count query forces a real read. Any failure, whether from the connection or
                // the query, is logged and rethrown as CorruptedMailstoreException.
                TestIfDataBaseIsNotCorrupted();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(String.Format("Error while creating the mailstore. Exception message:{0}; Stack Trace:{1}", ex.Message, ex.StackTrace));
                throw new CorruptedMailstoreException();
            }
        }

        private void RepairContext(string mailstorePath)
        {
            context = new MailstoreEntities(MailstoreFactory.GetRepairedConnectionString(mailstorePath));
        }

        /// <summary>
        /// Both events start with empty handlers, so they can be raised without null checks.
        /// </summary>
        public event EventHandler<RepositoryItemEventArgs> ItemSaved = (sender, args) => { };
        public event EventHandler ItemDeleted = (sender, args) => { };

        public IQueryable<DbT> GetAll()
        {
            // Ordering comes from the subclass, for example newest first for messages.
            return Order(GetTable());
        }

        public bool Save(DbT entity)
        {
            // Always renews the cache, and reports true whatever the inner overload returns.
            Save(entity, true);
            return true;
        }

        public bool Save(DbT entity, bool renewCache)
        {
            //new entry
            if (entity.Id == 0)
            {
                // An Id of 0 marks a new entity; its references are resolved before AddObject so
                // the context receives the rebuilt links.
                UpdateEntityReferences(entity);
                GetTable().AddObject(entity);
            }
            else
            {
                // For an existing entity, the tracked row is loaded by Id and the subclass copies
                // values onto it. An unknown Id returns false with nothing saved.
                var dbEntity = GetTable().SingleOrDefault(x => x.Id == entity.Id);
                //error should not happen
                if (dbEntity == null)
                    return false;
                //existing entry
                UpdateEntry(dbEntity, entity);
            }

            // One SaveChanges commits either branch. ItemSaved is raised only after it, and the
            // cache is cleared or patched afterwards.
            context.SaveChanges();

            ItemSaved(this, new RepositoryItemEventArgs(renewCache));

            UpdateCache(renewCache, entity);

            return true;
        }

        

        /// <summary>
        /// Returns false for an unknown id. The whole cache is cleared because the positions of all
        /// later items shift.
        /// </summary>
        public bool Delete(long id)
        {
            var dbEntity = GetTable().SingleOrDefault(x => x.Id == id);
            if (dbEntity == null)
                return false;
            GetTable().DeleteObject(dbEntity);
            context.SaveChanges();
            ItemDeleted(this, EventArgs.Empty);
            _repositoryCache.Clear();
            return true;
        }

        public bool Delete(DbT entity)
        {
            return Delete(entity.Id);
        }

        /// <summary>
        /// Each match goes through Delete, so every entity is saved separately, raises ItemDeleted
        /// and clears the cache.
        /// </summary>
        public void Delete(Expression<Func<DbT, bool>> predicate)
        {
            var entities = GetTable().Where(predicate);
            foreach (var entity in entities)
            {
                Delete(entity);
            }
        }

        /// <summary>
        /// The cache is keyed by position only, and the predicate is re-applied to the cached
        /// entity. On a miss, up to 60 rows of the ordered, filtered query starting at index are
        /// cached under consecutive positions: index 120 loads rows 120 to 179 as positions 120 to
        /// 179. Returns null when nothing matching exists at that position.
        /// </summary>
        public DbT GetByIndex(Expression<Func<DbT, bool>> predicate, int index)
        {
            if (_repositoryCache.Contains(predicate, index))
                return _repositoryCache.GetItem(predicate, index);

            var entities = GetAll().Where(predicate).Skip(index).Take(60).ToArray();
            _repositoryCache.Add(index, entities);

            return _repositoryCache.GetItem(predicate, index);
        }

        public IQueryable<DbT> GetByPredicate(Expression<Func<DbT, bool>> predicate)
        {
            return GetAll().Where(predicate);
        }


        protected virtual void UpdateEntityReferences(DbT entity)
        {
        }

        protected virtual IQueryable<DbT> Order(IQueryable<DbT> sequence)
        {
            return sequence;
        }

        /// <summary>
        /// With renewCache the cache is emptied; otherwise cached entries with the same Id are
        /// replaced by the saved instance and keep their positions.
        /// </summary>
        private void UpdateCache(bool renewCache, DbT entity)
        {
            if (renewCache)
            {
                _repositoryCache.Clear();
            }
            else
            {
                _repositoryCache.Update(entity);
            }
        }

        /// <summary>
        /// The count itself is unused; only an exception thrown by the query matters.
        /// </summary>
        private int TestIfDataBaseIsNotCorrupted()
        {
            return GetAll().Count();
        }
    }
}
