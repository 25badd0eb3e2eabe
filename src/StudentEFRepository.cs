/*
 * Binds the Entity Framework base to int-keyed Student entities in SchoolContext, adding nothing.
 */
using RepositoryPattern.Core.DomainObjecs;
using RepositoryPattern.EFSource;

namespace RepositoryPattern.Repository
{
    public class StudentEFRepository : EFRepositoryBase<SchoolContext, Student, int>, IStudentRepository
    {

    }
}
