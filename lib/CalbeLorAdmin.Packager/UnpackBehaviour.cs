namespace CalbeLorAdmin.Packager
{
    /// <summary>What reading a package does with the add-ons it lists; None only reads their manifests.</summary>
    public enum UnpackBehaviour
    {
        None
    }
}
