// Stand-in for the accounting host's nominal ledger (Sage.Accounting.NominalLedger): nominal codes of the active company.
using Sage.ObjectStore;

namespace Sage.Accounting.NominalLedger
{
    public class NominalCode : PersistentObject
    {
        public string Reference { get; set; }
        public string Name { get; set; }

        protected internal override string KeyField
        {
            get { return "Reference"; }
        }
    }

    public class NominalCodes : PersistentObjectCollection<NominalCode>
    {
    }

    public class NominalModule
    {
        public NominalCodes NominalCodes
        {
            get { return new NominalCodes(); }
        }
    }

    public class NominalModuleFactory
    {
        public static readonly NominalModuleFactory Factory = new NominalModuleFactory();

        public NominalModule Fetch()
        {
            return new NominalModule();
        }
    }
}
