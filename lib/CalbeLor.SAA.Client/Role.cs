namespace CalbeLor.SAA.Client
{
    /// <summary>A role as the SAA client knows it; the roles form keeps the administrator's roles in a cache of these.</summary>
    public class Role
    {
    }
}
