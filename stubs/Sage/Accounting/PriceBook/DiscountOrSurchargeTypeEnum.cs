// Stand-in for the accounting host's price book enumeration (Sage.Accounting.PriceBook).
namespace Sage.Accounting.PriceBook
{
    public enum DiscountOrSurchargeTypeEnum
    {
        Discount
    }
}
