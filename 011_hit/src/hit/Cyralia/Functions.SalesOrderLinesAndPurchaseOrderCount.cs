/*
 * Adds stock, free-text, additional-charge and comment lines to a Sage 200 sales order that
 * already exists, and counts or deletes purchase orders that match one filter. Each line method
 * builds a line object, attaches it to the passed order, sets its fields, posts it inside a
 * PersistentObjectTransaction and only then adds it to the order's Lines collection. Errors raised
 * inside these steps go to ErrorHandler and the method returns normally instead of rethrowing. The
 * stock-line path first picks a warehouse view through WarehouseStockItemViewGet and registers
 * allowable warnings on the line before any setter runs, then removes them in its finally block.
 * Untaxed lines get whichever tax code TaxCodeGet returns for a rate of "0".
 */
using System;
using Microsoft.VisualBasic;


namespace hit.Cyralia
{
	
	
	public partial class Functions : Connection
	{
		//SOP Related
		
		/// <summary>Add a Standard Stock Item Line to an already added SOP Order</summary>
		
		private void SOPItemLineStandardAdd(Sage.Accounting.SOP.SOPOrderReturn objSOPOrder, Sage.Accounting.SOP.SOPLedger objSOPLedger, ref bool blnOverrideDescription, ref bool blnOverridePrice, ref bool blnOverrideCost, ref string strCode, ref string strDescription, ref float sngQuantity, ref float sngCost, ref float sngPrice, ref float sngTaxRate, ref bool blnTaxable, ref Sage.Accounting.TaxModule.TaxCode objTaxCode, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(0f)] ref float sngDiscount, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strPickingListComment, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strDespatchNoteComment, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strPreferredWarehouse, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(false)] ref bool blnOverideTax, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(false)] ref bool blnOverrideNoFreeStock, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(false)] ref bool blnIgnoreItemNotAvailable, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strSalesNotes01, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strSalesNotes02, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strSalesNotes03, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strSalesNotes04, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strSalesNotes05, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strSalesNotes06, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strRequestedDate, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("")] ref string strPromisedDate, bool blnSuppressDeliveryDatePast = false)
		{
			// Tracks whether the line can be added; it is overwritten at once by the stock item
			// lookup, and a false value at the end leads to the exception in the else branch.
			bool blnSOP_IL = true;
			// Scratch variable reused for every warning type registered or removed below, not only
			// for the type its name matches.
			System.Type Ex20701;
			
			Sage.Accounting.Stock.StockItem objItem;
			// The item is looked up by code through the collection indexer; a null result makes
			// blnSOP_IL false and skips every warehouse lookup.
			Sage.Accounting.Stock.StockItems colItem = new Sage.Accounting.Stock.StockItems();
			objItem = colItem[strCode];
			Sage.Accounting.Stock.Views.WarehouseStockItemView objWarehouseView = null;
			
			
			blnSOP_IL = objItem != null;
			if (blnSOP_IL)
			{
				//Prospective Warehouse Check
				if (!string.IsNullOrEmpty(strPreferredWarehouse))
				{
					// With the free-stock override, zero is passed in place of the requested
					// quantity; a separate local keeps the ref call from changing sngQuantity.
					if (blnOverrideNoFreeStock)
					{
						float sngNoQuantity = 0F;
						bool blnOption = true;
						objWarehouseView = WarehouseStockItemViewGet(ref objItem, ref sngNoQuantity, ref strPreferredWarehouse, ref blnOption);
						
					}
					else
					{
						bool blnOption = true;
						// sngQuantity goes by ref here, so the helper can change the caller's
						// quantity, which is later written to LineQuantity and ToAllocateQuantity.
						objWarehouseView = WarehouseStockItemViewGet(ref objItem, ref sngQuantity, ref strPreferredWarehouse, ref blnOption);
						
					}
				}
				
				//Get Default
				if (objWarehouseView == null)
				{
					// Runs when no preferred warehouse was given or that lookup returned null; the
					// empty name is passed to the helper in place of a warehouse name.
					string strAnyWarehouse = "";
					bool blnOption = true;
					objWarehouseView = WarehouseStockItemViewGet(ref objItem, ref sngQuantity, ref strAnyWarehouse, ref blnOption);
					
				}
				
				blnSOP_IL = objWarehouseView != null;
				
				// The non-short-circuit & evaluates both sides. With the override set, a last
				// lookup uses zero quantity and any warehouse, and blnSOP_IL is forced true even
				// if that lookup also returns null; the warehouse null check inside the try
				// handles that case.
				if (!blnSOP_IL & blnOverrideNoFreeStock)
				{
					//Check in case we can over quantity some
					float sngNoQuantity = 0F;
					string strAnyWarehouse = "";
					bool blnOption = true;
					objWarehouseView = WarehouseStockItemViewGet(ref objItem, ref sngNoQuantity, ref strAnyWarehouse, ref blnOption);
					
					blnSOP_IL = true;
				}
				
			}
			
			// When this is false the else branch throws ApplicationException outside the try, so
			// the caller sees it, unlike errors raised inside the try, which only reach
			// ErrorHandler.
			if (blnSOP_IL)
			{
				Sage.Accounting.SOP.SOPStandardItemLine objItemLine = new Sage.Accounting.SOP.SOPStandardItemLine();
				
				//Exceptions
				
				if (blnOverrideNoFreeStock)
				{
					
					// Both warning types are registered on this line object before any of its
					// fields are set, so the setters and Post below run with them allowed; the
					// finally block deletes them again.
					Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, typeof(Sage.Accounting.Exceptions.InsufficientFreeStockException));
					
					Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, typeof(Sage.Accounting.Exceptions.StockItemHoldingInsufficientException));
					
				}
				
				if (blnIgnoreItemNotAvailable)
				{
					Ex20701 = typeof(Sage.Accounting.Exceptions.Ex20701Exception);
					
					Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, Ex20701);
					
				}
				
				objItemLine.SOPOrderReturn = objSOPOrder;
				try
				{
					
					objItemLine.Item = objItem;
					
					if (blnOverrideDescription)
					{
						objItemLine.UseDescription = true;
						objItemLine.ItemDescription = strDescription;
					}
					//Warehouse
					if ((objWarehouseView != null))
					{
						objItemLine.WarehouseItem = objWarehouseView.WarehouseItem;
					}
					
					// Convert.ToDecimal on a float keeps about seven significant digits, so 2.5
					// becomes 2.5m, but long fractions are rounded.
					objItemLine.LineQuantity = Convert.ToDecimal(sngQuantity);
					//Discount
					if (objSOPOrder.SOPUserPermission.OverridePricesDiscounts | blnOverridePrice)
					{
						Ex20701 = typeof(Sage.Accounting.Exceptions.Ex20319Exception);
						
						Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, Ex20701);
						objItemLine.UnitSellingPrice = Convert.ToDecimal(sngPrice);
						Ex20701 = typeof(Sage.Accounting.Exceptions.Ex20320Exception);
						
						Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, Ex20701);
						objItemLine.UnitDiscountPercent = Convert.ToDecimal(sngDiscount);
					}
					//Cost
					if (objSOPOrder.SOPUserPermission.OverrideCostPrice | blnOverrideCost)
					{
						objItemLine.CostPrice = Convert.ToDecimal(sngCost);
					}
					//Tax
					if (blnTaxable)
					{
						if ((objTaxCode != null))
						{
							objItemLine.TaxCode = objTaxCode;
						}
					}
					else
					{
						//Tax Free like Export Zero Percent
						string strZeroRate = "0";
						// Non-taxable lines look up a code whose TaxRate equals "0"; if none is
						// found the line keeps the tax code it already has.
						string strTaxField = "TaxRate";
						string strFilterEquals = "=";
						Sage.Accounting.TaxModule.TaxCode objTaxFreeCode = TaxCodeGet(ref strZeroRate, ref strTaxField, ref strFilterEquals);
						if ((objTaxFreeCode != null))
						{
							objItemLine.TaxCode = objTaxFreeCode;
						}
					}
					
					//Analysis
					if (!string.IsNullOrEmpty(strSalesNotes01))
						objItemLine.AnalysisCode1 = Strings.Left(strSalesNotes01, 60);
					if (!string.IsNullOrEmpty(strSalesNotes02))
						objItemLine.AnalysisCode2 = Strings.Left(strSalesNotes02, 60);
					if (!string.IsNullOrEmpty(strSalesNotes03))
						objItemLine.AnalysisCode3 = Strings.Left(strSalesNotes03, 60);
					if (!string.IsNullOrEmpty(strSalesNotes04))
						objItemLine.AnalysisCode4 = Strings.Left(strSalesNotes04, 60);
					if (!string.IsNullOrEmpty(strSalesNotes05))
						objItemLine.AnalysisCode5 = Strings.Left(strSalesNotes05, 60);
					if (!string.IsNullOrEmpty(strSalesNotes06))
						objItemLine.AnalysisCode6 = Strings.Left(strSalesNotes06, 60);
					
					// Second pass: each code is reassigned when the value read back differs from
					// the input. A 70-character note always differs from its stored 60-character
					// form and so is set to the same first 60 characters again.
					if (!string.IsNullOrEmpty(strSalesNotes01) & !(string.Compare(strSalesNotes01, objItemLine.AnalysisCode1) == 0))
						objItemLine.AnalysisCode1 = Strings.Left(strSalesNotes01, 60);
					if (!string.IsNullOrEmpty(strSalesNotes02) & !(string.Compare(strSalesNotes02, objItemLine.AnalysisCode2) == 0))
						objItemLine.AnalysisCode2 = Strings.Left(strSalesNotes02, 60);
					if (!string.IsNullOrEmpty(strSalesNotes03) & !(string.Compare(strSalesNotes03, objItemLine.AnalysisCode3) == 0))
						objItemLine.AnalysisCode3 = Strings.Left(strSalesNotes03, 60);
					if (!string.IsNullOrEmpty(strSalesNotes04) & !(string.Compare(strSalesNotes04, objItemLine.AnalysisCode4) == 0))
						objItemLine.AnalysisCode4 = Strings.Left(strSalesNotes04, 60);
					if (!string.IsNullOrEmpty(strSalesNotes05) & !(string.Compare(strSalesNotes05, objItemLine.AnalysisCode5) == 0))
						objItemLine.AnalysisCode5 = Strings.Left(strSalesNotes05, 60);
					if (!string.IsNullOrEmpty(strSalesNotes06) & !(string.Compare(strSalesNotes06, objItemLine.AnalysisCode6) == 0))
						objItemLine.AnalysisCode6 = Strings.Left(strSalesNotes06, 60);
					
					//Deliveries
					if (blnSuppressDeliveryDatePast)
					{
						// The past-delivery-date warning is allowed only when the caller asks for
						// it.
						Ex20701 = typeof(Sage.Accounting.Exceptions.DeliveryDateIsInThePastException);
						
						Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, Ex20701);
					}
					//Dates
					if (Information.IsDate(strRequestedDate))
					{
						objItemLine.RequestedDeliveryDate = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(strRequestedDate);
					}
					
					if (Information.IsDate(strPromisedDate))
					{
						objItemLine.PromisedDeliveryDate = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(strPromisedDate);
					}
					
					if (!string.IsNullOrEmpty(strPickingListComment))
					{
						// The comment lengths come from application settings rather than the fixed
						// 60 used for the analysis codes.
						objItemLine.PickingListComment = Strings.Left(strPickingListComment, My.MySettingsProperty.Settings.LenSOPOrderPickList);
					}
					
					if (!string.IsNullOrEmpty(strDespatchNoteComment))
					{
						objItemLine.DespatchNoteComment = Strings.Left(strDespatchNoteComment, My.MySettingsProperty.Settings.LenSOPOrderDespatchNote);
					}
					
					// Two more numbered warnings are allowed on every stock line before allocation
					// and posting.
					Ex20701 = typeof(Sage.Accounting.Exceptions.Ex21097Exception);
					
					Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, Ex20701);
					Ex20701 = typeof(Sage.Accounting.Exceptions.Ex21098Exception);
					
					Sage.Accounting.Application.AllowableWarnings.Add(objItemLine, Ex20701);
					
					// All three conditions must hold: allocated differs from line quantity, stock
					// is allocated on entry, and the mode is manual. For a line of 10 with 4
					// allocated, ToAllocateQuantity becomes 10, the full requested quantity.
					if (objItemLine.AllocatedQuantity.CompareTo(objItemLine.LineQuantity) != 0 & objItemLine.AllocateStockOnOrderEntry & objItemLine.ToAllocateQuantityMode == Sage.Accounting.SOP.SOPAllocationTypeEnum.SOPAT_MANUAL)
					{
						objItemLine.ToAllocateQuantity = Convert.ToDecimal(sngQuantity);
					}
					
					// If Post throws, Commit is skipped, the transaction is disposed in the
					// finally block, and the outer catch logs the error.
					Sage.ObjectStore.PersistentObjectTransaction trans = new Sage.ObjectStore.PersistentObjectTransaction();
					try
					{
						// Passes the ledger's RecordCancelledOrdLines setting to Post.
						objItemLine.Post(objSOPLedger.Setting.RecordCancelledOrdLines);
						trans.Commit();
					}
					finally
					{
						trans.Dispose();
					}
					
					// The in-memory order gets the line only after Post and Commit have both
					// succeeded.
					objSOPOrder.Lines.Add(objItemLine);
					
					
					
				}
				catch (Exception ex)
				{
					
					// Copied into a local because ErrorHandler takes the exception by ref; the
					// method then returns, so the caller is not told of the failure.
					Exception excp = ex;
					
					ErrorHandler("Fatal Error adding a Standard Item Line to Sales Order in Sage 200 for Stock Item Code '" + strCode + "'.", ref excp);
					
					return;
				}
				finally
				{
					// Runs after success or failure; each type is checked with IsAllowed before
					// Delete.
					Ex20701 = typeof(Sage.Accounting.Exceptions.Ex20319Exception);
					if (Sage.Accounting.Application.AllowableWarnings.IsAllowed(objItemLine, Ex20701))
					{
						Sage.Accounting.Application.AllowableWarnings.Delete(objItemLine, Ex20701);
					}
					
					Ex20701 = typeof(Sage.Accounting.Exceptions.Ex20320Exception);
					if (Sage.Accounting.Application.AllowableWarnings.IsAllowed(objItemLine, Ex20701))
					{
						Sage.Accounting.Application.AllowableWarnings.Delete(objItemLine, Ex20701);
					}
					
					
					Ex20701 = typeof(Sage.Accounting.Exceptions.Ex21097Exception);
					if (Sage.Accounting.Application.AllowableWarnings.IsAllowed(objItemLine, Ex20701))
					{
						Sage.Accounting.Application.AllowableWarnings.Delete(objItemLine, Ex20701);
					}
					
					Ex20701 = typeof(Sage.Accounting.Exceptions.Ex21098Exception);
					if (Sage.Accounting.Application.AllowableWarnings.IsAllowed(objItemLine, Ex20701))
					{
						Sage.Accounting.Application.AllowableWarnings.Delete(objItemLine, Ex20701);
					}
					
					Ex20701 = typeof(Sage.Accounting.Exceptions.DeliveryDateIsInThePastException);
					if (Sage.Accounting.Application.AllowableWarnings.IsAllowed(objItemLine, Ex20701))
					{
						Sage.Accounting.Application.AllowableWarnings.Delete(objItemLine, Ex20701);
					}
					
					Ex20701 = typeof(Sage.Accounting.Exceptions.InsufficientFreeStockException);
					if (Sage.Accounting.Application.AllowableWarnings.IsAllowed(objItemLine, Ex20701))
					{
						Sage.Accounting.Application.AllowableWarnings.Delete(objItemLine, Ex20701);
					}
					
					Ex20701 = typeof(Sage.Accounting.Exceptions.StockItemHoldingInsufficientException);
					if (Sage.Accounting.Application.AllowableWarnings.IsAllowed(objItemLine, Ex20701))
					{
						Sage.Accounting.Application.AllowableWarnings.Delete(objItemLine, Ex20701);
					}
				}
				
			}
			else
			{
				// Raised when the item code is unknown, or when no warehouse view was found and
				// the free-stock override was off.
				throw new System.ApplicationException("A Warehouse View with Free Stock Available could not be found for Stock Item '" + strCode + "'.");
			}
			
			
		}


		
		/// <summary>Add a Free Text Line to an already added SOP Order</summary>
		private void SOPItemLineFreeTextAdd(Sage.Accounting.SOP.SOPOrderReturn objSOPOrder, Sage.Accounting.SOP.SOPLedger objSOPLedger, ref string strDescription, ref float sngQuantity, ref string strUnitPrice, ref float sngTaxRate, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(false)] ref bool blnOverideTax)
		{
			// Any error here, such as a strUnitPrice that Convert.ToDecimal cannot parse, is
			// passed to ErrorHandler and no line is added.
			try
			{
				
				Sage.Accounting.SOP.SOPFreeTextLine objItemLine = new Sage.Accounting.SOP.SOPFreeTextLine();
				
				objItemLine.SOPOrderReturn = objSOPOrder;
				
				objItemLine.ItemDescription = strDescription;
				objItemLine.LineQuantity = Convert.ToDecimal(sngQuantity);
				// The price arrives as a string and is parsed with the current culture.
				objItemLine.UnitSellingPrice = Convert.ToDecimal(strUnitPrice);
				//To make sure to pick up the correct tax code ID TradeLedger.Trader.DefaultTaxCode property to determine correct tax CODE (not rate)
				
				
				string strTaxRate = Convert.ToString(sngTaxRate);
				// The tax rate is turned into a string for TaxCodeGet, which takes it by ref; the
				// value is then read back into the caller's sngTaxRate.
				string strTaxField = "TaxRate";
				string strFilterEquals = "=";
				Sage.Accounting.TaxModule.TaxCode objTaxCode = TaxCodeGet(ref strTaxRate, ref strTaxField, ref strFilterEquals);
				sngTaxRate = Convert.ToSingle(strTaxRate);
				
				
				if (blnOverideTax)
				{
					// With the override, the customer's default tax code replaces the code found
					// by rate; a null result leaves the line's tax code unset by this method.
					objTaxCode = objSOPOrder.Customer.DefaultTaxCode;
				}
				
				if ((objTaxCode != null))
				{
					objItemLine.TaxCode = objTaxCode;
				}
				
				Sage.ObjectStore.PersistentObjectTransaction trans = new Sage.ObjectStore.PersistentObjectTransaction();
				try
				{
					objItemLine.Post(objSOPLedger.Setting.RecordCancelledOrdLines);
					trans.Commit();
				}
				finally
				{
					trans.Dispose();
				}
				
				objSOPOrder.Lines.Add(objItemLine);
				
				
			}
			catch (Exception ex)
			{
				
				Exception excp = ex;
				
				ErrorHandler("Fatal Error adding a Free Text Item Line to Sales Order in Sage 200 for '" + strDescription + "'.", ref excp);
				
				return;
			}
			finally
			{
			}
			
		}
		
		/// <summary>Add an Additional Charge Line to an already added SOP Order</summary>
		private void SOPItemLineChargeAdd(Sage.Accounting.SOP.SOPOrderReturn objSOPOrder, ref string strCode, ref string strDescription, ref float sngPrice, ref float sngCost, ref float sngTaxRate, ref bool blntaxable, ref Sage.Accounting.TaxModule.TaxCode objTaxCode, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue(false)] ref bool blnOverideTax)
		{
			try
			{
				
				// The charge and tax steps mirror the stock line, but this line type has no ledger
				// argument and Post is called without the cancelled-lines setting.
				Sage.Accounting.SOP.SOPAdditionalChargeLine objItemLine = new Sage.Accounting.SOP.SOPAdditionalChargeLine();
				
				objItemLine.SOPOrderReturn = objSOPOrder;
				
				Sage.Accounting.SOP.SOPAdditionalCharges colCharges = new Sage.Accounting.SOP.SOPAdditionalCharges();
				// Charges are filtered by Code equal to strCode, and only the first match is used.
				colCharges.Query.Filters.Add(new Sage.ObjectStore.Filter("Code", strCode));
				
				
				Sage.Accounting.SOP.SOPAdditionalCharge objCharge = colCharges.First;
				
				// When no charge matches, nothing is posted or added and no error is reported to
				// the caller.
				if (objCharge != null)
				{
					objItemLine.StoredCharge = objCharge;
					objItemLine.ItemDescription = strDescription;
					objItemLine.ChargeValue = Convert.ToDecimal(sngPrice);
					objItemLine.CostPrice = Convert.ToDecimal(sngCost);
					if (blntaxable)
					{
						if (objTaxCode != null)
						{
							objItemLine.TaxCode = objTaxCode;
						}
					}
					else
					{
						//Tax Free like Export Zero Percent
						string strZeroRate = "0";
						string strTaxField = "TaxRate";
						string strFilterEquals = "=";
						// Same zero-rate lookup as for untaxed stock lines; if no code matches,
						// the line keeps the tax code it already has.
						Sage.Accounting.TaxModule.TaxCode objTaxFreeCode = TaxCodeGet(ref strZeroRate, ref strTaxField, ref strFilterEquals);
						if ((objTaxFreeCode != null))
						{
							objItemLine.TaxCode = objTaxFreeCode;
						}
					}
					
					Sage.ObjectStore.PersistentObjectTransaction trans = new Sage.ObjectStore.PersistentObjectTransaction();
					try
					{
						objItemLine.Post();
						trans.Commit();
					}
					finally
					{
						trans.Dispose();
					}
					
					objSOPOrder.Lines.Add(objItemLine);
					
				}
				
			}
			catch (Exception ex)
			{
				
				Exception excp = ex;
				
				ErrorHandler("Fatal Error adding a Charge Item Line to Sales Order in Sage 200 for Charge Code '" + strCode + "'.", ref excp);
				
				return;
			}
			finally
			{
			}
			
		}
		
		/// <summary>Add a Comment Line to an already added SOP Order</summary>
		private void SOPItemLineCommentAdd(Sage.Accounting.SOP.SOPOrderReturn objSOPOrder, Sage.Accounting.SOP.SOPLedger objSOPLedger, ref string strComment)
		{
			try
			{
				
				Sage.Accounting.SOP.SOPCommentLine objItemLine = new Sage.Accounting.SOP.SOPCommentLine();
				
				objItemLine.SOPOrderReturn = objSOPOrder;
				
				objItemLine.ItemDescription = strComment;
				// The comment is marked to appear on customer documents.
				objItemLine.ShowOnCustomerDocs = true;
				
				Sage.ObjectStore.PersistentObjectTransaction trans = new Sage.ObjectStore.PersistentObjectTransaction();
				try
				{
					// Posted in its own transaction, like the other line types, before being added
					// to the order's Lines.
					objItemLine.Post();
					trans.Commit();
				}
				finally
				{
					trans.Dispose();
				}
				
				objSOPOrder.Lines.Add(objItemLine);
				
				
			}
			catch (Exception ex)
			{
				
				Exception excp = ex;
				
				ErrorHandler("Fatal Error adding a Comment Item Line to Sales Order in Sage 200 for Comment '" + strComment + "'.", ref excp);
				
				return;
			}
			finally
			{
			}
			
		}



		
		/// <summary>Count the number of Purchase Orders that are available, giving and option to pass in a filter field and filter value</summary>
		public int PurchaseOrderCount(ref string strField, ref string strValue, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("=")] ref string strFilter)
		{
			Sage.Accounting.POP.POPOrders colPurchaseOrders;
			
			int functionReturnValue = 0;
			
			colPurchaseOrders = new Sage.Accounting.POP.POPOrders();
			// FilterGet turns the operator string, "=" by default, into the filter's comparison;
			// for example field "SupplierReference" with value "A1" counts orders whose field
			// equals "A1".
			colPurchaseOrders.Query.Filters.Add(new Sage.ObjectStore.Filter(strField, FilterGet(ref strFilter), strValue));
			// Find must run before Count so the count reflects the filtered query.
			colPurchaseOrders.Find();
			functionReturnValue = colPurchaseOrders.Count;
			
			return functionReturnValue;
		}



		/// <summary>
		/// Deletes every purchase order matching the filter and returns true whenever it finishes;
		/// errors from Find or Delete are not caught and reach the caller.
		/// </summary>
		public bool PurchaseOrderDelete(ref string strField, ref string strValue, [System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.DefaultParameterValue("=")] ref string strFilter)
		{
			Sage.Accounting.POP.POPOrders colPurchaseOrders;
			
			bool functionReturnValue = false;
			
			
			colPurchaseOrders = new Sage.Accounting.POP.POPOrders();
			// The same filter building as PurchaseOrderCount, so the two methods match the same
			// orders for the same arguments.
			colPurchaseOrders.Query.Filters.Add(new Sage.ObjectStore.Filter(strField, FilterGet(ref strFilter), strValue));
			colPurchaseOrders.Find();
			
			if (colPurchaseOrders.Count > 0)
			{
				foreach (Sage.Accounting.POP.POPOrder oPurchaseOrder in colPurchaseOrders)
				{
					// The loop stops early once IsEmpty reports the collection is empty after a
					// delete.
					oPurchaseOrder.Delete();
					
					if (colPurchaseOrders.IsEmpty)
					{
						break;
					}
					
				}
			}
			
			
			// True is returned even when no order matched.
			functionReturnValue = true;
			
			return functionReturnValue;
		}
		
	}
}
