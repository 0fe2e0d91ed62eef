using System;

namespace hit.Document
{
    /// <summary>One line of a document: its kind, codes and names, quantities, prices, notes and flags.</summary>
    public class LineItem
    {
        public LineItem()
        {
            QuantityGroupMultiplier = 1f;
        }

        public hitLineType LineType { get; set; }
        public bool IsSelected { get; set; }
        public bool Exclude { get; set; }
        public bool DontPrint { get; set; }
        /// <summary>Set by the accounts link when the line's code is not found there.</summary>
        public bool LineError { get; set; }
        public string CodeSales { get; set; }
        public string ShortNameSales { get; set; }
        public string VendorName { get; set; }
        public string Warehouse { get; set; }
        public float Quantity { get; set; }
        /// <summary>The quantity of the group the line belongs to; the line's quantity is multiplied by it.</summary>
        public float QuantityGroupMultiplier { get; set; }
        public float UnitCost { get; set; }
        public float UnitPrice { get; set; }
        public float NetCost { get; set; }
        public float NetPrice { get; set; }
        public bool Taxable { get; set; }
        public float TaxRate { get; set; }
        public DateTime RequestedDate { get; set; }
        public DateTime PromisedDate { get; set; }
        public string SpareText01 { get; set; }
        public string SpareText02 { get; set; }
        public string SalesNotes01 { get; set; }
        public string SalesNotes02 { get; set; }
        public string SalesNotes03 { get; set; }
        public string SalesNotes04 { get; set; }
        public string SalesNotes05 { get; set; }
        public string SalesNotes06 { get; set; }
        public string PurchaseNotes01 { get; set; }
        public string PurchaseNotes02 { get; set; }
        public string PurchaseNotes03 { get; set; }
        public string PurchaseNotes04 { get; set; }
        public string PurchaseNotes05 { get; set; }
        public string PurchaseNotes06 { get; set; }
    }

    /// <summary>A product line built from a stock item of the accounts.</summary>
    public class ProductLineItem : LineItem
    {
        /// <summary>
        /// Takes the whole row the accounts link reads for a stock item; the line keeps its code, name, cost, tax
        /// and dates. The values are passed by reference and left as given.
        /// </summary>
        public ProductLineItem(ref int index, ref int number, ref string code, ref string name, ref string description, ref string lineName, ref string lineDescription, ref string averageBuyingPriceText, ref float cost, ref float freeStockQuantity, ref float averageBuyingPrice, ref float standardCost, ref float value1, ref float value2, ref hitLineAttribute attribute, ref bool taxable, ref float taxRate, ref int intValue1, ref string text1, ref float value3, ref int intValue2, ref int intValue3, ref string text2, ref string text3, ref bool flag2, ref string text4, ref string text5, ref string text6, ref string text7, ref string text8, ref string text9, ref string text10, ref string text11, ref string text12, ref string text13, ref DateTime requestedDate, ref DateTime promisedDate)
        {
            LineType = hitLineType.Product;
            CodeSales = code;
            ShortNameSales = lineName;
            UnitCost = cost;
            Taxable = taxable;
            TaxRate = taxRate;
            RequestedDate = requestedDate;
            PromisedDate = promisedDate;
        }
    }
}
