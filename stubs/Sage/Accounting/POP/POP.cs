// Stand-in for the accounting host's purchase order processing (Sage.Accounting.POP): purchase orders with their
// lines (stock items with a delivery address, free text, comments, additional charges) and the ledger settings, of
// the active company.
using System;
using Sage.Accounting.Common;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.Stock;
using Sage.Accounting.TaxModule;
using Sage.ObjectStore;

namespace Sage.Accounting.POP
{
    public enum POPDeliveryAddressTypeEnum
    {
        daDirectDelivery
    }

    public class POPSetting
    {
        public bool AutoGenOrderReturnNos { get; set; }
        public bool RecordCancelledOrdLines { get; set; }
    }

    public class POPLedger
    {
        public POPSetting Setting { get; private set; }

        public static POPLedger CreateNew()
        {
            return new POPLedger { Setting = Company.Active.POPSetting };
        }
    }

    /// <summary>A purchase document: supplier and lines.</summary>
    public abstract class POPOrderReturn : OrderDocument
    {
        protected POPOrderReturn()
        {
            Lines = new POPOrderReturnLines(this);
        }

        public Supplier Supplier { get; set; }
        public POPOrderReturnLines Lines { get; private set; }

        public override void Update()
        {
            if (Supplier == null)
                throw new InvalidOperationException("A supplier account must be entered.");
            base.Update();
        }
    }

    public class POPOrder : POPOrderReturn
    {
    }

    public class POPOrders : PersistentObjectCollection<POPOrder>
    {
    }

    public class POPOrderReturnLines : PersistentObjectCollection<POPOrderReturnLine>
    {
        private readonly POPOrderReturn m_order;

        internal POPOrderReturnLines(POPOrderReturn order) : base(true)
        {
            m_order = order;
        }

        public override void Add(object item)
        {
            var line = (POPOrderReturnLine)item;
            if (line.POPOrderReturn == null)
                line.POPOrderReturn = m_order;
            base.Add(line);
        }
    }

    /// <summary>A line of a purchase document; Post checks it and adds it to its document.</summary>
    public abstract class POPOrderReturnLine : PersistentObject
    {
        public POPOrderReturn POPOrderReturn { get; set; }
        public string ItemDescription { get; set; }

        public void Post(params bool[] options)
        {
            if (POPOrderReturn == null)
                throw new InvalidOperationException("The line does not belong to a purchase document.");
            Validate();
            POPOrderReturn.Lines.Add(this);
        }

        protected virtual void Validate()
        {
        }
    }

    public class POPStandardItemLine : POPOrderReturnLine
    {
        private StockItem m_item;

        public POPStandardItemLine()
        {
            DirectDeliveryAddress = new POPOrdReturnLineDelAddress();
        }

        /// <summary>Setting the item takes its name as the line description.</summary>
        public StockItem Item
        {
            get { return m_item; }
            set
            {
                m_item = value;
                if (value != null)
                    ItemDescription = value.Name;
            }
        }

        public bool UseDescription { get; set; }
        public WarehouseItem WarehouseItem { get; set; }
        public POPOrdReturnLineDelAddress DirectDeliveryAddress { get; private set; }
        public decimal LineQuantity { get; set; }
        public decimal UnitBuyingPrice { get; set; }
        public decimal UnitDiscountPercent { get; set; }
        public TaxCode TaxCode { get; set; }
        public string AnalysisCode1 { get; set; }
        public string AnalysisCode2 { get; set; }
        public string AnalysisCode3 { get; set; }
        public string AnalysisCode4 { get; set; }
        public string AnalysisCode5 { get; set; }
        public string AnalysisCode6 { get; set; }

        protected override void Validate()
        {
            if (Item == null)
                throw new InvalidOperationException("A stock item must be entered.");
        }
    }

    public class POPFreeTextLine : POPOrderReturnLine
    {
        public decimal LineQuantity { get; set; }
        public decimal UnitBuyingPrice { get; set; }
        public TaxCode TaxCode { get; set; }
    }

    public class POPCommentLine : POPOrderReturnLine
    {
        public bool ShowOnSupplierDocs { get; set; }
    }

    public class POPAdditionalChargeLine : POPOrderReturnLine
    {
        public POPAdditionalCharge StoredCharge { get; set; }
        public decimal ChargeValue { get; set; }
        public TaxCode TaxCode { get; set; }

        protected override void Validate()
        {
            if (StoredCharge == null)
                throw new InvalidOperationException("An additional charge must be entered.");
        }
    }

    public class POPAdditionalCharge : PersistentObject
    {
        public string Code { get; set; }
        public string Name { get; set; }

        protected internal override string KeyField
        {
            get { return "Code"; }
        }
    }

    public class POPAdditionalCharges : PersistentObjectCollection<POPAdditionalCharge>
    {
    }

    public class POPOrdReturnLineDelAddress
    {
        public POPDeliveryAddressTypeEnum DeliveryAddressType { get; set; }
        public int Source { get; set; }
        public string PostalName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
    }
}
