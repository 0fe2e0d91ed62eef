// Stand-in for the accounting host's system manager objects (Sage.Accounting.SystemManager): countries,
// currencies and the company's system settings, read from the active company.
using Sage.ObjectStore;

namespace Sage.Accounting.SystemManager
{
    public class CountryCode : PersistentObject
    {
        public string Code { get; set; }
        public string Name { get; set; }

        protected internal override string KeyField
        {
            get { return "Code"; }
        }
    }

    public class CountryCodes : PersistentObjectCollection<CountryCode>
    {
    }

    public class CountryCodesFactory
    {
        public static readonly CountryCodesFactory Factory = new CountryCodesFactory();

        public CountryCodes CreateNew()
        {
            return new CountryCodes();
        }
    }

    public class CurrencyISOCode
    {
        public string Code { get; set; }
    }

    public class FinancialCurrency : PersistentObject
    {
        public FinancialCurrency()
        {
            CurrencyISOCode = new CurrencyISOCode();
        }

        public string Name { get; set; }
        public CurrencyISOCode CurrencyISOCode { get; private set; }

        protected internal override string KeyField
        {
            get { return "Name"; }
        }
    }

    public class FinancialCurrencies : PersistentObjectCollection<FinancialCurrency>
    {
    }

    public class FinancialCurrenciesFactory
    {
        public static readonly FinancialCurrenciesFactory Factory = new FinancialCurrenciesFactory();

        public FinancialCurrencies CreateNew()
        {
            return new FinancialCurrencies();
        }
    }

    public class SystemSetting
    {
        /// <summary>Addresses keep city and county in their own fields.</summary>
        public bool UseSegmentedAddress { get; set; }
    }

    public class SystemSettingFactory
    {
        public static readonly SystemSettingFactory Factory = new SystemSettingFactory();

        public SystemSetting Fetch()
        {
            return Company.Active.SystemSetting;
        }
    }
}
