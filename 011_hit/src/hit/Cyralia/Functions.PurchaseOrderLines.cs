/*
 * Adds individual lines to an existing Sage 200 purchase order: stock item lines, free text lines,
 * additional charge lines and comment lines. Alongside these are helpers for stock item units and
 * sales order payment. Each line adder binds a new line object to the order and fills its
 * description, quantity and price. The tax code is found by rate, or replaced by the supplier's
 * default when the override flag is set. The line is posted inside its own
 * PersistentObjectTransaction and then appended to the order's Lines collection. Exceptions raised
 * while building or posting a line go to ErrorHandler with a message naming the item. The stock
 * line adder throws directly when no stock item or warehouse view can be found.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using Sage.ObjectStore;
using Sage.Accounting;
using Sage.Accounting.SystemManager;
using Sage.Accounting.Stock.Views;
using Sage.Accounting.POP;
using Sage.Accounting.SOP;
using Sage.Accounting.TaxModule;
using Sage.Accounting.Stock;

namespace hit.Cyralia
{
    public partial class Functions : Connection
    {
        #region "Private Functions"
        /// <summary>
        /// Builds a standard stock item line. It first resolves the stock item and a warehouse
        /// view, then fills the line and posts it. If either the stock item or a warehouse view is
        /// missing, it throws ApplicationException before any line is created.
        /// </summary>
        private void POPItemLineStandardAdd(POPOrderReturn objPOPOrder, POPLedger objPOPLedger, ref hit.Document.Document doc, ref bool blnOverrideDeliveryAddress, ref bool blnOverrideDescription, ref bool blnOverrideCost, ref String strCode, ref String strDescription, ref Single sngQuantity, ref Single sngCost, ref Single sngTaxRate, [Optional, DefaultParameterValue(0f)] ref Single sngDiscount, [Optional, DefaultParameterValue("")] ref String strPreferredWarehouse, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax, [Optional, DefaultParameterValue("")] ref String strPurchaseNotes01, [Optional, DefaultParameterValue("")] ref String strPurchaseNotes02, [Optional, DefaultParameterValue("")] ref String strPurchaseNotes03, [Optional, DefaultParameterValue("")] ref String strPurchaseNotes04, [Optional, DefaultParameterValue("")] ref String strPurchaseNotes05, [Optional, DefaultParameterValue("")] ref String strPurchaseNotes06)
        {
            bool blnOK = true;
            Sage.Accounting.Stock.StockItems oStockItems = new Sage.Accounting.Stock.StockItems();
            // The stock item is looked up by code through the collection indexer. A null result
            // ends the lookup chain and leads to the exception at the bottom of the method.
            Sage.Accounting.Stock.StockItem oStockItem = oStockItems[strCode];
            WarehouseStockItemView warehouseStockItemView = null;
            blnOK = (oStockItem != null);
            if (blnOK)
            {
                Single sngWarehouseQuantity;
                bool blnWarehouseFlag;
                // The preferred warehouse is tried only when a name is given. The quantity and
                // flag are reset before each lookup because WarehouseStockItemViewGet takes them
                // by ref.
                if (!String.IsNullOrEmpty(strPreferredWarehouse))
                {
                    sngWarehouseQuantity = 0f;
                    blnWarehouseFlag = true;
                    warehouseStockItemView = this.WarehouseStockItemViewGet(ref oStockItem, ref sngWarehouseQuantity, ref strPreferredWarehouse, ref blnWarehouseFlag);
                }

                // This fallback passes an empty warehouse name to the same lookup. It runs when no
                // preferred name was given or when the preferred lookup returned null.
                if (warehouseStockItemView == null)
                {
                    sngWarehouseQuantity = 0f;
                    String strAnyWarehouse = "";
                    blnWarehouseFlag = true;
                    warehouseStockItemView = this.WarehouseStockItemViewGet(ref oStockItem, ref sngWarehouseQuantity, ref strAnyWarehouse, ref blnWarehouseFlag);
                }

                blnOK = (warehouseStockItemView != null ? true : false);
            }
            if (blnOK)
            {
                POPStandardItemLine objStockItemLine = new POPStandardItemLine();
                // The line is attached to the order first, before the item, description and prices
                // are set on it.
                objStockItemLine.POPOrderReturn = objPOPOrder;

                try
                {
                    objStockItemLine.Item = oStockItem;

                    // Only with the override flag does the line take strDescription; otherwise
                    // ItemDescription is not set here.
                    if (blnOverrideDescription)
                    {
                        objStockItemLine.UseDescription = true;
                        objStockItemLine.ItemDescription = strDescription;
                    }

                    if (warehouseStockItemView != null)
                    {
                        objStockItemLine.WarehouseItem = warehouseStockItemView.WarehouseItem;
                    }

                    // The delivery address type is always set to direct delivery. Address fields
                    // are copied from the document's ship address only when
                    // blnOverrideDeliveryAddress is true.
                    POPOrdReturnLineDelAddress objRetLineDelAddr = objStockItemLine.DirectDeliveryAddress;
                    objRetLineDelAddr.DeliveryAddressType = POPDeliveryAddressTypeEnum.daDirectDelivery;
                    if (blnOverrideDeliveryAddress)
                    {
                        objRetLineDelAddr.Source = 0;
                        objRetLineDelAddr.PostalName = doc.ContactShipAddress.CompanyName;
                        objRetLineDelAddr.AddressLine1 = doc.ContactShipAddress.Address1;
                        objRetLineDelAddr.AddressLine2 = doc.ContactShipAddress.Address2;
                        objRetLineDelAddr.AddressLine3 = doc.ContactShipAddress.Address3;

                        SystemSetting oSysSetting = SystemSettingFactory.Factory.Fetch();
                        // Address4 goes to City when segmented addresses are enabled, and to
                        // AddressLine4 otherwise.
                        if (SystemSettingFactory.Factory.Fetch().UseSegmentedAddress)
                        {
                            objRetLineDelAddr.City = doc.ContactShipAddress.Address4;
                        }
                        else
                        {
                            objRetLineDelAddr.AddressLine4 = doc.ContactShipAddress.Address4;
                        }
                        objRetLineDelAddr.PostCode = doc.ContactShipAddress.Postcode;

                    }

                    // The float quantity is converted to decimal; for example, 2.5f becomes 2.5m.
                    objStockItemLine.LineQuantity = (decimal)sngQuantity;

                    // Cost and discount are set together and only under the override flag;
                    // otherwise this method sets no price on the line.
                    if (blnOverrideCost)
                    {
                        objStockItemLine.UnitBuyingPrice = (decimal)sngCost;
                        objStockItemLine.UnitDiscountPercent = (decimal)sngDiscount;
                    }

                    // The tax code is looked up by rate, with the rate passed as text. The rate is
                    // read back from strTaxRate because the lookup takes it by ref.
                    string strTaxRate = Conversions.ToString(sngTaxRate);
                    string strTaxField = "TaxRate";
                    string strTaxOperator = "=";
                    TaxCode oTaxCode = this.TaxCodeGet(ref strTaxRate, ref strTaxField, ref strTaxOperator);
                    sngTaxRate = Conversions.ToSingle(strTaxRate);
                    // The override discards the rate-based code in favour of the supplier's
                    // default, but the lookup still runs first so sngTaxRate is refreshed. If the
                    // final code is null, TaxCode is left unset.
                    if (blnOverideTax)
                    {
                        oTaxCode = objPOPOrder.Supplier.DefaultTaxCode;
                    }

                    if (oTaxCode != null)
                    {
                        objStockItemLine.TaxCode = oTaxCode;
                    }

                    // Each non-empty note fills the matching analysis code, keeping only its first
                    // 60 characters; a 75-character note keeps characters 1 to 60.
                    if (!String.IsNullOrEmpty(strPurchaseNotes01))
                    {
                        objStockItemLine.AnalysisCode1 = Strings.Left(strPurchaseNotes01, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes02))
                    {
                        objStockItemLine.AnalysisCode2 = Strings.Left(strPurchaseNotes02, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes03))
                    {
                        objStockItemLine.AnalysisCode3 = Strings.Left(strPurchaseNotes03, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes04))
                    {
                        objStockItemLine.AnalysisCode4 = Strings.Left(strPurchaseNotes04, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes05))
                    {
                        objStockItemLine.AnalysisCode5 = Strings.Left(strPurchaseNotes05, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes06))
                    {
                        objStockItemLine.AnalysisCode6 = Strings.Left(strPurchaseNotes06, 60);
                    }

                    // Check to see if the analysis codes have been set up incorrectly in Sage 200.  Notes entered into 
                    // them should match in case.  You can end up with an analysis code 1 that is really analysis code 2.
                    if (!String.IsNullOrEmpty(strPurchaseNotes01) && String.Compare(strPurchaseNotes01, objStockItemLine.AnalysisCode1, false) != 0)
                    {
                        objStockItemLine.AnalysisCode1 = Strings.Left(strPurchaseNotes01, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes02) && String.Compare(strPurchaseNotes02, objStockItemLine.AnalysisCode2, false) != 0)
                    {
                        objStockItemLine.AnalysisCode2 = Strings.Left(strPurchaseNotes02, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes03) && String.Compare(strPurchaseNotes03, objStockItemLine.AnalysisCode3, false) != 0)
                    {
                        objStockItemLine.AnalysisCode3 = Strings.Left(strPurchaseNotes03, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes04) && String.Compare(strPurchaseNotes04, objStockItemLine.AnalysisCode4, false) != 0)
                    {
                        objStockItemLine.AnalysisCode4 = Strings.Left(strPurchaseNotes04, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes05) && String.Compare(strPurchaseNotes05, objStockItemLine.AnalysisCode5, false) != 0)
                    {
                        objStockItemLine.AnalysisCode5 = Strings.Left(strPurchaseNotes05, 60);
                    }
                    if (!String.IsNullOrEmpty(strPurchaseNotes06) && String.Compare(strPurchaseNotes06, objStockItemLine.AnalysisCode6, false) != 0)
                    {
                        objStockItemLine.AnalysisCode6 = Strings.Left(strPurchaseNotes06, 60);
                    }

                    // Save
                    PersistentObjectTransaction oTransaction = new PersistentObjectTransaction();
                    try
                    {
                        // Post receives the ledger's RecordCancelledOrdLines setting. Commit runs
                        // only if Post returns normally; if Post throws, the transaction is
                        // disposed uncommitted and the line is not appended to Lines.
                        objStockItemLine.Post(objPOPLedger.Setting.RecordCancelledOrdLines);
                        oTransaction.Commit();
                    }
                    finally
                    {
                        if (oTransaction != null) oTransaction.Dispose();
                    }

                    ((PersistentObjectCollection)objPOPOrder.Lines).Add(objStockItemLine);
                }

                catch (Exception ex)
                {
                    // Covers failures in building, posting or appending the line, and reports them
                    // with the stock code. The warehouse exception below is outside this try and
                    // does not pass through here.
                    this.ErrorHandler("Fatal Error adding a Standard Item Line to Purchase Order in Sage 200 for Stock Item Code '" + strCode + "'.", ref ex);
                }

            }
            else
            {
                // Reached when either the stock item or every warehouse view lookup came back
                // null.
                throw new ApplicationException("A Warehouse View with Free Stock Available could not be found for Stock Item '" + strCode + "'.");
            }
        }


        /// <summary>
        /// Builds a free text line with no stock item or warehouse lookup. Unlike the other adders,
        /// the unit cost arrives as text.
        /// </summary>
        private void POPItemLineFreeTextAdd(POPOrderReturn objPOPOrder, POPLedger objPOPLedger, ref String strDescription, ref Single sngQuantity, ref String sUnitCost, ref Single sngTaxRate, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax)
        {
            try
            {
                POPFreeTextLine objFreeText = new POPFreeTextLine();
                objFreeText.POPOrderReturn = objPOPOrder;

                objFreeText.ItemDescription = strDescription;

                objFreeText.LineQuantity = (decimal)sngQuantity;

                // Convert.ToDecimal parses with the current culture. Text that is not a number
                // throws FormatException, which the catch below passes to ErrorHandler, so no line
                // is added.
                objFreeText.UnitBuyingPrice = Convert.ToDecimal(sUnitCost);

                string strTaxRate = Conversions.ToString(sngTaxRate);
                string strTaxField = "TaxRate";
                string strTaxOperator = "=";
                TaxCode oTaxCode = this.TaxCodeGet(ref strTaxRate, ref strTaxField, ref strTaxOperator);
                sngTaxRate = Conversions.ToSingle(strTaxRate);
                // Same rule as the stock line: the supplier's default tax code replaces the rate
                // lookup when the override is set.
                if (blnOverideTax)
                {
                    oTaxCode = objPOPOrder.Supplier.DefaultTaxCode;
                }

                if (oTaxCode != null)
                {
                    objFreeText.TaxCode = oTaxCode;
                }

                // Save
                PersistentObjectTransaction oTransaction2 = new PersistentObjectTransaction();
                try
                {
                    // As with stock lines, Post takes the ledger's cancelled-line setting, and the
                    // line joins Lines only after a successful commit.
                    objFreeText.Post(objPOPLedger.Setting.RecordCancelledOrdLines);
                    oTransaction2.Commit();
                }
                finally
                {
                    if (oTransaction2 != null) oTransaction2.Dispose();
                }

                ((PersistentObjectCollection)objPOPOrder.Lines).Add(objFreeText);

            }

            catch (Exception ex)
            {
                this.ErrorHandler("Fatal Error adding a Free Text Item Line to Purchase Order in Sage 200 for '" + strDescription + "'.", ref ex);
            }
        }


        /// <summary>
        /// Builds an additional charge line from a stored charge found by code. When no charge
        /// matches, the method returns without adding a line and without calling ErrorHandler.
        /// </summary>
        private void POPItemLineChargeAdd(POPOrderReturn objPOPOrder, ref String strCode, ref String strDescription, ref Single sngCost, ref Single sngTaxRate, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax)
        {
            try
            {
                POPAdditionalChargeLine objCharge = new POPAdditionalChargeLine();
                objCharge.POPOrderReturn = objPOPOrder;
                POPAdditionalCharges _charges = new POPAdditionalCharges();
                // Filters the stored charges on an exact Code match; only the first result is
                // used.
                _charges.Query.Filters.Add(new Filter("Code", strCode));
                POPAdditionalCharge oCharge = _charges.First;
                if (oCharge != null)
                {
                    objCharge.StoredCharge = oCharge;

                    objCharge.ItemDescription = strDescription;

                    // The charge carries a single value with no quantity, taken from sngCost.
                    objCharge.ChargeValue = (decimal)sngCost;

                    string strTaxRate = Conversions.ToString(sngTaxRate);
                    string strTaxField = "TaxRate";
                    string strTaxOperator = "=";
                    TaxCode oTaxCode = this.TaxCodeGet(ref strTaxRate, ref strTaxField, ref strTaxOperator);
                    sngTaxRate = Conversions.ToSingle(strTaxRate);
                    if (blnOverideTax)
                    {
                        oTaxCode = objPOPOrder.Supplier.DefaultTaxCode;
                    }

                    if (oTaxCode != null)
                    {
                        objCharge.TaxCode = oTaxCode;
                    }

                    // Save
                    PersistentObjectTransaction oTransaction2 = new PersistentObjectTransaction();
                    try
                    {
                        // Unlike stock and free text lines, this Post call takes no cancelled-line
                        // setting, which is why the method needs no ledger parameter.
                        objCharge.Post();
                        oTransaction2.Commit();
                    }
                    finally
                    {
                        if (oTransaction2 != null) oTransaction2.Dispose();
                    }

                    ((PersistentObjectCollection)objPOPOrder.Lines).Add(objCharge);
                }
            }

            catch (Exception ex)
            {
                this.ErrorHandler("Fatal Error adding a Charge Item Line to Purchase Order in Sage 200 for Charge Code '" + strCode + "'.", ref ex);
            }
        }


        /// <summary>
        /// Adds a text-only comment line with no quantity, price or tax.
        /// </summary>
        private void POPItemLineCommentAdd(POPOrderReturn objPOPOrder, POPLedger objPOPLedger, ref String strComment)
        {
            try
            {
                POPCommentLine objCommentLine = new POPCommentLine();
                objCommentLine.POPOrderReturn = objPOPOrder;

                objCommentLine.ItemDescription = strComment;
                // Flags the comment to appear on supplier documents.
                objCommentLine.ShowOnSupplierDocs = true;

                // Save
                PersistentObjectTransaction transaction2 = new PersistentObjectTransaction();
                try
                {
                    objCommentLine.Post();
                    transaction2.Commit();
                }
                finally
                {
                    if (transaction2 != null)
                        transaction2.Dispose();
                }

                ((PersistentObjectCollection)objPOPOrder.Lines).Add(objCommentLine);

            }

            catch (Exception ex)
            {
                this.ErrorHandler("Fatal Error adding a Comment Item Line to Purchase Order in Sage 200 for Comment '" + strComment + "'.", ref ex);
            }
        }


        /// <summary>
        /// Finds the stock unit of measure with the given name for one item, filtering on item ID,
        /// stock unit type and name. Returns null when no unit matches.
        /// </summary>
        private Sage.Accounting.Stock.StockItemUnit _StockItemUnitGet(Sage.Accounting.Stock.StockItem stockItem, string stockItemUnitName)
        {
            Sage.Accounting.Stock.StockItemUnit objret = null;
            Sage.Accounting.Stock.Views.StockItemUnitViews objUnits = new Sage.Accounting.Stock.Views.StockItemUnitViews();
            objUnits.Query.Filters.Add(new Sage.ObjectStore.Filter("ItemID", stockItem.Item));
            objUnits.Query.Filters.Add(new Sage.ObjectStore.Filter("UnitOfMeasureTypeID", Sage.Accounting.Stock.UnitTypeEnum.utStockUnit));
            objUnits.Query.Filters.Add(new Sage.ObjectStore.Filter("Name", stockItemUnitName));
            // Find runs the filtered query, so it must come before First is read.
            objUnits.Find();
            if (objUnits.First != null)
            {
                objret = objUnits.First.StockItemUnit;
            }
            return objret;
        }


        private void _SetProjectAccounting(POPOrderReturnLine popLine)
        {
        }


        private void _SetAnalysisCodes(SOPOrder objSOPOrder)
        {
        }


        /// <summary>
        /// Static, so it changes only the order passed in. It marks the order as taking payment
        /// with the order and invoicing that payment immediately.
        /// </summary>
        private static void _SetPaymentWithOrder(SOPOrder objSOPOrder)
        {
            objSOPOrder.PaymentWithOrder = true;
            objSOPOrder.InvoicePaymentImmediately = true;
            objSOPOrder.PaymentType = Sage.Accounting.SOP.SOPOrderPaymentTypeEnum.optPercentage;
            // With the percentage payment type, the value 50 means half of the order value.
            objSOPOrder.PaymentValue = 50;
            SOPPaymentMethods objPayMethods = new SOPPaymentMethods(false);
            // Takes the first entry of the payment methods collection, built with the constructor
            // argument false, as the order's payment method.
            objSOPOrder.PaymentMethod = objPayMethods.First;
        }


        #endregion
    }
}
