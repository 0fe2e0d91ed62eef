// Stand-in for the accounting host's application object (Sage.Accounting.Application): sign-in, the installed
// companies, the active company whose objects the rest of the stand-in reads and writes, warnings a caller allows,
// and object locks.
using System;
using System.Collections.Generic;
using Sage.Accounting.Common;
using Sage.ObjectStore;

namespace Sage.Accounting
{
    public class Application
    {
        private static readonly AllowableWarnings s_warnings = new AllowableWarnings();
        private static readonly List<Company> s_installed = new List<Company>();
        private static readonly HashSet<object> s_locked = new HashSet<object>();
        private bool m_connected;
        private Company m_activeCompany;

        /// <summary>The companies set up in the host (what an administrator created).</summary>
        public static List<Company> InstalledCompanies
        {
            get { return s_installed; }
        }

        public static AllowableWarnings AllowableWarnings
        {
            get { return s_warnings; }
        }

        public Companies Companies
        {
            get
            {
                CheckConnected();
                return new Companies(s_installed);
            }
        }

        public Company ActiveCompany
        {
            get { return m_activeCompany; }
            set
            {
                CheckConnected();
                m_activeCompany = value;
                Store.Current = value == null ? null : value.Store;
                Company.Current = value;
            }
        }

        /// <summary>
        /// Connect only sets the connected flag, so it never fails and checks no user or password;
        /// the real Sage 200 Application.Connect signs the user on to the host.
        /// </summary>
        public void Connect()
        {
            m_connected = true;
        }

        public void Disconnect()
        {
            if (m_activeCompany != null && Company.Current == m_activeCompany)
            {
                Store.Current = null;
                Company.Current = null;
            }
            m_activeCompany = null;
            m_connected = false;
        }

        /// <summary>Locks an object for this session; a second lock on it is refused until the first is disposed.</summary>
        public static ActiveLock Lock(object item)
        {
            lock (s_locked)
            {
                if (!s_locked.Add(item))
                    throw new InvalidOperationException("The " + item.GetType().Name + " is locked by another process.");
            }
            return new ActiveLock(() => { lock (s_locked) { s_locked.Remove(item); } });
        }

        private void CheckConnected()
        {
            if (!m_connected)
                throw new InvalidOperationException("The application is not connected.");
        }
    }

    /// <summary>A company: its saved objects and its ledger settings.</summary>
    public class Company
    {
        internal static Company Current;
        private readonly Dictionary<Type, int> m_numbers = new Dictionary<Type, int>();

        public Company(string name)
        {
            Name = name;
            Store = new Store();
            SystemSetting = new SystemManager.SystemSetting();
            SalesLedger = new SalesLedger.SalesLedgerSetting();
            PurchaseLedger = new PurchaseLedger.PurchaseLedgerSetting();
            SOPSetting = new SOP.SOPSetting();
            POPSetting = new POP.POPSetting();
            SOPUserPermission = new SOP.SOPUserPermission();
        }

        public string Name { get; set; }
        internal Store Store { get; private set; }
        public SystemManager.SystemSetting SystemSetting { get; private set; }
        public SalesLedger.SalesLedgerSetting SalesLedger { get; private set; }
        public PurchaseLedger.PurchaseLedgerSetting PurchaseLedger { get; private set; }
        public SOP.SOPSetting SOPSetting { get; private set; }
        public POP.POPSetting POPSetting { get; private set; }
        /// <summary>What the signed-in user may do in sales order processing.</summary>
        public SOP.SOPUserPermission SOPUserPermission { get; private set; }

        internal static Company Active
        {
            get
            {
                if (Current == null)
                    throw new InvalidOperationException("No company is active: connect to the accounts and select a company first.");
                return Current;
            }
        }

        /// <summary>The next number of a numbered kind of document or posting.</summary>
        internal int NextNumber(Type kind)
        {
            int number;
            m_numbers.TryGetValue(kind, out number);
            m_numbers[kind] = ++number;
            return number;
        }
    }

    public class Companies
    {
        private readonly List<Company> m_companies;

        internal Companies(List<Company> companies)
        {
            m_companies = companies;
        }

        public int Count
        {
            get { return m_companies.Count; }
        }

        public Company First
        {
            get { return m_companies.Count > 0 ? m_companies[0] : null; }
        }

        public Company this[int index]
        {
            get { return m_companies[index]; }
        }
    }

    /// <summary>Warnings (exception types) a caller lets pass for one object.</summary>
    public class AllowableWarnings
    {
        private readonly HashSet<KeyValuePair<object, Type>> m_allowed = new HashSet<KeyValuePair<object, Type>>();

        public void Add(object item, Type warning)
        {
            m_allowed.Add(new KeyValuePair<object, Type>(item, warning));
        }

        public void Delete(object item, Type warning)
        {
            m_allowed.Remove(new KeyValuePair<object, Type>(item, warning));
        }

        public bool IsAllowed(object item, Type warning)
        {
            return m_allowed.Contains(new KeyValuePair<object, Type>(item, warning));
        }

        /// <summary>Throws the warning unless it is allowed for the object.</summary>
        internal void Raise(object item, Exception warning)
        {
            if (!IsAllowed(item, warning.GetType()))
                throw warning;
        }
    }

    public enum CreateInstrumentTypeEnum
    {
        SalesInvoice,
        SalesCreditNote
    }
}
