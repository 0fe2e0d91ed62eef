// Stand-in for the accounting host's stock control (Sage.Accounting.Stock): stock items with their warehouses,
// suppliers, units and nominal codes, product groups, warehouses and units of the active company.
using System;
using System.Collections.Generic;
using Sage.Accounting.Exceptions;
using Sage.Accounting.NominalLedger;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.TaxModule;
using Sage.ObjectStore;

namespace Sage.Accounting.Stock
{
    public enum BOMItemTypeEnum
    {
        Buildable,
        Component,
        Phantom,
        StockedBuildableItem
    }

    public enum LabelPrintingOptionTypeEnum
    {
        NoLabelRequired,
        LabelRequiredPerItem,
        LabelRequiredPerBatch
    }

    public enum PricingSourceEnum
    {
        PricingSourceHQPricingList
    }

    public enum StockItemStatusEnum
    {
        Active,
        NoLocation
    }

    /// <summary>
    /// Only the stock type exists in this stub, whereas Sage 200 also has non-stock and
    /// service/labour item types.
    /// </summary>
    public enum StockItemTypeEnum
    {
        Stock
    }

    public enum TimeUnitEnum
    {
        Day,
        Week,
        Month,
        Year
    }

    public enum UnitTypeEnum
    {
        utStockUnit
    }

    public class StockItem : PersistentObject
    {
        private readonly List<WarehouseItem> m_warehouseItems = new List<WarehouseItem>();

        public StockItem()
        {
            Suppliers = new StockItemSuppliers();
            StockUnitOfMeasure = new StockItemUnitOfMeasure();
            StockItemNominalCodes = new StockItemNominalCodes();
        }

        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public ProductGroup ProductGroup { get; set; }
        public StockItemStatusEnum StockItemStatus { get; set; }
        public decimal AverageBuyingPrice { get; set; }
        public decimal StandardCost { get; set; }
        public decimal FreeStockQuantity { get; set; }
        public bool AllowSalesOrder { get; set; }
        public BOMItemTypeEnum BOMItemType { get; set; }
        public LabelPrintingOptionTypeEnum LabelPrintingOptionType { get; set; }
        public TaxCode TaxCode { get; set; }
        public StockItemUnitOfMeasure StockUnitOfMeasure { get; private set; }
        public string Manufacturer { get; set; }
        public string PartNumber { get; set; }
        public string DefaultPickingListComment { get; set; }
        public string DefaultDespatchNoteComment { get; set; }
        public StockItemSuppliers Suppliers { get; private set; }
        public StockItemNominalCodes StockItemNominalCodes { get; private set; }

        /// <summary>The item's key, by which views refer to it.</summary>
        public long Item
        {
            get { return PrimaryKey; }
        }

        public IList<WarehouseItem> WarehouseItems
        {
            get { return m_warehouseItems.AsReadOnly(); }
        }

        protected internal override string KeyField
        {
            get { return "Code"; }
        }

        /// <summary>Holds the item in a warehouse.</summary>
        public WarehouseItem AddWarehouse(Warehouse warehouse)
        {
            if (warehouse == null)
                throw new ArgumentNullException("warehouse", "The warehouse does not exist.");
            var item = new WarehouseItem(this, warehouse);
            m_warehouseItems.Add(item);
            return item;
        }

        /// <summary>Adds a bin location in a warehouse the item is held in.</summary>
        public void AddLocation(string bin, Warehouse warehouse)
        {
            WarehouseItem item = m_warehouseItems.Find(w => w.Warehouse == warehouse);
            if (item == null)
                throw new InvalidOperationException("The stock item is not held in warehouse '" + warehouse.Name + "'.");
            item.Bins.Add(bin);
        }

        public override void Update()
        {
            if (string.IsNullOrEmpty(Code) || string.IsNullOrEmpty(Name))
                throw new InvalidOperationException("The stock item code and name must be entered.");
            if (ProductGroup == null)
                throw new InvalidOperationException("The stock item '" + Code + "' must belong to a product group.");
            if (m_warehouseItems.Count == 0)
                Application.AllowableWarnings.Raise(this, new StockItemHasNoLocationException("The stock item '" + Code + "' has no warehouse location."));
            base.Update();
        }
    }

    public class StockItems : PersistentObjectCollection<StockItem>
    {
    }

    /// <summary>A stock item held in one warehouse.</summary>
    public class WarehouseItem
    {
        internal WarehouseItem(StockItem item, Warehouse warehouse)
        {
            StockItem = item;
            Warehouse = warehouse;
            Bins = new List<string>();
        }

        public StockItem StockItem { get; private set; }
        public Warehouse Warehouse { get; private set; }
        public List<string> Bins { get; private set; }
        public decimal ReorderLevel { get; set; }
        public decimal MinimumLevel { get; set; }
        public decimal MaximumLevel { get; set; }
        public decimal FreeStockAvailable { get; set; }
    }

    public class StockItemSupplier : PersistentObject
    {
        public StockItem Item { get; set; }
        public Supplier Supplier { get; set; }
        public string SupplierStockCode { get; set; }
        public bool Preferred { get; set; }
        public TimeUnitEnum LeadTimeUnit { get; set; }
        public short LeadTime { get; set; }
        public decimal MinimumOrderQuantity { get; set; }
        public decimal UsualOrderQuantity { get; set; }
        public decimal ListPrice { get; set; }
        public DateTime DateListPriceChanged { get; set; }
        public DateTime ListPriceExpiryDate { get; set; }
        public PricingSourceEnum PricingSource { get; set; }
    }

    public class StockItemSuppliers : PersistentObjectCollection<StockItemSupplier>
    {
        internal StockItemSuppliers() : base(true)
        {
        }

        public override void Add(object item)
        {
            if (((StockItemSupplier)item).Supplier == null)
                throw new InvalidOperationException("The supplier account does not exist.");
            base.Add(item);
        }
    }

    public class StockItemUnitOfMeasure
    {
        public StockItemUnitOfMeasure()
        {
            StockItemUnit = new StockItemUnit();
        }

        public Unit Unit { get; set; }
        public StockItemUnit StockItemUnit { get; private set; }
    }

    public class StockItemUnit
    {
        public decimal UnitPrecision { get; set; }
    }

    /// <summary>The item's nominal codes: 0 sales, 1 revenue, 2 accrued receipts, 3 issues.</summary>
    public class StockItemNominalCodes
    {
        private readonly StockItemNominalCode[] m_codes = { new StockItemNominalCode(), new StockItemNominalCode(), new StockItemNominalCode(), new StockItemNominalCode() };

        public StockItemNominalCode this[int index]
        {
            get { return m_codes[index]; }
        }
    }

    public class StockItemNominalCode
    {
        public NominalCode NominalCode { get; set; }
    }

    public class ProductGroup : PersistentObject
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public StockItemTypeEnum StockItemType { get; set; }

        protected internal override string KeyField
        {
            get { return "Code"; }
        }
    }

    public class ProductGroups : PersistentObjectCollection<ProductGroup>
    {
    }

    public class Warehouse : PersistentObject
    {
        public Warehouse()
        {
            UseForSalesTrading = true;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public bool UseForSalesTrading { get; set; }

        protected internal override string KeyField
        {
            get { return "Name"; }
        }
    }

    public class Warehouses : PersistentObjectCollection<Warehouse>
    {
    }

    public class Unit : PersistentObject
    {
        public string Name { get; set; }

        protected internal override string KeyField
        {
            get { return "Name"; }
        }
    }

    public class Units : PersistentObjectCollection<Unit>
    {
    }
}
