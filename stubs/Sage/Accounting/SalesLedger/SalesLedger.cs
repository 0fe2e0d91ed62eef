// Stand-in for the accounting host's sales ledger (Sage.Accounting.SalesLedger): customers of the active company,
// the ledger setting for account references, and sales invoices / credit notes that post to the customer's balance.
using System;
using Sage.Accounting.TradeLedger;
using Sage.ObjectStore;

namespace Sage.Accounting.SalesLedger
{
    public class Customer : Trader
    {
        public TraderAccount CustomerAccount
        {
            get { return Account; }
        }

        public decimal AccountBalance { get; set; }
        public string OrderPriority { get; set; }

        protected override bool GeneratesReference
        {
            get { return Company.Active.SalesLedger.GenerateAccountReference; }
        }
    }

    public class Customers : PersistentObjectCollection<Customer>
    {
    }

    public class SalesLedgerSetting
    {
        /// <summary>The ledger numbers new accounts itself; a reference given by the caller is not used.</summary>
        public bool GenerateAccountReference { get; set; }
    }

    public class SalesModule
    {
        public Customers Customers
        {
            get { return new Customers(); }
        }

        public SalesLedgerSetting Ledger
        {
            get { return Company.Active.SalesLedger; }
        }

        public object CreateInstrument(CreateInstrumentTypeEnum type)
        {
            if (type == CreateInstrumentTypeEnum.SalesCreditNote)
                return new SalesCreditNoteInstrument();
            return new SalesInvoiceInstrument();
        }
    }

    public class SalesModuleFactory
    {
        public static readonly SalesModuleFactory Factory = new SalesModuleFactory();

        public SalesModule Fetch()
        {
            return new SalesModule();
        }
    }

    public class PostingReference
    {
        public long URN { get; internal set; }
    }

    /// <summary>A sales ledger transaction; Update posts it and moves the customer's balance by its gross value.</summary>
    public abstract class SalesInstrument : PersistentObject
    {
        private readonly int m_sign;

        protected SalesInstrument(int sign)
        {
            m_sign = sign;
            PostingReference = new PostingReference();
        }

        public Customer Customer { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime InstrumentDate { get; set; }
        public string InstrumentNo { get; set; }
        public string SecondReferenceNo { get; set; }
        public decimal NetValue { get; set; }
        public decimal TaxValue { get; set; }
        public PostingReference PostingReference { get; private set; }

        public void Validate()
        {
            if (Customer == null)
                throw new InvalidOperationException("A customer account must be entered.");
        }

        public override void Update()
        {
            Validate();
            if (PostingReference.URN != 0)
                return;
            base.Update();
            PostingReference.URN = Company.Active.NextNumber(typeof(SalesInstrument));
            decimal balance = Customer.AccountBalance;
            Customer.AccountBalance += m_sign * (NetValue + TaxValue);
            Store.UndoWith(() => { Customer.AccountBalance = balance; PostingReference.URN = 0; });
        }
    }

    public class SalesInvoiceInstrument : SalesInstrument
    {
        public SalesInvoiceInstrument() : base(1)
        {
        }
    }

    public class SalesCreditNoteInstrument : SalesInstrument
    {
        public SalesCreditNoteInstrument() : base(-1)
        {
        }
    }
}
