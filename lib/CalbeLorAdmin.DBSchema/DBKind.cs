namespace CalbeLorAdmin.DBSchema
{
    /// <summary>
    /// The kind of database a server's databases are listed for.
    /// </summary>
    public enum DBKind
    {
        MMS
    }
}
