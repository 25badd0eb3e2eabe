using RepositoryPattern.Core.DomainObjecs;
using RepositoryPattern.Repository;
using System;
using System.Linq;

namespace RepositoryPattern.Example
{
    /// <summary>
    /// Usage: Example (EntityFramework|XMLSource) [name ...]. Adds each name as a student to that
    /// store, then prints every student.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var type = (ContextTypes)Enum.Parse(typeof(ContextTypes), args[0]);
            IStudentRepository repository = type == ContextTypes.EntityFramework
                ? new StudentEFRepository()
                : new StudentXMLRepository();
            foreach (var name in args.Skip(1))
            {
                // The XML store makes no keys, so the key is the number of students so far plus one.
                repository.Insert(new Student { Id = repository.GetAll().Count + 1, Name = name });
            }
            foreach (var student in repository.GetAll())
            {
                Console.WriteLine(student.Id + " " + student.Name);
            }
        }
    }
}
