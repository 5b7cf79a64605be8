// Stand-in for LINQ to SQL's DataContext and Table<T> (System.Data.Linq): only the members that this
// repository calls, handing the work on to Entity Framework Core with Npgsql.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;

namespace System.Data.Linq
{
    public class DataContext
    {
        readonly EntityContext context;

        public DataContext(string connectionString)
        {
            context = new EntityContext(GetType(), connectionString);
        }

        public Table<T> GetTable<T>() where T : class
        {
            return new Table<T>(context);
        }

        /// <summary>Saves the inserted and attached entities, the changes of those and of the queried ones,
        /// and the new rows reached through their associations; identity keys are read back.</summary>
        public void SubmitChanges()
        {
            context.SaveChanges();
        }

        /// <summary>Runs a command written for SQL Server: its [bracketed] names reach PostgreSQL quoted.</summary>
        public int ExecuteCommand(string command, params object[] parameters)
        {
            return context.Database.ExecuteSqlRaw(Regex.Replace(command, @"\[([^\]]*)\]", "\"$1\""), parameters);
        }
    }

    public class Table<T> : IQueryable<T> where T : class
    {
        readonly EntityContext context;
        readonly IQueryable<T> set;

        internal Table(EntityContext context)
        {
            this.context = context;
            set = context.Set<T>();
        }

        public void InsertOnSubmit(T entity)
        {
            context.Track(entity, EntityState.Added);
        }

        public void Attach(T entity)
        {
            context.Track(entity, EntityState.Unchanged);
        }

        public Type ElementType { get { return set.ElementType; } }
        public Expression Expression { get { return set.Expression; } }
        public IQueryProvider Provider { get { return set.Provider; } }
        public IEnumerator<T> GetEnumerator() { return set.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The Entity Framework context of a DataContext: its entities are those of its Table properties.
    /// Entity Framework builds the model once, so one DataContext type, NorthwindDataContext here, is served.</summary>
    class EntityContext : DbContext
    {
        readonly Type dataContextType;
        readonly string connectionString;

        public EntityContext(Type dataContextType, string connectionString)
        {
            this.dataContextType = dataContextType;
            this.connectionString = connectionString;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            options.UseNpgsql(connectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (var property in dataContextType.GetProperties())
                if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Table<>))
                    modelBuilder.Entity(property.PropertyType.GetGenericArguments()[0]);
        }

        /// <summary>Tracks the entity in the given state, and the untracked entities reached from it as
        /// existing rows when their keys are set, else as new ones.</summary>
        internal void Track(object entity, EntityState state)
        {
            ChangeTracker.TrackGraph(entity, node =>
                node.Entry.State = node.Entry.Entity == entity ? state
                    : node.Entry.IsKeySet ? EntityState.Unchanged : EntityState.Added);
        }
    }
}
