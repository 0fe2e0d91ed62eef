// Stand-in for the accounting host's sales order processing (Sage.Accounting.SOP): sales orders and pro-formas with
// their delivery address and lines (stock items, free text, comments, additional charges), the ledger settings and
// the signed-in user's permissions, of the active company.
using System;
using Sage.Accounting.Common;
using Sage.Accounting.Exceptions;
using Sage.Accounting.PriceBook;
using Sage.Accounting.SalesLedger;
using Sage.Accounting.Stock;
using Sage.Accounting.SystemManager;
using Sage.Accounting.TaxModule;
using Sage.ObjectStore;

namespace Sage.Accounting.SOP
{
    public enum SOPOrderEntryTypeEnum
    {
        Normal
    }

    public enum SOPOrderPaymentTypeEnum
    {
        optPercentage
    }

    public enum SOPAllocationTypeEnum
    {
        SOPAT_MANUAL
    }

    public class SOPUserPermission
    {
        public bool OverridePricesDiscounts { get; set; }
        public bool OverrideCostPrice { get; set; }
    }

    public class SOPSetting
    {
        public bool AutoGenOrderReturnNos { get; set; }
        public bool RecordCancelledOrdLines { get; set; }
    }

    public class SOPLedger
    {
        public SOPSetting Setting { get; private set; }

        public static SOPLedger CreateNew()
        {
            return new SOPLedger { Setting = Company.Active.SOPSetting };
        }
    }

    /// <summary>A sales document: customer, delivery address, terms and lines.</summary>
    public abstract class SOPOrderReturn : OrderDocument
    {
        private Customer m_customer;

        protected SOPOrderReturn()
        {
            Lines = new SOPOrderReturnLines(this);
            SOPDocDelAddress = new SOPDocDelAddress();
        }

        /// <summary>Setting the customer takes its tax code for the delivery address.</summary>
        public Customer Customer
        {
            get { return m_customer; }
            set
            {
                m_customer = value;
                if (value != null && SOPDocDelAddress.TaxCode == null)
                    SOPDocDelAddress.TaxCode = value.DefaultTaxCode;
            }
        }

        public SOPOrderReturnLines Lines { get; private set; }
        public SOPDocDelAddress SOPDocDelAddress { get; private set; }
        public SOPOrderEntryTypeEnum EntryType { get; set; }
        public string CustomerDocumentNo { get; set; }
        public DateTime PromisedDeliveryDate { get; set; }
        public bool UseInvoiceAddress { get; set; }
        public decimal SettlementDiscPercent { get; set; }
        public short SettlementDiscountDays { get; set; }
        public DiscountOrSurchargeTypeEnum DiscountOrSurchargeType { get; set; }
        public decimal DocumentDiscountPercentValue { get; set; }
        public string Priority { get; set; }
        public Warehouse Warehouse { get; set; }

        public SOPUserPermission SOPUserPermission
        {
            get { return Company.Active.SOPUserPermission; }
        }

        public override void Update()
        {
            if (Customer == null)
                throw new InvalidOperationException("A customer account must be entered.");
            base.Update();
        }
    }

    public class SOPOrder : SOPOrderReturn
    {
        public bool PaymentWithOrder { get; set; }
        public bool InvoicePaymentImmediately { get; set; }
        public SOPOrderPaymentTypeEnum PaymentType { get; set; }
        public decimal PaymentValue { get; set; }
        public SOPPaymentMethod PaymentMethod { get; set; }
    }

    public class SOPProforma : SOPOrderReturn
    {
    }

    public class SOPOrders : PersistentObjectCollection<SOPOrder>
    {
    }

    public class SOPDocDelAddress
    {
        public string PostalName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        public CountryCode CountryCode { get; set; }
        public string Contact { get; set; }
        public string TelephoneNo { get; set; }
        public string FaxNo { get; set; }
        public string EmailAddress { get; set; }
        public string TaxNo { get; set; }
        public TaxCode TaxCode { get; set; }
    }

    public class SOPOrderReturnLines : PersistentObjectCollection<SOPOrderReturnLine>
    {
        private readonly SOPOrderReturn m_order;

