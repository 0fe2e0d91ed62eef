namespace Telbezo.Palplus.PalPlusApi
{
/// <summary>
/// Since all clients must be editions, it could be worth a thought to encapsulate Guids into an Edition class.
/// </summary>
internal class EditionHelper
{
    /// <summary>
    /// Member order fixes the underlying values, so inserting or reordering changes any persisted
    /// numeric value.
    /// </summary>
    internal enum Editions
    {
        Agilent,
        Garvodor,
        TELBEZO,
        /// <summary>
        /// Only for internal use
        /// </summary>
        DEV,
        Velranor,
        GalleVan,
        Calvetix,
        Brimerel,
        BrimerelLC,
        Waters
    }

    /// <summary>
    /// Get the current edition.
    /// </summary>
    internal static Editions Current
    {
        get
        {
            // Fixed for this build; GetExtensionNamespace must stay consistent with it.
            return Editions.TELBEZO;
        }
    }

    internal static string GetExtensionNamespace()
    {
        return "Telbezo.Palplus.Extensions.TELBEZO";
    }

    /// <summary>
    /// Get the basic Open Access token.
    /// </summary>
    /// <returns></returns>
    internal static System.Guid GetOpenAccessIdentityClientToken()
    {
        return new System.Guid("00000000-0000-0000-0000-000000000000");
    }

    /// <summary>
    /// Get the client identity token.
    /// </summary>
    /// <returns></returns>
    internal static System.Guid GetClientIdentityToken()
    {
        // Clients here use the open access token as their identity.
        return GetOpenAccessIdentityClientToken();
    }
}
}
