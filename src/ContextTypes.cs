/*
 * Lists two kinds of data source: Entity Framework and XML.
 */
namespace RepositoryPattern.Repository
{
    public enum ContextTypes
    {
        EntityFramework,
        XMLSource
    }
}
