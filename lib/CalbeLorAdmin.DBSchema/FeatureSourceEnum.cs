namespace CalbeLorAdmin.DBSchema
{
    /// <summary>
    /// Where a feature comes from, as recorded in tblFeature.FeatureFeatureSourceID.
    /// </summary>
    public enum FeatureSourceEnum
    {
        Core1 = 1,
        User2 = 2,
        AddOn3 = 3
    }
}
