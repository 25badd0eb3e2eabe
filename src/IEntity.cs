namespace RepositoryPattern.Core.DomainObjecs
{
    /// <summary>
    /// A record whose key both stores read through Id.
    /// </summary>
    public interface IEntity<TKey>
    {
        TKey Id { get; set; }
    }
}
