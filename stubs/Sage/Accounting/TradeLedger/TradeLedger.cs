// Stand-in for the accounting host's trade ledger accounts (Sage.Accounting.TradeLedger): what customers and
// suppliers share (reference, name, address, default contact, telephone numbers, tax details, currency).
using Sage.Accounting.SystemManager;
using Sage.Accounting.TaxModule;
using Sage.ObjectStore;

namespace Sage.Accounting.TradeLedger
{
    public abstract class Trader : PersistentObject
    {
        protected Trader()
        {
            MainAddress = new TraderAddress(this);
            DefaultContact = new TraderContact();
            Account = new TraderAccount();
        }

        public string Reference { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public CountryCode CountryCode { get; set; }
        public TraderAddress MainAddress { get; private set; }
        public TraderContact DefaultContact { get; private set; }
        public string MainTelephoneCountryCode { get; set; }
        public string MainTelephoneAreaCode { get; set; }
        public string MainTelephoneSubscriberNumber { get; set; }
        public string MainFaxCountryCode { get; set; }
        public string MainFaxAreaCode { get; set; }
        public string MainFaxSubscriberNumber { get; set; }
        public string MainWebSite { get; set; }
        public TaxCode DefaultTaxCode { get; set; }
        public string TaxRegistrationCode { get; set; }

        internal TraderAccount Account { get; private set; }

        protected internal override string KeyField
        {
            get { return "Reference"; }
        }

        /// <summary>The ledger numbers new accounts itself.</summary>
        protected abstract bool GeneratesReference { get; }

        public override void Update()
        {
            if (string.IsNullOrEmpty(Reference) && GeneratesReference)
                Reference = Company.Active.NextNumber(GetType()).ToString("D8");
            if (string.IsNullOrEmpty(Reference))
                throw new System.InvalidOperationException("The account reference must be entered.");
            if (string.IsNullOrEmpty(Name))
                throw new System.InvalidOperationException("The account name must be entered.");
            base.Update();
        }
    }

    /// <summary>An account's currency and credit limit.</summary>
    public class TraderAccount
    {
        public FinancialCurrency Currency { get; set; }
        public decimal CreditLimit { get; set; }
    }

    public class TraderAddress
    {
        private readonly Trader m_trader;
        private CountryCode m_countryCode;

        internal TraderAddress(Trader trader)
        {
            m_trader = trader;
        }

        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string PostCode { get; set; }

        /// <summary>The address's country; the account's country until one is set.</summary>
        public CountryCode CountryCode
        {
            get { return m_countryCode ?? m_trader.CountryCode; }
            set { m_countryCode = value; }
        }

        public CountryCode AddressCountryCode
        {
            get { return CountryCode; }
            set { CountryCode = value; }
        }

        public string Country
        {
            get { return CountryCode == null ? "" : CountryCode.Name; }
        }

        public string ContactFirstName
        {
            get { return m_trader.DefaultContact.FirstName; }
        }

        public string ContactLastName
        {
            get { return m_trader.DefaultContact.LastName; }
        }

        public string ContactName
        {
            get { return ((ContactFirstName ?? "") + " " + (ContactLastName ?? "")).Trim(); }
        }
    }

    public class TraderContact
    {
        public TraderContact()
        {
            DefaultEmail = new ContactValue();
            DefaultWebsite = new ContactValue();
            DefaultTelephone = new ContactValue();
            DefaultMobile = new ContactValue();
            DefaultFax = new ContactValue();
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public ContactValue DefaultEmail { get; private set; }
        public ContactValue DefaultWebsite { get; private set; }
        public ContactValue DefaultTelephone { get; private set; }
        public ContactValue DefaultMobile { get; private set; }
        public ContactValue DefaultFax { get; private set; }
    }

    /// <summary>An e-mail address, web site or telephone number of a contact.</summary>
    public class ContactValue
    {
        public string Value { get; set; }
        public string ValueCountryCode { get; set; }
        public string ValueAreaCode { get; set; }
        public string ValueSubscriberNumber { get; set; }
    }

    public class Traders : PersistentObjectCollection<Trader>
    {
        protected Traders(System.Type itemType) : base(itemType, false)
        {
        }
    }
}
