namespace LanriNia.Communicator.EmailEngine.MailStore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Utilities;

    /// <summary>
    /// Basic database entity interface, providing properties that all database entities should expose
    /// </summary>
    public interface IDbEntity
    {
        /// <summary>
        /// Gets entity identifier, that should be unique in its table.
        /// </summary>
        /// <value>The identifier.</value>
        long Id { get; }
    }

    /// <summary>
    /// Repository cache
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public interface IRepositoryCache<T>
    {
        /// <summary>
        /// The index identifies a slot in the cache, so the same index is later passed to Contains
        /// and GetItem to look the entity up again.
        /// </summary>
        void Add(int index, T entity);

        /// <summary>
        /// This overload takes a sequence of untyped objects rather than T for the same cache slot.
        /// </summary>
        void Add(int index, IEnumerable<object> entity);

        /// <summary>
        /// The predicate is an expression tree, so it can be inspected or evaluated against cached
        /// items at the given index.
        /// </summary>
        bool Contains(Expression<Func<T, bool>> predicate, int index);

        /// <summary>
        /// Repository GetByIndex uses the same predicate and index, reading from the database only
        /// when the cache has no matching value.
        /// </summary>
        T GetItem(Expression<Func<T, bool>> predicate, int index);

        /// <summary>
        /// Clearing drops every cached entry, so later lookups have to fall back to the database.
        /// </summary>
        void Clear();

        /// <summary>
        /// Update takes no index, so the cached copy has to be found from the entity itself.
        /// </summary>
        void Update(T entity);
    }

    /// <summary>
    /// Repository Interface.
    /// </summary>
    /// <typeparam name="T">Entity type</typeparam>
    public interface IRepository<T>
    {
        /// <summary>
        /// Occurs when item is saved
        /// </summary>
        event EventHandler<RepositoryItemEventArgs> ItemSaved;

        /// <summary>
        /// Occurs when item is deleted
        /// </summary>
        event EventHandler ItemDeleted;

        /// <summary>
        /// Gets all objects
        /// </summary>
        /// <returns>An IQueryable containing all objects</returns>
        IQueryable<T> GetAll();

        /// <summary>
        /// Saves given object into repository.
        /// </summary>
        /// <param name="entity">Object to save.</param>
        /// <returns>A value indicating whether the save operation was successful</returns>
        bool Save(T entity);

        /// <summary>
        /// Saves given object into repository.
        /// </summary>
        /// <param name="entity">Object to save.</param>
        /// <param name="renewCache">If true, the put object will be added to the cache with IsFromDb flag set to true,
        /// which will cause it to reference the original object and not a copy.</param>
        /// <returns>A value indicating whether the save operation was successful</returns>
        bool Save(T entity, bool renewCache);

        /// <summary>
        /// Deletes the specified object with given id from the repository.
        /// </summary>
        /// <param name="id">Object identifier.</param>
        /// <returns>A value indicating whether the delete operation was successful</returns>
        bool Delete(long id);

        /// <summary>
        /// Deletes the specified object from the repository.
        /// </summary>
        /// <param name="entity">Object to delete.</param>
        /// <returns>A value indicating whether the delete operation was successful</returns>
        bool Delete(T entity);

        /// <summary>
        /// Deletes all objects that match the specified predicate
        /// </summary>
        /// <param name="predicate">The predicate which specifies which objects to delete</param>
        void Delete(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Gets the object with given id.
        /// </summary>
        /// <param name="predicate">The predicate used to get object from db. Will be used only if correct value was not retrieved from cache.</param>
        /// <param name="index">Index in cache</param>
        /// <returns>Returned object</returns>
        T GetByIndex(Expression<Func<T, bool>> predicate, int index);

        /// <summary>
        /// Gets items of repository for a given predicate.
        /// </summary>
        /// <param name="predicate">Predicate to use.</param>
        /// <returns>An IQueryable containing all objects matching the predicate criteria</returns>
        IQueryable<T> GetByPredicate(Expression<Func<T, bool>> predicate);
    }

    /// <summary>
    /// Distinguishes a store that was just created from one that already existed and was opened.
    /// </summary>
    public enum MailstoreState
    {
        NewlyCreated,
        JustOpened,
        NotOpen
    }
}
