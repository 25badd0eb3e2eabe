namespace RepositoryPattern.Core.DomainObjecs
{
    /// <summary>
    /// The record both stores keep.
    /// </summary>
    public class Student : IEntity<int>
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
