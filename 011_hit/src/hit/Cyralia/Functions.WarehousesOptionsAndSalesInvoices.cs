/*
 * Reads Sage 200 warehouses and stock-item warehouse views, maps text labels to Sage enums, checks
 * a document's line items against Sage stock items and additional charges, and posts documents as
 * sales invoices or credit notes. Text operators pass through FilterGet before they become Sage
 * filters, and WarehouseItemCreate finds its warehouse through WarehouseGet. Each public method
 * returns a bool and sends caught exceptions to ErrorHandler. The private label mappers
 * BOMItemTypeGet, FilterGet, LeadTimeUnitGet and LabelPrintingOptionTypeGet throw
 * ApplicationException on any label they do not know, and the callers that use FilterGet catch it.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.InteropServices;

namespace hit.Cyralia
    
{
    public partial class Functions : Connection
    {
        /// <summary>
        /// Fills two parallel arrays from the warehouse collection: strKeys gets each warehouse
        /// Name and strNames gets its Description at the same index. It returns true only when at
        /// least one warehouse is present. With no warehouses, or on an error, it returns false and
        /// leaves the caller's arrays as they were. strFilterField and strFilterOperator only take
        /// effect when strFilterValue is not null.
        /// </summary>
        public bool WarehouseGetCodes(ref string[] strKeys, ref string[] strNames, [Optional, DefaultParameterValue("Name")] ref string strFilterField,
       [Optional, DefaultParameterValue("=")] ref string strFilterOperator, [Optional, DefaultParameterValue(null)] ref string strFilterValue)
        {
            bool functionReturnValue = default;
            functionReturnValue = false;

            try
            {
                Sage.Accounting.Stock.Warehouse objWarehouse = default;
                Sage.Accounting.Stock.Warehouses objWarehouses = default;
                Sage.Common.Data.FilterOperator objOperator = default;
                int lngCnt=0, lngCount=0;

                objWarehouses = new Sage.Accounting.Stock.Warehouses();

                // A null filter value means no filter is added and Find is not called here, so the
                // collection is read as constructed, with no query run by this method.
                if (!Information.IsNothing(strFilterValue))
                
{
                    // FilterGet throws ApplicationException for an unknown operator text. The
                    // catch below reports it, and the method returns false.
                    objOperator = this.FilterGet(ref strFilterOperator);
                    objWarehouses.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, objOperator, strFilterValue));

                    objWarehouses.Find();
                }

                // The arrays are only replaced once a first warehouse exists, so an empty result
                // never hands the caller zero-length arrays.
                if (objWarehouses.First != null)
                {
                    lngCount = objWarehouses.Count;

                    // lngCount - 1 + 1 is just lngCount. For example, three warehouses give arrays
                    // of length 3 with indices 0 to 2.
                    strKeys = new string[lngCount - 1 + 1];
                    strNames = new string[lngCount - 1 + 1];

                    // The checked subtraction matches the array bounds; with lngCount of 3 the
                    // loop visits indices 0, 1 and 2.
                    for (lngCnt = 0; lngCnt <= checked(lngCount - 1); lngCnt++)
                    
{
                        objWarehouse = objWarehouses[lngCnt];

                        strKeys[lngCnt] = objWarehouse.Name;
                        strNames[lngCnt] = objWarehouse.Description;
                    }

                    functionReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are routed to ErrorHandler rather than rethrown here, so the caller only
                // sees the false return value.
                string strErrInfo = "Fatal Error getting Warehouse Code information from Sage 200.";
                // call error handler
                this.ErrorHandler(strErrInfo, ref ex);
            }
            finally
            {
            }
            return functionReturnValue;
        }

        #region FUNCTIONS

        /// <summary>
        /// Returns the first warehouse whose strFilterField matches strFilterValue under the given
        /// operator, or null when none match or the lookup fails. With the defaults it looks up a
        /// warehouse by exact Name.
        /// </summary>
        private Sage.Accounting.Stock.Warehouse WarehouseGet(ref string strFilterValue, [Optional, DefaultParameterValue("Name")] ref string strFilterField,
        [Optional, DefaultParameterValue("=")] ref string strFilterOperator)
        {
            Sage.Accounting.Stock.Warehouse functionReturnValue = default;

            try
            {
                // Null is set before any lookup, so a failure anywhere in the try block, including
                // an unknown operator, still yields null.
                functionReturnValue = null;

                Sage.Common.Data.FilterOperator objOperator = default;
                Sage.Accounting.Stock.Warehouse objWarehouse = default;
                Sage.Accounting.Stock.Warehouses objWarehouses = new Sage.Accounting.Stock.Warehouses();

                objOperator = this.FilterGet(ref strFilterOperator);
                objWarehouses.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, objOperator, strFilterValue));
                objWarehouses.Find();

                objWarehouse = objWarehouses.First;
                if (objWarehouse != null)
                {
                    functionReturnValue = objWarehouse;
                }
            }
            catch (Exception ex)
            {
                // The message names both the field and the value searched, so a failed lookup can
                // be traced to the exact criteria.
                string strErrInfo = "Fatal Error getting a Warehouse from Sage 200 for Warehouse " + strFilterField + " '" + strFilterValue + "'.";
                // call error handler
                this.ErrorHandler(strErrInfo, ref ex);
            }
            finally
            {
            }
            return functionReturnValue;
        }


        /// <summary>
        /// Picks the first warehouse view of a stock item that can satisfy sngQuantity, optionally
        /// limited to one warehouse name and to sales-trading warehouses. It returns null when no
        /// view qualifies. There is no try/catch, so query errors reach the caller.
        /// </summary>
        private Sage.Accounting.Stock.Views.WarehouseStockItemView WarehouseStockItemViewGet(ref Sage.Accounting.Stock.StockItem objStockItem, ref float sngQuantity, [Optional, DefaultParameterValue("")] ref string strWarehouseName, [Optional, DefaultParameterValue(true)] ref bool blnIgnoreNonUseForSales)
        {
            Sage.Accounting.Stock.Views.WarehouseStockItemViews objViews = default;
            Sage.Accounting.Stock.Views.WarehouseStockItemView objView = default;
            Sage.Accounting.Stock.Views.WarehouseStockItemView functionReturnValue = null;

            objViews = new Sage.Accounting.Stock.Views.WarehouseStockItemViews();

            // Filters always accumulate on the same query, so every later filter narrows this item
            // filter rather than replacing it.
            objViews.Query.Filters.Add(new Sage.ObjectStore.Filter("Item", objStockItem.Item));

            // An empty or null warehouse name means no warehouse restriction, so views from every
            // warehouse holding the item are considered.
            if (!string.IsNullOrEmpty(strWarehouseName))
            {
                objViews.Query.Filters.Add(new Sage.ObjectStore.Filter("[Warehouse].[Name]", strWarehouseName));
            }

            // The filter value is blnIgnoreNonUseForSales itself, which is always true inside this
            // branch. Passing false simply drops the restriction and admits non-sales warehouses
            // too.
            if (blnIgnoreNonUseForSales)
            {
                objViews.Query.Filters.Add(new Sage.ObjectStore.Filter("[Warehouse].[UseForSalesTrading]", blnIgnoreNonUseForSales));
            }

            // Find runs on the query object here, unlike the other lookups in this file, which
            // call Find on the collection.
            objViews.Query.Find();

            foreach (Sage.Accounting.Stock.Views.WarehouseStockItemView objView_loopVariable in objViews)
            {
                objView = objView_loopVariable;
                // A view qualifies if the item is not a Stock type, if its free stock covers the
                // quantity, or if the quantity is zero. The non-short-circuit | evaluates all
                // three parts each time. Example: quantity 5 with views showing free stock 2 then
                // 7 returns the second view.
                if (objStockItem.ProductGroup.StockItemType != Sage.Accounting.Stock.StockItemTypeEnum.Stock | Convert.ToSingle(objView.FreeStockAvailable) >= sngQuantity | sngQuantity == 0.0f)
                {
                    functionReturnValue = objView;
                    break;
                }
            }

            // When the loop finds no qualifying view, the initial null is returned.
            return functionReturnValue;
        }

        /// <summary>
        /// Links the warehouse named strCode to the stock item and sets that link's reorder,
        /// minimum and maximum levels. It returns the warehouse, not the new warehouse item. No
        /// Update is called here, so saving the stock item is left to the caller.
        /// </summary>
        private Sage.Accounting.Stock.Warehouse WarehouseItemCreate(ref Sage.Accounting.Stock.StockItem objStockItem, ref string strCode, ref float sngReorderLevel, ref float sngMinimumLevel, ref float sngMaximumLevel)
        {
            Sage.Accounting.Stock.Warehouse functionReturnValue = default;

            string strFilterField = "Name";
            string strFilterOperator = "=";
            // Local copies are passed because WarehouseGet takes its field and operator by ref.
            // This lookup is an exact Name match.
            var objWarehouse = this.WarehouseGet(ref strCode, ref strFilterField, ref strFilterOperator);
            var objWarehouseItem = objStockItem.AddWarehouse(objWarehouse);
            // The float-to-decimal conversion keeps about 7 significant digits, so 12.5f becomes
            // 12.5m.
            objWarehouseItem.ReorderLevel = Convert.ToDecimal(sngReorderLevel);
            objWarehouseItem.MinimumLevel = Convert.ToDecimal(sngMinimumLevel);
            objWarehouseItem.MaximumLevel = Convert.ToDecimal(sngMaximumLevel);

            functionReturnValue = objWarehouse;


            return functionReturnValue;

        }

        /// <summary>
        /// Maps one of four exact, case-sensitive labels to a BOM item type. Any other text,
        /// including null, reaches the default case and throws.
        /// </summary>
        private Sage.Accounting.Stock.BOMItemTypeEnum BOMItemTypeGet(ref string strOption)
        {
            Sage.Accounting.Stock.BOMItemTypeEnum functionReturnValue = default;

            switch (strOption)
            {
                case "BOM Build Item":
                    {
                        functionReturnValue = Sage.Accounting.Stock.BOMItemTypeEnum.Buildable;

                        break;
                    }

                case "BOM Component":
                    {
                        functionReturnValue = Sage.Accounting.Stock.BOMItemTypeEnum.Component;

                        break;
                    }

                case "BOM Phantom Item":
                    {
                        functionReturnValue = Sage.Accounting.Stock.BOMItemTypeEnum.Phantom;

                        break;
                    }

                case "BOM Stocked Item":
                    {
                        functionReturnValue = Sage.Accounting.Stock.BOMItemTypeEnum.StockedBuildableItem;

                        break;
                    }

                // The thrown ApplicationException carries the rejected text so that a bad
                // configuration value can be identified.
                default:
                    {
                        throw new ApplicationException("Sage 200 BOMItemTypeGet was passed an invalid Option: '" + strOption + "'");
                    }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Turns an operator given as a symbol or as words into a Sage filter operator. For
        /// example, "&gt;=" and "Greater Than or Equal" both give Greater_Than_or_Equals. Matching
        /// is exact and case-sensitive.
        /// </summary>
        private Sage.Common.Data.FilterOperator FilterGet(ref string strOperator)
        {
            Sage.Common.Data.FilterOperator functionReturnValue = default;

            // Each operator has a symbol case and a word case that return the same value. "Like"
            // and "Not Like" have only word forms.
            switch (strOperator)
            {
                case "=":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Equal;

                        break;
                    }

                case "Equal":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Equal;

                        break;
                    }

                case ">":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Greater_Than;

                        break;
                    }

                case "Greater Than":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Greater_Than;

                        break;
                    }

                case ">=":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Greater_Than_or_Equals;

                        break;
                    }

                case "Greater Than or Equal":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Greater_Than_or_Equals;

                        break;
                    }

                case "<":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Less_Than;

                        break;
                    }

                case "Less Than":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Less_Than;

                        break;
                    }

                case "<=":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Less_Than_or_Equals;

                        break;
                    }

                case "Less Than or Equal":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Less_Than_or_Equals;

                        break;
                    }

                case "Like":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Like;

                        break;
                    }

                case "<>":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Not_Equal;

                        break;
                    }

                case "Not Equal":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Not_Equal;

                        break;
                    }

                case "Not Like":
                    {
                        functionReturnValue = Sage.Common.Data.FilterOperator.Not_Like;

                        break;
                    }

                // Unknown operator text throws here. WarehouseGetCodes and WarehouseGet turn that
                // exception into an ErrorHandler call.
                default:
                    {
                        throw new ApplicationException("Sage 200 FilterGet was passed an invalid Operator: '" + strOperator + "'");
                    }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Accepts a single letter, a singular word or a plural word for each time unit, so "w",
        /// "Week" and "Weeks" all give Week.
        /// </summary>
        private Sage.Accounting.Stock.TimeUnitEnum LeadTimeUnitGet(ref string strUnit)
        {
            Sage.Accounting.Stock.TimeUnitEnum functionReturnValue = default;

            switch (strUnit)
            {
                case "d":
                case "Day":
                case "Days":
                    {
                        functionReturnValue = Sage.Accounting.Stock.TimeUnitEnum.Day;

                        break;
                    }

                case "w":
                case "Week":
                case "Weeks":
                    {
                        functionReturnValue = Sage.Accounting.Stock.TimeUnitEnum.Week;

                        break;
                    }

                // "m" maps to Month; no abbreviation for minutes is accepted.
                case "m":
                case "Month":
                case "Months":
                    {
                        functionReturnValue = Sage.Accounting.Stock.TimeUnitEnum.Month;

                        break;
                    }

                case "y":
                case "Year":
                case "Years":
                    {
                        functionReturnValue = Sage.Accounting.Stock.TimeUnitEnum.Year;

                        break;
                    }

                // Any other text, including an empty string or null, throws ApplicationException.
                default:
                    {
                        throw new ApplicationException("Sage 200 LeadTimeUnitGet was passed an invalid Operator: '" + strUnit + "'");
                    }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Maps three exact label-printing labels to their enum values and throws
        /// ApplicationException for anything else.
        /// </summary>
        private Sage.Accounting.Stock.LabelPrintingOptionTypeEnum LabelPrintingOptionTypeGet(ref string strOption)
        {
            Sage.Accounting.Stock.LabelPrintingOptionTypeEnum functionReturnValue = default;

            switch (strOption)
            {
                case "Label Not Required":
                    {
                        functionReturnValue = Sage.Accounting.Stock.LabelPrintingOptionTypeEnum.NoLabelRequired;

                        break;
                    }

                case "Label Required Per Item":
                    {
                        functionReturnValue = Sage.Accounting.Stock.LabelPrintingOptionTypeEnum.LabelRequiredPerItem;

                        break;
                    }

                case "Label Required Per Batch":
                    {
                        functionReturnValue = Sage.Accounting.Stock.LabelPrintingOptionTypeEnum.LabelRequiredPerBatch;

                        break;
                    }

                default:
                    {
                        throw new ApplicationException("Sage 200 LabelPrintingOptionTypeGet was passed an invalid Option: '" + strOption + "'");
                    }
            }

            return functionReturnValue;
        }
        #endregion

        #region DOCUMENT FUNCTIONS

        /// <summary>
        /// Checks every document line against Sage 200 and reports progress on frm. It sets each
        /// line's tax rate, may swap a missing or inactive product or charge code for a configured
        /// default, and flags unresolved lines with LineError. It returns true only when no line
        /// was flagged. It returns false if a configured default code is missing or any exception
        /// occurs.
        /// </summary>
        public bool DocumentCheckLineItems(ref hit.Document.Document doc, ref bool blnProductNotExistingAllowed, ref string strProductDefCodeTax, ref string strProductDefCodeNonTax, ref bool blnChargeNotExistingAllowed, ref string strChargeDefCodeTax, ref string strChargeDefCodeNonTax, ref frmProgress frm, [Optional, DefaultParameterValue(false)] ref bool blnBlankAllowed)
        {
            // The caller's sub-progress visibility is captured before the try, so the finally
            // block can restore it on every exit path.
            bool blnSubVisible;
            bool functionReturnValue = false;

            blnSubVisible = frm.GetSubProcessVisible();

            try
            {
                bool blnFound;
                int lngCnt;
                int lngError;
                int lngValue;
                bool blnVisible;

                Sage.Accounting.SOP.SOPAdditionalCharge objAdditionalCharge;
                Sage.Accounting.SOP.SOPAdditionalCharges objAdditionalCharges;
                Sage.ObjectStore.Filter objFilter;
                Sage.Accounting.Stock.StockItem objStockItem;
                Sage.Accounting.Stock.StockItems objStockItems;

                // One stock item collection and one charge collection are reused for every lookup.
                // Their filters must be cleared after each Find, or the next query would still
                // carry the previous code filter.
                lngError = 0;
                objStockItems = new Sage.Accounting.Stock.StockItems();
                objAdditionalCharges = new Sage.Accounting.SOP.SOPAdditionalCharges();

                // The sub-progress bar runs from 0 to the number of line items and starts at its
                // minimum.
                lngValue = 0;
                frm.SetSubProcessMin(ref lngValue);
                lngValue = doc.NumLineItems;
                frm.SetSubProcessMax(ref lngValue);
                // SetSubProcessMax takes the count by ref, so the value written back to
                // doc.NumLineItems is whatever that call leaves in lngValue. This count also
                // bounds the loop below.
                doc.NumLineItems = lngValue;
                lngValue = frm.GetSubProcessMin();
                frm.SetSubProcessValue(ref lngValue);
                blnVisible = true;
                frm.SetSubProcessVisible(ref blnVisible);

                // Before any line is checked, both product default codes must exist. A missing one
                // throws, which ends the whole check with false rather than silently leaving lines
                // unresolved.
                if (blnProductNotExistingAllowed)
                {
                    objFilter = new Sage.ObjectStore.Filter("Code", strProductDefCodeTax);
                    objStockItems.Query.Filters.Add(objFilter);
                    objStockItems.Find();
                    objStockItem = objStockItems.First;
                    if (objStockItem == null)
                    {
                        throw new ApplicationException("Product Default Taxable Stock Code '" + strProductDefCodeTax + "' could not be found in Sage 200. Please check the TalsaTo Configuration and Sage 200 Stock Item details and try again.");
                    }

                    objStockItems.Query.Filters.Clear();
                    objFilter = null;
                    objFilter = new Sage.ObjectStore.Filter("Code", strProductDefCodeNonTax);
                    objStockItems.Query.Filters.Add(objFilter);
                    objStockItems.Find();
                    objStockItem = objStockItems.First;
                    if (objStockItem == null)
                    {
                        throw new ApplicationException("Product Default Non-Taxable Stock Code '" + strProductDefCodeNonTax + "' could not be found in Sage 200. Please check the TalsaTo Configuration and Sage 200 Stock Item details and try again.");
                    }

                    objStockItems.Query.Filters.Clear();
                    objFilter = null;
                }

                // The same up-front check applies to the two charge default codes, but only when
                // charge fallback is enabled.
                if (blnChargeNotExistingAllowed)
                {
                    objFilter = new Sage.ObjectStore.Filter("Code", strChargeDefCodeTax);
                    objAdditionalCharges.Query.Filters.Add(objFilter);
                    objAdditionalCharges.Find();
                    objAdditionalCharge = objAdditionalCharges.First;
                    if (objAdditionalCharge == null)
                    {
                        throw new ApplicationException("Charge Default Taxable Stock Code '" + strChargeDefCodeTax + "' could not be found in Sage 200. Please check the TalsaTo Configuration and Sage 200 Stock Item details and try again.");
                    }

                    objAdditionalCharges.Query.Filters.Clear();
                    objFilter = null;
                    objFilter = new Sage.ObjectStore.Filter("Code", strChargeDefCodeNonTax);
                    objAdditionalCharges.Query.Filters.Add(objFilter);
                    objAdditionalCharges.Find();
                    objAdditionalCharge = objAdditionalCharges.First;
                    if (objAdditionalCharge == null)
                    {
                        throw new ApplicationException("Charge Default Non-Taxable Stock Code '" + strChargeDefCodeNonTax + "' could not be found in Sage 200. Please check the TalsaTo Configuration and Sage 200 Stock Item details and try again.");
                    }

                    objAdditionalCharges.Query.Filters.Clear();
                    objFilter = null;
                }

                // Each line starts as found. Line types other than Product and Charge are never
                // flagged.
                for (lngCnt = 0; lngCnt <= checked(doc.NumLineItems - 1); lngCnt++)
                {
                    blnFound = true;

                    // The tax rate comes from the document-wide rate for taxable lines and is
                    // forced to zero otherwise, whether or not the code lookup later succeeds.
                    if (doc.get_LineItems(lngCnt).Taxable)
                    {
                        doc.get_LineItems(lngCnt).TaxRate = Conversions.ToSingle(doc.DocTaxRate);
                    }
                    else
                    {
                        doc.get_LineItems(lngCnt).TaxRate = 0.0f;
                    }

                    switch (doc.get_LineItems(lngCnt).LineType)
                    {
                        case hit.Document.hitLineType.Product:
                            {
                                // A product line counts as missing until a lookup or the blank
                                // rule proves otherwise.
                                blnFound = false;

                                // A blank product code is accepted only when blnBlankAllowed is
                                // set. It never receives a default code, so when blanks are not
                                // allowed it stays flagged even if fallback is enabled.
                                if (string.IsNullOrEmpty(doc.get_LineItems(lngCnt).CodeSales))
                                {
                                    if (blnBlankAllowed)
                                    {
                                        blnFound = true;
                                    }
                                }
                                else
                                {
                                    // The stock item lookup matches the line's sales code exactly
                                    // against the Code field.
                                    objFilter = new Sage.ObjectStore.Filter("Code", doc.get_LineItems(lngCnt).CodeSales);
                                    objStockItems.Query.Filters.Add(objFilter);
                                    objStockItems.Find();
                                    objStockItem = objStockItems.First;
                                    blnFound = objStockItem is null ? false : true;
                                    objStockItems.Query.Filters.Clear();
                                    objFilter = null;
                                    if (blnFound)
                                    {
                                        // A stock item that exists but is not Active is treated
                                        // the same as a missing one.
                                        blnFound = objStockItem.StockItemStatus == Sage.Accounting.Stock.StockItemStatusEnum.Active;
                                    }

                                    // The fallback code replaces CodeSales, and the line is
                                    // then no longer flagged.
                                    if (blnFound == false & blnProductNotExistingAllowed)
                                    {
                                        if (doc.get_LineItems(lngCnt).Taxable)
                                        {
                                            doc.get_LineItems(lngCnt).CodeSales = strProductDefCodeTax;
                                        }
                                        else
                                        {
                                            doc.get_LineItems(lngCnt).CodeSales = strProductDefCodeNonTax;
                                        }
                                        blnFound = true;
                                    }
                                }

                                break;
                            }

                        // Charge lines are looked up even when their code is blank, and they have
                        // no Active check; existence alone counts.
                        case hit.Document.hitLineType.Charge:
                            {
                                objFilter = new Sage.ObjectStore.Filter("Code", doc.get_LineItems(lngCnt).CodeSales);
                                objAdditionalCharges.Query.Filters.Add(objFilter);
                                objAdditionalCharges.Find();
                                objAdditionalCharge = objAdditionalCharges.First;
                                blnFound = objAdditionalCharge is null ? false : true;
                                objAdditionalCharges.Query.Filters.Clear();
                                objFilter = null;
                                if (blnFound == false & blnChargeNotExistingAllowed)
                                {
                                    if (doc.get_LineItems(lngCnt).Taxable)
                                    {
                                        doc.get_LineItems(lngCnt).CodeSales = strChargeDefCodeTax;
                                    }
                                    else
                                    {
                                        doc.get_LineItems(lngCnt).CodeSales = strChargeDefCodeNonTax;
                                    }
                                    blnFound = true;
                                }

                                break;
                            }

                        // Any other line type keeps blnFound true from the top of the loop.
                        default:
                            {
                                break;
                            }
                    }

                    // LineError is only ever set here, never cleared, so a flag already on a line
                    // from elsewhere stays in place. Example: four lines with one inactive product
                    // and no fallback flag that line and give lngError 1, so the method returns
                    // false.
                    if (blnFound == false)
                    {
                        doc.get_LineItems(lngCnt).LineError = true;
                        lngError += 1;
                    }

                    // The progress bar advances one step per line, so it reaches the maximum after
                    // the last line.
                    lngValue = 1;
                    frm.IncrementSubProcess(ref lngValue);
                }

                functionReturnValue = lngError == 0;
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // This catch also handles the ApplicationException thrown for a missing default
                // code, so the caller sees false and ErrorHandler receives that message.
                string strErrInfo = "Fatal Error checking the Document Line Item Details information in Sage 200.";
                this.ErrorHandler(strErrInfo, ref ex);
            }
            finally
            {
                // Restoring the saved visibility undoes the forced display set at the start, even
                // after an error.
                frm.SetSubProcessVisible(ref blnSubVisible);
            }

            return functionReturnValue;
        }


        /// <summary>
        /// Posts the document's totals as a Sage 200 sales invoice for the customer named by the
        /// sold-to company account. On success it stores the posting URN in doc.SageSalesDocNo and
        /// returns true. An unknown customer gives false with no error report.
        /// </summary>
        public bool SalesInvoiceCreate(ref hit.Document.Document doc, [Optional, DefaultParameterValue(false)] ref bool blnChangeSign)
        {
            bool functionReturnValue = default;
            functionReturnValue = false;

            try
            {
                bool blnFound = false;
                Sage.Accounting.SalesLedger.Customer objCustomer = default;
                Sage.Accounting.SalesLedger.Customers objCustomers = default;

                // The instrument is created before the customer is looked up, so it is simply
                // abandoned when no customer matches.
                var objInvoice = (Sage.Accounting.SalesLedger.SalesInvoiceInstrument)Sage.Accounting.SalesLedger.SalesModuleFactory.Factory.Fetch().CreateInstrument(Sage.Accounting.CreateInstrumentTypeEnum.SalesInvoice);
                objCustomers = Sage.Accounting.SalesLedger.SalesModuleFactory.Factory.Fetch().Customers;
                // The customer is found by indexing the customer collection with the document's
                // company account, and a null result is treated as not found.
                objCustomer = (Sage.Accounting.SalesLedger.Customer)objCustomers[doc.ContactSoldAddress.CompanyAccount];
                blnFound = objCustomer is null ? false : true;

                if (blnFound)
                {
                    objInvoice.Customer = objCustomer;
                    objInvoice.InstrumentDate = doc.DocumentDate;
                    objInvoice.DueDate = doc.DueDate;
                    objInvoice.InstrumentNo = doc.Code;
                    objInvoice.SecondReferenceNo = doc.CustomerPO;

                    // With blnChangeSign set, both totals are negated. For example, a net price of
                    // 100 and a tax price of 20 post as -100 and -20.
                    if (blnChangeSign)
                    {
                        objInvoice.NetValue = Convert.ToDecimal(-doc.NetPrice);
                        objInvoice.TaxValue = Convert.ToDecimal(-doc.TaxPrice);
                    }
                    else
                    {
                        objInvoice.NetValue = Convert.ToDecimal(doc.NetPrice);
                        objInvoice.TaxValue = Convert.ToDecimal(doc.TaxPrice);
                    }

                    // Validate runs outside the transaction, so a validation failure reaches the
                    // outer catch and nothing is written.
                    objInvoice.Validate();

                    // Update and Commit share one transaction. If either throws, the using block
                    // disposes the transaction without a commit.
                    using (var trans = new Sage.ObjectStore.PersistentObjectTransaction())
                    {
                        try
                        {
                            objInvoice.Update();
                            trans.Commit();
                            // The posting reference is read only after the commit succeeds, which
                            // is why SageSalesDocNo is set inside the inner try.
                            doc.SageSalesDocNo = Convert.ToInt32(objInvoice.PostingReference.URN);
                            functionReturnValue = true;
                        }
                        catch (Exception ex)
                        {
                            // catch fatal error
                            string strErrInfo = "Fatal Error committing the Invoice to Sage 200.";
                            // call error handler
                            this.ErrorHandler(strErrInfo, ref ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrInfo = "Fatal Error creating the Invoice to Sage 200.";
                this.ErrorHandler(strErrInfo, ref ex);
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Works the same way as SalesInvoiceCreate but creates a sales credit note instrument. The
        /// same customer lookup, sign handling, validation and transaction rules apply, and on
        /// success the URN is stored in doc.SageSalesDocNo.
        /// </summary>
        public bool SalesCreditNoteCreate(ref hit.Document.Document doc, [Optional, DefaultParameterValue(false)] ref bool blnChangeSign)
        {
            bool functionReturnValue = default;
            functionReturnValue = false;

            try
            {
                bool blnFound = false;
                Sage.Accounting.SalesLedger.Customer objCustomer = default;
                Sage.Accounting.SalesLedger.Customers objCustomers = default;

                var objCreditNote = (Sage.Accounting.SalesLedger.SalesCreditNoteInstrument)Sage.Accounting.SalesLedger.SalesModuleFactory.Factory.Fetch().CreateInstrument(Sage.Accounting.CreateInstrumentTypeEnum.SalesCreditNote);
                objCustomers = Sage.Accounting.SalesLedger.SalesModuleFactory.Factory.Fetch().Customers;
                objCustomer = (Sage.Accounting.SalesLedger.Customer)objCustomers[doc.ContactSoldAddress.CompanyAccount];
                blnFound = objCustomer is null ? false : true;

                // A missing customer again returns false without any ErrorHandler call.
                if (blnFound)
                {
                    objCreditNote.Customer = objCustomer;
                    objCreditNote.InstrumentDate = doc.DocumentDate;
                    objCreditNote.DueDate = doc.DueDate;
                    objCreditNote.InstrumentNo = doc.Code;
                    objCreditNote.SecondReferenceNo = doc.CustomerPO;

                    // blnChangeSign flips the sign of both net and tax, as in the invoice path.
                    if (blnChangeSign)
                    {
                        objCreditNote.NetValue = Convert.ToDecimal(-doc.NetPrice);
                        objCreditNote.TaxValue = Convert.ToDecimal(-doc.TaxPrice);
                    }
                    else
                    {
                        objCreditNote.NetValue = Convert.ToDecimal(doc.NetPrice);
                        objCreditNote.TaxValue = Convert.ToDecimal(doc.TaxPrice);
                    }

                    objCreditNote.Validate();

                    // Leaving the using block without a commit disposes the transaction
                    // uncommitted, so a failed Update does not set SageSalesDocNo.
                    using (var trans = new Sage.ObjectStore.PersistentObjectTransaction())
                    {
                        try
                        {
                            objCreditNote.Update();
                            trans.Commit();
                            // The credit note's posting URN is converted to int for the document;
                            // it is stored only after a successful commit.
                            doc.SageSalesDocNo = Convert.ToInt32(objCreditNote.PostingReference.URN);
                            functionReturnValue = true;
                        }
                        catch (Exception ex)
                        {
                            // catch fatal error
                            string strErrInfo = "Fatal Error committing the Credit Note to Sage 200.";
                            this.ErrorHandler(strErrInfo, ref ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrInfo = "Fatal Error creating the Credit Note to Sage 200.";
                this.ErrorHandler(strErrInfo, ref ex);
            }

            return functionReturnValue;
        }
        #endregion
    }
}
