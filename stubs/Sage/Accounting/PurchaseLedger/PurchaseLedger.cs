// Stand-in for the accounting host's purchase ledger (Sage.Accounting.PurchaseLedger): suppliers of the active
// company and the ledger setting for account references.
using Sage.Accounting.TradeLedger;

namespace Sage.Accounting.PurchaseLedger
{
    public class Supplier : Trader
    {
        public TraderAccount SupplierAccount
        {
            get { return Account; }
        }

        protected override bool GeneratesReference
        {
            get { return Company.Active.PurchaseLedger.GenerateAccountReference; }
        }
    }

    public class Suppliers : Traders
    {
        public Suppliers() : base(typeof(Supplier))
        {
        }

        public new Supplier First
        {
            get { return (Supplier)base.First; }
        }

        public new Supplier this[int index]
        {
            get { return (Supplier)base[index]; }
        }

        public new Supplier this[string key]
        {
            get { return (Supplier)base[key]; }
        }
    }

    public class SuppliersFactory
    {
        public static readonly SuppliersFactory Factory = new SuppliersFactory();

        public Suppliers CreateNew()
        {
            return new Suppliers();
        }
    }

    public class SupplierFactory
    {
        public static readonly SupplierFactory Factory = new SupplierFactory();

        public Supplier CreateNew()
        {
            return new Supplier();
        }
    }

    public class PurchaseLedgerSetting
    {
        /// <summary>The ledger numbers new accounts itself; a reference given by the caller is not used.</summary>
        public bool GenerateAccountReference { get; set; }
    }

    public class PurchaseLedgerFactory
    {
        public static readonly PurchaseLedgerFactory Factory = new PurchaseLedgerFactory();

        public PurchaseLedgerSetting Fetch()
        {
            return Company.Active.PurchaseLedger;
        }
    }
}
