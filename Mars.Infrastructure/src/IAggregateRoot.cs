namespace Mars.Infrastructure
{
    /// <summary>
    /// Marks an entity that a repository and the unit of work handle as a whole.
    /// </summary>
    public interface IAggregateRoot
    {
    }
}
