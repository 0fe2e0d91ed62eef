// Stand-in for the accounting host's tax codes (Sage.Accounting.TaxModule).
using Sage.ObjectStore;

namespace Sage.Accounting.TaxModule
{
    public class TaxCode : PersistentObject
    {
        public short Code { get; set; }
        public string Name { get; set; }
        public decimal TaxRate { get; set; }

        protected internal override string KeyField
        {
            get { return "Code"; }
        }
    }

    public class TaxCodes : PersistentObjectCollection<TaxCode>
    {
    }

    public class TaxCodesFactory
    {
        public static readonly TaxCodesFactory Factory = new TaxCodesFactory();

        public TaxCodes CreateNew()
        {
            return new TaxCodes();
        }
    }
}
