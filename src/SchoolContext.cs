using RepositoryPattern.Core.DomainObjecs;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace RepositoryPattern.EFSource
{
    /// <summary>
    /// The students' database: the SQLite file school.db in the working directory. The provider
    /// makes no tables, so the context makes its own when it is missing.
    /// </summary>
    public class SchoolContext : DbContext
    {
        public SchoolContext() : base(new SQLiteConnection("Data Source=school.db"), true)
        {
            Database.ExecuteSqlCommand("CREATE TABLE IF NOT EXISTS Students (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT)");
        }

        public DbSet<Student> Students { get; set; }
    }

    /// <summary>
    /// Registers the SQLite provider in code; Entity Framework finds it beside the context.
    /// </summary>
    public class SchoolConfiguration : DbConfiguration
    {
        public SchoolConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetDatabaseInitializer<SchoolContext>(null);
        }
    }
}