        internal SOPOrderReturnLines(SOPOrderReturn order) : base(true)
        {
            m_order = order;
        }

        public override void Add(object item)
        {
            var line = (SOPOrderReturnLine)item;
            if (line.SOPOrderReturn == null)
                line.SOPOrderReturn = m_order;
            base.Add(line);
        }
    }

    /// <summary>A line of a sales document; Post checks it and adds it to its document.</summary>
    public abstract class SOPOrderReturnLine : PersistentObject
    {
        public SOPOrderReturn SOPOrderReturn { get; set; }
        public string ItemDescription { get; set; }

        public void Post(params bool[] options)
        {
            if (SOPOrderReturn == null)
                throw new InvalidOperationException("The line does not belong to a sales document.");
            Validate();
            SOPOrderReturn.Lines.Add(this);
        }

        protected virtual void Validate()
        {
        }
    }

    public class SOPStandardItemLine : SOPOrderReturnLine
    {
        private StockItem m_item;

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
        public decimal LineQuantity { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public decimal UnitDiscountPercent { get; set; }
        public decimal CostPrice { get; set; }
        public TaxCode TaxCode { get; set; }
        public string AnalysisCode1 { get; set; }
        public string AnalysisCode2 { get; set; }
        public string AnalysisCode3 { get; set; }
        public string AnalysisCode4 { get; set; }
        public string AnalysisCode5 { get; set; }
        public string AnalysisCode6 { get; set; }
        public DateTime RequestedDeliveryDate { get; set; }
        public DateTime PromisedDeliveryDate { get; set; }
        public string PickingListComment { get; set; }
        public string DespatchNoteComment { get; set; }
        public decimal AllocatedQuantity { get; set; }
        public bool AllocateStockOnOrderEntry { get; set; }
        public decimal ToAllocateQuantity { get; set; }
        public SOPAllocationTypeEnum ToAllocateQuantityMode { get; set; }

        /// <summary>A stock item is needed; more than the warehouse has free is a warning the caller may allow.</summary>
        protected override void Validate()
        {
            if (Item == null)
                throw new InvalidOperationException("A stock item must be entered.");
            if (WarehouseItem != null && Item.ProductGroup != null && Item.ProductGroup.StockItemType == StockItemTypeEnum.Stock && LineQuantity > WarehouseItem.FreeStockAvailable)
                Application.AllowableWarnings.Raise(this, new InsufficientFreeStockException("There is insufficient free stock of '" + Item.Code + "' in warehouse '" + WarehouseItem.Warehouse.Name + "'."));
        }
    }

    public class SOPFreeTextLine : SOPOrderReturnLine
    {
        public decimal LineQuantity { get; set; }
        public decimal UnitSellingPrice { get; set; }
        public TaxCode TaxCode { get; set; }
    }

    public class SOPCommentLine : SOPOrderReturnLine
    {
        public bool ShowOnCustomerDocs { get; set; }
    }

    public class SOPAdditionalChargeLine : SOPOrderReturnLine
    {
        public SOPAdditionalCharge StoredCharge { get; set; }
        public decimal ChargeValue { get; set; }
        public decimal CostPrice { get; set; }
        public TaxCode TaxCode { get; set; }

        protected override void Validate()
        {
            if (StoredCharge == null)
                throw new InvalidOperationException("An additional charge must be entered.");
        }
    }

    public class SOPAdditionalCharge : PersistentObject
    {
        public string Code { get; set; }
        public string Name { get; set; }

        protected internal override string KeyField
        {
            get { return "Code"; }
        }
    }

    public class SOPAdditionalCharges : PersistentObjectCollection<SOPAdditionalCharge>
    {
    }

    public class SOPPaymentMethod : PersistentObject
    {
        public string Name { get; set; }
    }

    public class SOPPaymentMethods : PersistentObjectCollection<SOPPaymentMethod>
    {
        /// <summary>The host's argument is not used by the stand-in.</summary>
        public SOPPaymentMethods(bool option) : base()
        {
        }
    }
}
