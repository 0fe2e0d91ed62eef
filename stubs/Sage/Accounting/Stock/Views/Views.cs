// Stand-in for the accounting host's stock views (Sage.Accounting.Stock.Views): the stock held per warehouse and
// the units of the stock items of the active company.
using System.Collections.Generic;
using System.Linq;
using Sage.ObjectStore;

namespace Sage.Accounting.Stock.Views
{
    public class WarehouseStockItemView : PersistentObject
    {
        internal WarehouseStockItemView(WarehouseItem item)
        {
            WarehouseItem = item;
        }

        public WarehouseItem WarehouseItem { get; private set; }

        public long Item
        {
            get { return WarehouseItem.StockItem.Item; }
        }

        public Warehouse Warehouse
        {
            get { return WarehouseItem.Warehouse; }
        }

        public decimal FreeStockAvailable
        {
            get { return WarehouseItem.FreeStockAvailable; }
        }
    }

    public class WarehouseStockItemViews : PersistentObjectCollection<WarehouseStockItemView>
    {
        protected override IEnumerable<PersistentObject> Source()
        {
            return new StockItems().Cast<StockItem>().SelectMany(s => s.WarehouseItems).Select(w => new WarehouseStockItemView(w));
        }
    }

    public class StockItemUnitView : PersistentObject
    {
        internal StockItemUnitView(StockItem item)
        {
            ItemID = item.Item;
            Name = item.StockUnitOfMeasure.Unit == null ? null : item.StockUnitOfMeasure.Unit.Name;
            StockItemUnit = item.StockUnitOfMeasure.StockItemUnit;
        }

        public long ItemID { get; private set; }
        public UnitTypeEnum UnitOfMeasureTypeID
        {
            get { return UnitTypeEnum.utStockUnit; }
        }
        public string Name { get; private set; }
        public StockItemUnit StockItemUnit { get; private set; }
    }

    public class StockItemUnitViews : PersistentObjectCollection<StockItemUnitView>
    {
        protected override IEnumerable<PersistentObject> Source()
        {
            return new StockItems().Cast<StockItem>().Select(s => new StockItemUnitView(s));
        }
    }
}
