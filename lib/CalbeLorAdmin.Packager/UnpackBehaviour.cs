namespace CalbeLorAdmin.Packager
{
    /// <summary>What reading a package does with the add-ons it lists; None only reads their manifests.</summary>
    public enum UnpackBehaviour
    {
        None,
        /// <summary>Reads the manifests and leaves the add-ons packed: the same as None.</summary>
        ReadButDontUnpack = None,
        ProcessAddonManifest,
        IgnoreExcluded,
        Discard,
        UnpackOn
    }
}
