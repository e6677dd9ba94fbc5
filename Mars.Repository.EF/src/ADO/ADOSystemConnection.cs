namespace Mars.Repository.EF.ADO
{
    /// <summary>
    /// A system connection that BaseConnectionClass can hold in place of a connection string.
    /// </summary>
    public class ADOSystemConnection
    {
        public string ConnectionString { get; set; }
    }
}
