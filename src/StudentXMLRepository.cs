/*
 * Stores int-keyed Student entities through the XML base, using the file named "student.xml".
 */
using RepositoryPattern.Core.DomainObjecs;
using RepositoryPattern.XMLSource;

namespace RepositoryPattern.Repository
{
    public class StudentXMLRepository : XMLRepositoryBase<XMLSet<Student>, Student, int>, IStudentRepository
    {
        public StudentXMLRepository() : base("student.xml")
        {

        }
    }
}
