/*
 * Runs one shared set of xUnit tests against both student stores. Each subclass constructor
 * deletes a data file (student.xml or school.db), and xUnit builds a new instance for every test,
 * so every test starts empty. Data is seeded through one repository and checked through new ones
 * from NewRepository, so each assertion reads what was saved. The Entity Framework tests are
 * skipped on processes that are not x64.
 */
using RepositoryPattern.Core.DomainObjecs;
using RepositoryPattern.Repository;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace RepositoryPattern.Tests
{
    /// <summary>
    /// Every job of one store, each test from an empty store and read back through a new
    /// repository.
    /// </summary>
    public abstract class StudentRepositoryTests
    {
        protected abstract IStudentRepository NewRepository();

        /// <summary>
        /// Seeds keys 1, 2, 3 and on in name order, so tests can address students by position: with
        /// Ann and Bob, Bob has key 2.
        /// </summary>
        private void WithStudents(params string[] names)
        {
            var repository = NewRepository();
            for (var i = 0; i < names.Length; i++)
            {
                repository.Insert(new Student { Id = i + 1, Name = names[i] });
            }
        }

        /// <summary>
        /// SkippableFact lets Skip.IfNot inside NewRepository mark a test skipped rather than
        /// failed.
        /// </summary>
        [SkippableFact]
        public void InsertReturnsTheKeyAndSaves()
        {
            var id = NewRepository().Insert(new Student { Id = 1, Name = "Ann" });

            Assert.Equal(1, id);
            Assert.Equal("Ann", NewRepository().GetAll().Single().Name);
        }

        [SkippableFact]
        public void GetFindsByKey()
        {
            WithStudents("Ann", "Bob");

            Assert.Equal("Bob", NewRepository().Get(2).Name);
            // A key with no student gives null rather than an exception.
            Assert.Null(NewRepository().Get(9));
        }

        [SkippableFact]
        public void GetAllListsEveryStudent()
        {
            WithStudents("Ann", "Bob");

            // Names are sorted before comparing because neither store's listing order is asserted.
            Assert.Equal(new[] { "Ann", "Bob" }, NewRepository().GetAll().Select(s => s.Name).OrderBy(n => n));
        }

        [SkippableFact]
        public void FindKeepsWhatMatches()
        {
            WithStudents("Ann", "Bob", "Abe");

            Assert.Equal(new[] { "Abe", "Ann" }, NewRepository().Find(s => s.Name.StartsWith("A")).Select(s => s.Name).OrderBy(n => n));
            Assert.Empty(NewRepository().Find(s => s.Name == "Zed"));
        }

        [SkippableFact]
        public void UpdateSavesTheNewName()
        {
            WithStudents("Ann", "Bob");

            Assert.True(NewRepository().Update(new Student { Id = 2, Name = "Rob" }));
            Assert.Equal(new[] { "Ann", "Rob" }, NewRepository().GetAll().Select(s => s.Name).OrderBy(n => n));
        }

        [SkippableFact]
        public void DeleteAndRemoveTakeOneOut()
        {
            WithStudents("Ann", "Bob", "Cyd");

            Assert.True(NewRepository().Delete(1));
            Assert.True(NewRepository().Remove(3));
            // Deleting an absent key reports false, and Cyd (key 3) is already gone through
            // Remove, so only Bob remains.
            Assert.False(NewRepository().Delete(9));
            Assert.Equal("Bob", NewRepository().GetAll().Single().Name);
        }
    }

    public class StudentXMLRepositoryTests : StudentRepositoryTests
    {
        public StudentXMLRepositoryTests()
        {
            // File.Delete does nothing when the file is absent, so the first test starts cleanly
            // too.
            File.Delete("student.xml");
        }

        protected override IStudentRepository NewRepository()
        {
            return new StudentXMLRepository();
        }
    }

    public class StudentEFRepositoryTests : StudentRepositoryTests
    {
        public StudentEFRepositoryTests()
        {
            File.Delete("school.db");
        }

        protected override IStudentRepository NewRepository()
        {
            Skip.IfNot(RuntimeInformation.ProcessArchitecture == Architecture.X64,
                "System.Data.SQLite ships its native library for x64 only, not for " + RuntimeInformation.ProcessArchitecture);
            return new StudentEFRepository();
        }
    }
}
