/*
 * Fixes the generic store contract to Student records keyed by int.
 */
using RepositoryPattern.Core.DomainObjecs;

namespace RepositoryPattern.Repository
{
    public interface IStudentRepository : IRepository<Student, int>
    {

    }
}
