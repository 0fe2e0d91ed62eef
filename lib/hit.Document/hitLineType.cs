namespace hit.Document
{
    /// <summary>
    /// The kind of a document line. The accounts link names each kind in several ways (per document type); names
    /// of the same kind share its value.
    /// </summary>
    public enum hitLineType
    {
        Product = 0,
        NormalLine = Product,
        hitLineStandard = Product,
        hitProduct = Product,

        CommentLine = 1,
        hitLineComment = CommentLine,
        hitComment = CommentLine,

        Charge = 2,
        ChargeLine = Charge,
        hitLineCharge = Charge,
        hitFreeTextCharge = Charge,

        FreetextLine = 3,
        hitLineFreeText = FreetextLine,
        hitFreeTextDiscount = FreetextLine,

        GroupHeader = 4,
        hitLineGroupHeader = GroupHeader,
        hitGroupHeader = GroupHeader,

        SubTotal = 5,
        hitLineSubTotal = SubTotal,
        hitSubTotal = SubTotal,

        RunningSubTotal = 6,
        hitLineRunningSubTotal = RunningSubTotal,
        hitRunningSubTotal = RunningSubTotal
    }

    /// <summary>An attribute of a product line; no caller names one yet.</summary>
    public enum hitLineAttribute
    {
    }
}
