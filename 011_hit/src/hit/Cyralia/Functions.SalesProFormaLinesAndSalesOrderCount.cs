/*
 * Adds lines to a Sage 200 pro forma (standard stock item, additional charge, comment and free
 * text) and counts or deletes sales orders that match a single field filter. Each line builder
 * creates a line object, fills it from the caller's values, and posts it inside a
 * PersistentObjectTransaction. Failures are passed to ErrorHandler rather than rethrown from the
 * line builders. The one exception is the standard item builder, which throws when no warehouse
 * can be found. The standard item builder also registers Application.AllowableWarnings for its
 * line before posting and removes them again in a finally block, so the line's warning state is
 * left unchanged whatever the outcome.
 */
using System;
using Sage.Accounting;
using System.Runtime.InteropServices;
using Sage.Accounting.TaxModule;
using Sage.Accounting.SOP;
using Sage.Accounting.Stock;
using Sage.Accounting.Stock.Views;
using Sage.ObjectStore;
using Sage.Accounting.TradeLedger;
using Sage.Accounting.Exceptions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace hit.Cyralia
{
	public partial class Functions : Connection
	{
	    /// <summary>
	    /// Adds a stock item line: finds the stock item by code, picks a warehouse view, sets
	    /// price, cost, tax, analysis codes, dates and comments, then posts the line. If the item
	    /// code is unknown, or no warehouse view is found and blnOverrideNoFreeStock is false,
	    /// nothing is added and an ApplicationException is thrown.
	    /// </summary>
	    private void SPFItemLineStandardAdd(SOPProforma objSPROrder, ref bool blnOverrideDescription, ref bool blnOverridePrice, ref bool blnOverrideCost, ref string strCode, ref string strDescription, ref float sngQuantity, ref float sngCost, ref float strPrice, ref float sngTaxRate, ref bool blntaxable, ref TaxCode objTaxCode, [Optional, DefaultParameterValue(0f)] ref float sngDiscount, [Optional, DefaultParameterValue("")] ref string strPickingListComment, [Optional, DefaultParameterValue("")] ref string strDespatchNoteComment, [Optional, DefaultParameterValue("")] ref string strPreferredWarehouse, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax, [Optional, DefaultParameterValue(false)] ref bool blnOverrideNoFreeStock, [Optional, DefaultParameterValue("")] ref string strSalesNotes01, [Optional, DefaultParameterValue("")] ref string strSalesNotes02, [Optional, DefaultParameterValue("")] ref string strSalesNotes03, [Optional, DefaultParameterValue("")] ref string strSalesNotes04, [Optional, DefaultParameterValue("")] ref string strSalesNotes05, [Optional, DefaultParameterValue("")] ref string strSalesNotes06, [Optional, DefaultParameterValue("")] ref string strRequestedDate, [Optional, DefaultParameterValue("")] ref string strPromisedDate)
		{
		    bool blnSucceeded = true;
		    Type ctypExceptionType;
		    StockItem objItem;
		    StockItems objItems = new StockItems();
		    // The StockItems indexer is looked up by code; a null result means no such item and
		    // leads to the exception at the end.
		    objItem = objItems[strCode];
		    WarehouseStockItemView objWarehouseViewItem = null;
		    blnSucceeded = objItem != null;
		    SOPStandardItemLine objSOPLine;
		    bool blnOption;
		    string strWarehouse;
		    if (blnSucceeded)
		    {
		        // Warehouse search order: the preferred warehouse (if one is named), then a search
		        // with an empty warehouse name, both for the requested quantity.
		        if (!string.IsNullOrEmpty(strPreferredWarehouse))
		        {
		            blnOption = true;
		            objWarehouseViewItem = WarehouseStockItemViewGet(ref objItem, ref sngQuantity, ref strPreferredWarehouse, ref blnOption);
		        }
		        if (objWarehouseViewItem == null)
		        {
		            strWarehouse = "";
		            blnOption = true;
		            objWarehouseViewItem = WarehouseStockItemViewGet(ref objItem, ref sngQuantity, ref strWarehouse, ref blnOption);
		        }
		        blnSucceeded = objWarehouseViewItem != null;
		        // Last resort when stock overrides are allowed: search again with quantity zero.
		        // Success is forced to true even if this also returns null, and the line is then
		        // added with no WarehouseItem set.
		        if (!blnSucceeded & blnOverrideNoFreeStock)
		        {
		            float sngZero = 0f;
		            strWarehouse = "";
		            blnOption = true;
		            objWarehouseViewItem = WarehouseStockItemViewGet(ref objItem, ref sngZero, ref strWarehouse, ref blnOption);
		            blnSucceeded = true;
		        }
		    }
		    if (blnSucceeded)
		    {
		        objSOPLine = new SOPStandardItemLine();
		        // These stock shortage warnings are registered before the line joins the order, so
		        // they apply to every later step on this line.
		        if (blnOverrideNoFreeStock)
		        {
		            ctypExceptionType = typeof(InsufficientFreeStockException);
		            Application.AllowableWarnings.Add(objSOPLine, ctypExceptionType);
		            ctypExceptionType = typeof(StockItemHoldingInsufficientException);
		            Application.AllowableWarnings.Add(objSOPLine, ctypExceptionType);
		        }
		        // The line is added to the order before its properties are set. Any failure after
		        // this point goes to the catch block; the line is not removed from Lines there.
		        objSPROrder.Lines.Add(objSOPLine);
		        try
		        {
		            objSOPLine.Item = objItem;
		            if (blnOverrideDescription)
		            {
		                objSOPLine.UseDescription = true;
		                objSOPLine.ItemDescription = strDescription;
		            }
		            if (objWarehouseViewItem != null)
		            {
		                objSOPLine.WarehouseItem = objWarehouseViewItem.WarehouseItem;
		            }
		            // Convert.ToDecimal on a float keeps about seven significant digits, so 2.5f
		            // becomes 2.5m.
		            objSOPLine.LineQuantity = System.Convert.ToDecimal(sngQuantity);
		            // Price and discount are written only if the user's permission allows
		            // overrides or the caller asks for it. Otherwise the item's own pricing
		            // stands. Each warning type is allowed just before the property it is paired
		            // with is set.
		            if (objSPROrder.SOPUserPermission.OverridePricesDiscounts | blnOverridePrice)
		            {
		                ctypExceptionType = typeof(Ex20319Exception);
		                Application.AllowableWarnings.Add(objSOPLine, ctypExceptionType);
		                objSOPLine.UnitSellingPrice = System.Convert.ToDecimal(strPrice);
		                ctypExceptionType = typeof(Ex20320Exception);
		                Application.AllowableWarnings.Add(objSOPLine, ctypExceptionType);
		                objSOPLine.UnitDiscountPercent = System.Convert.ToDecimal(sngDiscount);
		            }
		            if (objSPROrder.SOPUserPermission.OverrideCostPrice | blnOverrideCost)
		            {
		                objSOPLine.CostPrice = System.Convert.ToDecimal(sngCost);
		            }
		            // A taxable line uses the caller's tax code when one is given. A non-taxable
		            // line uses the first tax code that TaxCodeGet finds with TaxRate = "0". If
		            // either lookup yields null, the line keeps whatever tax code it already had.
		            if (blntaxable)
		            {
		                if (objTaxCode != null)
		                {
		                    objSOPLine.TaxCode = objTaxCode;
		                }
		            }
		            else
		            {
		                string strTaxValue = "0";
		                string strTaxField = "TaxRate";
		                string strTaxFilter = "=";
		                var objTaxCode0 = TaxCodeGet(ref strTaxValue, ref strTaxField, ref strTaxFilter);
		                if (objTaxCode0 != null)
		                {
		                    objSOPLine.TaxCode = objTaxCode0;
		                }
		            }
		            // Each non-empty note is cut to its first 60 characters; Strings.Left returns
		            // shorter strings whole.
		            if (!string.IsNullOrEmpty(strSalesNotes01))
		            {
		                objSOPLine.AnalysisCode1 = Strings.Left(strSalesNotes01, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes02))
		            {
		                objSOPLine.AnalysisCode2 = Strings.Left(strSalesNotes02, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes03))
		            {
		                objSOPLine.AnalysisCode3 = Strings.Left(strSalesNotes03, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes04))
		            {
		                objSOPLine.AnalysisCode4 = Strings.Left(strSalesNotes04, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes05))
		            {
		                objSOPLine.AnalysisCode5 = Strings.Left(strSalesNotes05, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes06))
		            {
		                objSOPLine.AnalysisCode6 = Strings.Left(strSalesNotes06, 60);
		            }
		            // Second pass: the case-sensitive compare reassigns any code whose stored
		            // value differs from the full note. For a 70-character note the stored 60
		            // characters always differ, so the same 60 characters are written again.
		            if (!string.IsNullOrEmpty(strSalesNotes01) && string.Compare(strSalesNotes01, objSOPLine.AnalysisCode1, false) != 0)
		            {
		                objSOPLine.AnalysisCode1 = Strings.Left(strSalesNotes01, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes02) && string.Compare(strSalesNotes02, objSOPLine.AnalysisCode2, false) != 0)
		            {
		                objSOPLine.AnalysisCode2 = Strings.Left(strSalesNotes02, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes03) && string.Compare(strSalesNotes03, objSOPLine.AnalysisCode3, false) != 0)
		            {
		                objSOPLine.AnalysisCode3 = Strings.Left(strSalesNotes03, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes04) && string.Compare(strSalesNotes04, objSOPLine.AnalysisCode4, false) != 0)
		            {
		                objSOPLine.AnalysisCode4 = Strings.Left(strSalesNotes04, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes05) && string.Compare(strSalesNotes05, objSOPLine.AnalysisCode5, false) != 0)
		            {
		                objSOPLine.AnalysisCode5 = Strings.Left(strSalesNotes05, 60);
		            }
		            if (!string.IsNullOrEmpty(strSalesNotes06) && string.Compare(strSalesNotes06, objSOPLine.AnalysisCode6, false) != 0)
		            {
		                objSOPLine.AnalysisCode6 = Strings.Left(strSalesNotes06, 60);
		            }
		            // Information.IsDate is false for an empty or unparseable string, so the
		            // optional dates are set only when they parse.
		            if (Information.IsDate(strRequestedDate))
		            {
		                objSOPLine.RequestedDeliveryDate = Conversions.ToDate(strRequestedDate);
		            }
		            if (Information.IsDate(strPromisedDate))
		            {
		                objSOPLine.PromisedDeliveryDate = Conversions.ToDate(strPromisedDate);
		            }
		            // Comment lengths come from application settings, not the fixed 60 used for
		            // analysis codes.
		            if (!string.IsNullOrEmpty(strPickingListComment))
		            {
		                objSOPLine.PickingListComment = Strings.Left(strPickingListComment, My.MySettingsProperty.Settings.LenSOPOrderPickList);
		            }
		            if (!string.IsNullOrEmpty(strDespatchNoteComment))
		            {
		                objSOPLine.DespatchNoteComment = Strings.Left(strDespatchNoteComment, My.MySettingsProperty.Settings.LenSOPOrderDespatchNote);
		            }
		            ctypExceptionType = typeof(Ex21097Exception);
		            Application.AllowableWarnings.Add(objSOPLine, ctypExceptionType);
		            // Commit is reached only if Post returns without throwing; a failing Post
		            // skips Commit and jumps to the catch.
		            using (var objTransaction = new PersistentObjectTransaction())
		            {
		                objSOPLine.Post(true);
		                objTransaction.Commit();
		            }
		        }
		        catch (global::System.Exception ex)
		        {
		            // The exception is passed to ErrorHandler and not rethrown here, so the caller
		            // continues unless ErrorHandler itself throws.
		            ProjectData.SetProjectError(ex);
		            Exception objException = ex;
		            ErrorHandler("Fatal Error adding a Standard Item Line to Pro Forma Invoice in Sage 200 for Stock Item Code '" + strCode + "'.", ref objException);
		            ProjectData.ClearProjectError();
		        }
		        finally
		        {
		            // Clears every warning type this method may have added. Each IsAllowed check
		            // guards its Delete, so types that were never added (for example the stock
		            // ones when no override was asked for) are skipped.
		            ctypExceptionType = typeof(Ex20319Exception);
		            if (Application.AllowableWarnings.IsAllowed(objSOPLine, ctypExceptionType))
		            {
		                Application.AllowableWarnings.Delete(objSOPLine, ctypExceptionType);
		            }
		            ctypExceptionType = typeof(Ex20320Exception);
		            if (Application.AllowableWarnings.IsAllowed(objSOPLine, ctypExceptionType))
		            {
		                Application.AllowableWarnings.Delete(objSOPLine, ctypExceptionType);
		            }
		            ctypExceptionType = typeof(Ex21097Exception);
		            if (Application.AllowableWarnings.IsAllowed(objSOPLine, ctypExceptionType))
		            {
		                Application.AllowableWarnings.Delete(objSOPLine, ctypExceptionType);
		            }
		            ctypExceptionType = typeof(InsufficientFreeStockException);
		            if (Application.AllowableWarnings.IsAllowed(objSOPLine, ctypExceptionType))
		            {
		                Application.AllowableWarnings.Delete(objSOPLine, ctypExceptionType);
		            }
		            ctypExceptionType = typeof(StockItemHoldingInsufficientException);
		            if (Application.AllowableWarnings.IsAllowed(objSOPLine, ctypExceptionType))
		            {
		                Application.AllowableWarnings.Delete(objSOPLine, ctypExceptionType);
		            }
		        }
		    }
		    else
		    {
		        // Reached when the item code is unknown, or when no warehouse view is found and
		        // stock overrides are off.
		        throw (new ApplicationException("A Warehouse View with Free Stock Available could not be found for Stock Item '" + strCode + "'."));
		    }
		}

        /// <summary>
        /// Adds an additional charge line. The line is linked to the pro forma through
        /// SOPOrderReturn, posted, and only then added to Lines. If no stored charge matches the
        /// code, nothing is posted or added and no error is raised.
        /// </summary>
        private void SPFItemLineChargeAdd(SOPProforma objSPFInvoice, ref string strCode, ref string strDescription, ref float sngPrice, ref float sngCost, ref float sngTaxRate, ref bool blntaxable, ref TaxCode objTaxCode, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax)
        {
            try
            {
                SOPAdditionalChargeLine objSOPLine;
                var objSOPCharge = default(SOPAdditionalCharge);
                var objSOPCharges = default(SOPAdditionalCharges);

                objSOPLine = new SOPAdditionalChargeLine();
                objSOPLine.SOPOrderReturn = objSPFInvoice;
                objSOPCharges = new SOPAdditionalCharges();
                // An exact match on Code; First takes the first matching charge, or null when
                // there is none.
                objSOPCharges.Query.Filters.Add(new Filter("Code", strCode));
                objSOPCharge = objSOPCharges.First;
                if (objSOPCharge != null)
                {
                    objSOPLine.StoredCharge = objSOPCharge;
                    objSOPLine.ItemDescription = strDescription;
                    // Value and cost are always written here, without the permission checks used
                    // for stock item lines.
                    objSOPLine.ChargeValue = System.Convert.ToDecimal(sngPrice);
                    objSOPLine.CostPrice = System.Convert.ToDecimal(sngCost);

                    // The tax choice follows the stock item builder: the caller's code when
                    // taxable, otherwise a zero-rate code looked up by TaxRate = "0".
                    if (blntaxable)
                    {
                        if (objTaxCode != null)
                        {
                            objSOPLine.TaxCode = objTaxCode;
                        }
                    }
                    else
                    {
                        string strTaxValue = "0";
                        string strTaxField = "TaxRate";
                        string strTaxFilter = "=";
                        var objTaxCode0 = TaxCodeGet(ref strTaxValue, ref strTaxField, ref strTaxFilter);
                        if (objTaxCode0 != null)
                        {
                            objSOPLine.TaxCode = objTaxCode0;
                        }
                    }

                    using (var objTransaction = new PersistentObjectTransaction())
                    {
                        // The line is added to Lines only after Commit succeeds, so a failed post
                        // leaves the collection untouched.
                        objSOPLine.Post();
                        objTransaction.Commit();
                    }

                    objSPFInvoice.Lines.Add(objSOPLine);
                }
            }
            catch (global::System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception objException = ex;
                // The message says Sales Order although this method targets a pro forma.
                ErrorHandler("Fatal Error adding a Charge Item Line to Sales Order in Sage 200 for Charge Code '" + strCode + "'.", ref objException);
                ProjectData.ClearProjectError();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Adds a comment line that shows on customer documents. The line is posted first and added
        /// to the pro forma's Lines only after its transaction commits.
        /// </summary>
        private void SPFItemLineCommentAdd(SOPProforma objSPFInvoice, ref string strComment)
        {
            try
            {
                SOPCommentLine objSOPLine;
                objSOPLine = new SOPCommentLine();
                objSOPLine.SOPOrderReturn = objSPFInvoice;
                objSOPLine.ItemDescription = strComment;
                objSOPLine.ShowOnCustomerDocs = true;

                using (var objTransaction = new PersistentObjectTransaction())
                {
                    objSOPLine.Post();
                    objTransaction.Commit();
                }

                objSPFInvoice.Lines.Add(objSOPLine);
            }
            catch (global::System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception objException = ex;
                ErrorHandler("Fatal Error adding a Comment Item Line to Sales Order in Sage 200 for Comment '" + strComment + "'.", ref objException);
                ProjectData.ClearProjectError();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Adds a free text line with a quantity and a price given as text. The tax code is found
        /// by exact rate unless blnOverideTax picks the customer's default. The line is posted
        /// first, then added to Lines.
        /// </summary>
        private void SPFItemLineFreeTextAdd(SOPProforma objSPFInvoice, ref string strDescription, ref float sngQuantity, ref string strUnitPrice, ref float sngTaxRate, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax)
        {
            try
            {
                SOPFreeTextLine objSOPLine;
                TaxCode objTaxCode;
                objSOPLine = new SOPFreeTextLine();
                objSOPLine.SOPOrderReturn = objSPFInvoice;
                objSOPLine.ItemDescription = strDescription;
                objSOPLine.LineQuantity = System.Convert.ToDecimal(sngQuantity);
                // Conversions.ToDecimal parses the price text, so a non-numeric string throws and
                // ends in the catch block.
                objSOPLine.UnitSellingPrice = Conversions.ToDecimal(strUnitPrice);
                // The rate is turned into text for the TaxRate filter. Because TaxCodeGet takes it
                // by ref, the possibly changed text is read back into the caller's sngTaxRate.
                string strTaxRate = Conversions.ToString(sngTaxRate);
                string strTaxField = "TaxRate";
                string strTaxFilter = "=";
                var objTaxCode0 = TaxCodeGet(ref strTaxRate, ref strTaxField, ref strTaxFilter);
                sngTaxRate = Conversions.ToSingle(strTaxRate);
                objTaxCode = objTaxCode0;
                // The override replaces the looked-up code even when the lookup succeeded. A null
                // from either source leaves the line's tax code unset.
                if (blnOverideTax)
                {
                    objTaxCode = objSPFInvoice.Customer.DefaultTaxCode;
                }
                if (objTaxCode != null)
                {
                    objSOPLine.TaxCode = objTaxCode;
                }

                using (var objTransaction = new PersistentObjectTransaction())
                {
                    objSOPLine.Post();
                    objTransaction.Commit();
                }

                objSPFInvoice.Lines.Add(objSOPLine);
            }
            catch (global::System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception objException = ex;
                ErrorHandler("Fatal Error adding a Free Text Item Line to Sales Order in Sage 200 for '" + strDescription + "'.", ref objException);
                ProjectData.ClearProjectError();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Counts sales orders where strField compares to strValue. FilterGet turns the operator
        /// text (default "=") into the filter operator, and Count is read after Find has loaded the
        /// matches.
        /// </summary>
        public int SalesOrderCount(ref string strField, ref string strValue, [Optional, DefaultParameterValue("=")] ref string strFilter)
		{
			var objSPFInvoices = new SOPOrders();
			int intCount = 0;
			objSPFInvoices.Query.Filters.Add(new Filter(strField, FilterGet(ref strFilter), strValue));
			objSPFInvoices.Find();
            intCount = objSPFInvoices.Count;
            return intCount;
		}

		/// <summary>
		/// Deletes every sales order matching the field filter. It returns true whenever it
		/// finishes without throwing, including when nothing matched.
		/// </summary>
		public bool SalesOrderDelete(ref string strField, ref string strValue, [Optional, DefaultParameterValue("=")] ref string strFilter)
		{
			var objSPFInvoices = new SOPOrders();
			bool blnDelete = false;
			objSPFInvoices.Query.Filters.Add(new Filter(strField, FilterGet(ref strFilter), strValue));
			objSPFInvoices.Find();
			// With zero matches the loop is skipped and the method still reports true.
			if (objSPFInvoices.Count > 0)
			{
				foreach (SOPOrder objSPFInvoice in objSPFInvoices)
				{
					objSPFInvoice.Delete();
					// The loop stops once the collection reports itself empty after a delete.
					if (objSPFInvoices.IsEmpty)
					{
						break;
					}
				}
			}
			blnDelete = true;
			return blnDelete;
		}
	}
}
