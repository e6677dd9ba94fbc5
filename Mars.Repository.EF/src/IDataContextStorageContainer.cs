namespace Mars.Repository.EF
{
    /// <summary>
    /// Where the shared context of the current scope (web request or thread) is kept.
    /// </summary>
    public interface IDataContextStorageContainer
    {
        EF30BookEntitiesObjectContext Get30BookModelDataContext();
        void Store30BookModel(EF30BookEntitiesObjectContext ef30BookEntitiesObjectContext);
        string Get30BookModelConnectionString();
    }
}
