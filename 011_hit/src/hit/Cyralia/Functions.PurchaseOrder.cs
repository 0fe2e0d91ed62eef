/*
 * Creates and posts a purchase order for one supplier from a hit.Document.Document, returning true
 * only when the order is posted and its transaction committed. The supplier is looked up by exact
 * name, and the header dates and analysis codes are copied onto a new POPOrder, which is then
 * saved and locked. Only document lines whose VendorName matches the supplier are turned into
 * order lines, with each line type gated by its own transfer flag and costs scaled by the order's
 * exchange rate. The order is then confirmed and posted inside a PersistentObjectTransaction, and
 * the posted document number is handed back through strDocumentNo. Every failure is passed to
 * ErrorHandler and cancels the order rather than being thrown to the caller.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Sage.ObjectStore;
using Sage.Accounting;
using Sage.Accounting.SalesLedger;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.SystemManager;
using Sage.Accounting.POP;
using Sage.Accounting.SOP;
using hit.Document;

#pragma warning disable 219, RECS0083, 168

namespace hit.Cyralia
{
	public partial class Functions : hit.Cyralia.Connection
	{
		
		public bool PurchaseOrderCreate(ref hit.Document.Document doc, ref string strSupplierName, ref string strDocumentNo, [Optional, DefaultParameterValue(false)] ref bool blnChangeSign, [Optional, DefaultParameterValue(false)] ref bool blnTransferExcludeLines, [Optional, DefaultParameterValue(true)] ref bool blnTransferDontPrintLines, [Optional, DefaultParameterValue(false)] ref bool blnTransferComments, [Optional, DefaultParameterValue(false)] ref bool blnTransferGroupHeaders, [Optional, DefaultParameterValue(false)] ref bool blnTransferSubTotals, [Optional, DefaultParameterValue(false)] ref bool blnTransferRunningSubTotals, [Optional, DefaultParameterValue(false)] ref bool blnTransferCharges, [Optional, DefaultParameterValue(false)] ref bool blnTransferDiscounts, [Optional, DefaultParameterValue(false)] ref bool blnTransferZeroQuantity, [Optional, DefaultParameterValue(false)] ref bool blnTransferZeroPrice, [Optional, DefaultParameterValue(false)] ref bool blnOverrideDeliveryAddress, [Optional, DefaultParameterValue(false)] ref bool blnOverrideDescription, [Optional, DefaultParameterValue(false)] ref bool blnOverrideCost, [Optional, DefaultParameterValue("")] ref string strPreferredWarehouse, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax, [Optional, DefaultParameterValue(false)] ref bool blnUseAlternatePriceFields)
		{
			POPOrder objOrder = default(POPOrder);
			Sage.Accounting.Common.ActiveLock objActiveLock = default(Sage.Accounting.Common.ActiveLock);
			PersistentObjectTransaction objTransaction = default(PersistentObjectTransaction);
			// Stays false unless the commit succeeds. Every error path either leaves it false or
			// sets it back to false.
			bool functionReturnValue = false;
			int intCount = 0;
			string strErrorMessage = "";
			double dblExchangeRate = 0;
			
			functionReturnValue = false;
			objActiveLock = null;
			objOrder = null;
			try
			{
				// Reset to true for each product line. A line is added only if none of the
				// exclusion filters clears it.
				bool blnTransactionSet = true;
				// Becomes false only when Post throws. This is what stops the commit and the
				// success result.
				bool blnDocumentCreated = true;
				// Create Order
				objOrder = new Sage.Accounting.POP.POPOrder();
				
				// One ledger instance is shared by every line-add call and by the auto-numbering
				// check before posting.
				Sage.Accounting.POP.POPLedger oPOPLedger = Sage.Accounting.POP.POPLedger.CreateNew();
				
				string strSearchField = "Name";
				string strSearchOperator = "=";
				Sage.Accounting.PurchaseLedger.Supplier objSupplier = default(Sage.Accounting.PurchaseLedger.Supplier);
				// The match is an exact "=" on the supplier's Name field. A null result sends
				// control to the throw in the else branch, so no order is saved.
				objSupplier = SupplierGet(ref strSupplierName, ref strSearchField, ref strSearchOperator);
				if (objSupplier != null)
				{
					//Set Header
					objOrder.Supplier = objSupplier;
					objOrder.DocumentDate = doc.DocumentDate;
					objOrder.RequestedDeliveryDate = doc.DueDate;
					
					// The rate is read only after Supplier is assigned, so it comes from the order
					// as set up for that supplier. Every cost and subtotal below is multiplied by
					// it. For example, a UnitCost of 10.005 at a rate of 1.2 gives 12.006, which
					// rounds to 12.01.
					dblExchangeRate = System.Convert.ToDouble(objOrder.ExchangeRate);
					// When this flag is set the rate is forced to 1, so document amounts pass
					// through unconverted apart from rounding to 2 places.
					if (blnUseAlternatePriceFields)
					{
						dblExchangeRate = 1;
					}
					// Empty or null notes leave the order's existing analysis code untouched.
					// Non-empty notes are cut to their first 60 characters.
					if (!string.IsNullOrEmpty(doc.PurchaseNotes01))
					{
						objOrder.AnalysisCode1 = Strings.Left(doc.PurchaseNotes01, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes02))
					{
						objOrder.AnalysisCode2 = Strings.Left(doc.PurchaseNotes02, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes03))
					{
						objOrder.AnalysisCode3 = Strings.Left(doc.PurchaseNotes03, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes04))
					{
						objOrder.AnalysisCode4 = Strings.Left(doc.PurchaseNotes04, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes05))
					{
						objOrder.AnalysisCode5 = Strings.Left(doc.PurchaseNotes05, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes06))
					{
						objOrder.AnalysisCode6 = Strings.Left(doc.PurchaseNotes06, 60);
					}
					// The comparison here is case-sensitive. Any note longer than 60 characters
					// never equals its stored 60-character prefix, so that prefix is assigned
					// again.
					if (!string.IsNullOrEmpty(doc.PurchaseNotes01) && (string.Compare(doc.PurchaseNotes01, objOrder.AnalysisCode1, false) != 0))
					{
						objOrder.AnalysisCode1 = Strings.Left(doc.PurchaseNotes01, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes02) && (string.Compare(doc.PurchaseNotes02, objOrder.AnalysisCode2, false) != 0))
					{
						objOrder.AnalysisCode2 = Strings.Left(doc.PurchaseNotes02, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes03) && (string.Compare(doc.PurchaseNotes03, objOrder.AnalysisCode3, false) != 0))
					{
						objOrder.AnalysisCode3 = Strings.Left(doc.PurchaseNotes03, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes04) && (string.Compare(doc.PurchaseNotes04, objOrder.AnalysisCode4, false) != 0))
					{
						objOrder.AnalysisCode4 = Strings.Left(doc.PurchaseNotes04, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes05) && (string.Compare(doc.PurchaseNotes05, objOrder.AnalysisCode5, false) != 0))
					{
						objOrder.AnalysisCode5 = Strings.Left(doc.PurchaseNotes05, 60);
					}
					if (!string.IsNullOrEmpty(doc.PurchaseNotes06) && (string.Compare(doc.PurchaseNotes06, objOrder.AnalysisCode6, false) != 0))
					{
						objOrder.AnalysisCode6 = Strings.Left(doc.PurchaseNotes06, 60);
					}

					
					
					// The header is saved before the lock is taken, and both happen before any
					// line is added to the order.
					objOrder.Update();
					// This lock is held through posting and released only in the outer finally
					// block.
					objActiveLock = Sage.Accounting.Application.Lock(objOrder);
					
					//Add Lines.
					for (intCount = 0; intCount <= (doc.NumLineItems - 1); ++intCount)
					{
						// The comparison ignores case. Lines for other vendors are skipped, so one
						// document can feed several orders, one call per supplier.
						if (string.Compare(doc.get_LineItems(intCount).VendorName, strSupplierName, true) == 0)
						{
							switch ((long) (doc.get_LineItems(intCount).LineType))
							{
								case (long) (hit.Document.hitLineType.hitProduct):
									blnTransactionSet = true;
									// The non-short-circuit & and | operators evaluate every
									// filter. A line is dropped if any one of them fails, for
									// example a DontPrint line when blnTransferDontPrintLines is
									// false.
									if (doc.get_LineItems(intCount).Exclude & !blnTransferExcludeLines)
									{
										blnTransactionSet = false;
									}
									if (doc.get_LineItems(intCount).DontPrint & !blnTransferDontPrintLines)
									{
										blnTransactionSet = false;
									}
									// A zero in either factor counts as zero quantity, since the
									// ordered quantity is their product.
									if ((doc.get_LineItems(intCount).Quantity == 0 | doc.get_LineItems(intCount).QuantityGroupMultiplier == 0) & !blnTransferZeroQuantity)
									{
										blnTransactionSet = false;
									}
									if (doc.get_LineItems(intCount).NetPrice == 0 & !blnTransferZeroPrice)
									{
										blnTransactionSet = false;
									}
									if (blnTransactionSet)
									{
										if (blnChangeSign)
										{
											hit.Document.LineItem lineItem = doc.get_LineItems(intCount);
											string strCodeSales = lineItem.CodeSales;
											string strShortNameSales = lineItem.ShortNameSales;
											// This is the total ordered quantity. For example, a
											// Quantity of 3 with a QuantityGroupMultiplier of 4
											// gives 12.
											float sngQuantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
											// The sign is flipped before conversion. For example,
											// a UnitCost of 8.5 at a rate of 1 becomes -8.50.
											float sngUnitCost = System.Convert.ToSingle(Math.Round(-lineItem.UnitCost * dblExchangeRate, 2));
											float sngTaxRate = lineItem.TaxRate;
											float sngLineDiscount = 0;
											string strNotes01 = lineItem.PurchaseNotes01;
											string strNotes02 = lineItem.PurchaseNotes02;
											string strNotes03 = lineItem.PurchaseNotes03;
											string strNotes04 = lineItem.PurchaseNotes04;
											string strNotes05 = lineItem.PurchaseNotes05;
											string strNotes06 = lineItem.PurchaseNotes06;
											// Fields are copied into locals because they are
											// passed by ref. Whatever values the callee leaves in
											// them are written back to the line item on the
											// following lines.
											POPItemLineStandardAdd(objOrder, oPOPLedger, ref doc, ref blnOverrideDeliveryAddress, ref blnOverrideDescription, ref blnOverrideCost, ref strCodeSales, ref strShortNameSales, ref sngQuantity, ref sngUnitCost, ref sngTaxRate, ref sngLineDiscount, ref strPreferredWarehouse, ref blnOverideTax, ref strNotes01, ref strNotes02, ref strNotes03, ref strNotes04, ref strNotes05, ref strNotes06);
											lineItem.PurchaseNotes06 = strNotes06;
											lineItem.PurchaseNotes05 = strNotes05;
											lineItem.PurchaseNotes04 = strNotes04;
											lineItem.PurchaseNotes03 = strNotes03;
											lineItem.PurchaseNotes02 = strNotes02;
											lineItem.PurchaseNotes01 = strNotes01;
											lineItem.TaxRate = sngTaxRate;
											lineItem.ShortNameSales = strShortNameSales;
											lineItem.CodeSales = strCodeSales;
										}
										else
										{
											hit.Document.LineItem lineItem = doc.get_LineItems(intCount);
											string strCodeSales = lineItem.CodeSales;
											string strShortNameSales = lineItem.ShortNameSales;
											float sngQuantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
											// This branch matches the one above except that the
											// cost keeps its sign.
											float sngUnitCost = System.Convert.ToSingle(Math.Round(lineItem.UnitCost * dblExchangeRate, 2));
											float sngTaxRate = lineItem.TaxRate;
											float sngLineDiscount = 0;
											string strNotes01 = lineItem.PurchaseNotes01;
											string strNotes02 = lineItem.PurchaseNotes02;
											string strNotes03 = lineItem.PurchaseNotes03;
											string strNotes04 = lineItem.PurchaseNotes04;
											string strNotes05 = lineItem.PurchaseNotes05;
											string strNotes06 = lineItem.PurchaseNotes06;
											POPItemLineStandardAdd(objOrder, oPOPLedger, ref doc, ref blnOverrideDeliveryAddress, ref blnOverrideDescription, ref blnOverrideCost, ref strCodeSales, ref strShortNameSales, ref sngQuantity, ref sngUnitCost, ref sngTaxRate, ref sngLineDiscount, ref strPreferredWarehouse, ref blnOverideTax, ref strNotes01, ref strNotes02, ref strNotes03, ref strNotes04, ref strNotes05, ref strNotes06);
											lineItem.PurchaseNotes06 = strNotes06;
											lineItem.PurchaseNotes05 = strNotes05;
											lineItem.PurchaseNotes04 = strNotes04;
											lineItem.PurchaseNotes03 = strNotes03;
											lineItem.PurchaseNotes02 = strNotes02;
											lineItem.PurchaseNotes01 = strNotes01;
											lineItem.TaxRate = sngTaxRate;
											lineItem.ShortNameSales = strShortNameSales;
											lineItem.CodeSales = strCodeSales;
										}
									}
									break;
								case (long) (hit.Document.hitLineType.hitComment):
									if (blnTransferComments)
									{
										// Only the line's text is passed, so quantity and cost are
										// ignored for comment lines.
										hit.Document.LineItem lineItem = doc.get_LineItems(intCount);
										string strShortNameSales = lineItem.ShortNameSales;
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strShortNameSales);
										lineItem.ShortNameSales = strShortNameSales;
									}
									break;
								case (long) (hit.Document.hitLineType.hitSubTotal):
									if (blnTransferSubTotals)
									{
										// strErrorMessage is reused here as the comment text
										// rather than as an error message.
										strErrorMessage = doc.get_LineItems(intCount).ShortNameSales;
										// The text becomes the line name followed by its converted
										// NetCost in brackets, formatted as currency by
										// FormatCurrency with 2 decimals. For example, "Section A"
										// with a NetCost of 99.994 at a rate of 1 shows as
										// "Section A (99.99)" with the local currency symbol.
										strErrorMessage = strErrorMessage + " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(intCount).NetCost * dblExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strErrorMessage);
									}
									break;
								case (long) (hit.Document.hitLineType.hitRunningSubTotal):
									if (blnTransferRunningSubTotals)
									{
										
										strErrorMessage = doc.get_LineItems(intCount).ShortNameSales;
										// Running subtotals are written with the same
										// name-plus-currency format as plain subtotals.
										strErrorMessage = strErrorMessage + " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(intCount).NetCost * dblExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strErrorMessage);
									}
									break;
								case (long) (hit.Document.hitLineType.hitFreeTextCharge):
									if (blnTransferCharges)
									{
										if (blnChangeSign)
										{
											hit.Document.LineItem lineItem = doc.get_LineItems(intCount);
											string strCodeSales = lineItem.CodeSales;
											string strShortNameSales = lineItem.ShortNameSales;
											// Charges use NetCost, the line's total, rather than a
											// unit cost, and no quantity is passed.
											float sngNetCost = System.Convert.ToSingle(Math.Round(-lineItem.NetCost * dblExchangeRate, 2));
											float sngTaxRate = lineItem.TaxRate;
											POPItemLineChargeAdd(objOrder, ref strCodeSales, ref strShortNameSales, ref sngNetCost, ref sngTaxRate, ref blnOverideTax);
											lineItem.TaxRate = sngTaxRate;
											lineItem.ShortNameSales = strShortNameSales;
											lineItem.CodeSales = strCodeSales;
										}
										else
										{
											hit.Document.LineItem lineItem = doc.get_LineItems(intCount);
											string strCodeSales = lineItem.CodeSales;
											string strShortNameSales = lineItem.ShortNameSales;
											float sngNetCost = System.Convert.ToSingle(Math.Round(lineItem.NetCost * dblExchangeRate, 2));
											float sngTaxRate = lineItem.TaxRate;
											POPItemLineChargeAdd(objOrder, ref strCodeSales, ref strShortNameSales, ref sngNetCost, ref sngTaxRate, ref blnOverideTax);
											lineItem.TaxRate = sngTaxRate;
											lineItem.ShortNameSales = strShortNameSales;
											lineItem.CodeSales = strCodeSales;
										}
									}
									break;
								case (long) (hit.Document.hitLineType.hitFreeTextDiscount):
									if (blnTransferDiscounts)
									{
										if (blnChangeSign)
										{
											hit.Document.LineItem lineItem = doc.get_LineItems(intCount);
											string strShortNameSales = lineItem.ShortNameSales;
											float sngQuantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
											// The discount amount is passed as a string produced
											// by Convert.ToString, in the current culture's number
											// format, while quantity is still passed as a number.
											string strNetCost = System.Convert.ToString(Math.Round(-lineItem.NetCost * dblExchangeRate, 2));
											float sngTaxRate = lineItem.TaxRate;
											POPItemLineFreeTextAdd(objOrder, oPOPLedger, ref strShortNameSales, ref sngQuantity, ref strNetCost, ref sngTaxRate, ref blnOverideTax);
											lineItem.TaxRate = sngTaxRate;
											lineItem.ShortNameSales = strShortNameSales;
										}
										else
										{
											hit.Document.LineItem lineItem = doc.get_LineItems(intCount);
											string strShortNameSales = lineItem.ShortNameSales;
											float sngQuantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
											// This branch differs from the one above only in
											// keeping the sign of the discount amount.
											string strNetCost = System.Convert.ToString(Math.Round(lineItem.NetCost * dblExchangeRate, 2));
											float sngTaxRate = lineItem.TaxRate;
											POPItemLineFreeTextAdd(objOrder, oPOPLedger, ref strShortNameSales, ref sngQuantity, ref strNetCost, ref sngTaxRate, ref blnOverideTax);
											lineItem.TaxRate = sngTaxRate;
											lineItem.ShortNameSales = strShortNameSales;
										}
									}
									break;
								case (long) (hit.Document.hitLineType.hitGroupHeader):
									
									if (blnTransferGroupHeaders)
									{
										strErrorMessage = doc.get_LineItems(intCount).ShortNameSales;
										// A group header becomes a comment line with the same
										// bracketed currency total as subtotals.
										strErrorMessage = strErrorMessage + " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(intCount).NetCost * dblExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strErrorMessage);
									}
									break;
							}
						}
					}
					
					//confirm the orders
					objOrder.Confirm();
					// This transaction wraps posting. It is committed only when Post succeeds and
					// is disposed in the finally block either way.
					objTransaction = new Sage.ObjectStore.PersistentObjectTransaction();
					try
					{
						// When the ledger auto-generates numbers, or the document code is "NEW" in
						// any letter case, Sage's number is kept. Otherwise doc.Code becomes the
						// order number.
						if (oPOPLedger.Setting.AutoGenOrderReturnNos | string.Compare(doc.Code, "NEW", true) == 0)
						{
							// Do Nothing
						}
						else
						{
							objOrder.DocumentNo = doc.Code;
						}
						try
						{
							// A posting failure is handled here so that the transaction is not
							// committed. Control then falls through with blnDocumentCreated false,
							// and the method returns false.
							objOrder.Post();
						}
						catch (Exception exc)
						{
							blnDocumentCreated = false;
							ErrorHandler("Fatal Error posting the Purchase Order to Sage 200.", ref exc);
							objOrder.Cancel(true);
						}
						if (blnDocumentCreated)
						{
							objTransaction.Commit();
							// The ref parameter is updated only on success, with the number the
							// order holds after posting. That is doc.Code unless auto-numbering
							// applied.
							strDocumentNo = objOrder.DocumentNo;
							functionReturnValue = true;
						}
					}
					catch (Exception exc)
					{
						// This catch covers failures in numbering or commit. Posting failures are
						// handled by the inner catch instead.
						ErrorHandler("Fatal Error committing the Purchase Order to Sage 200.", ref exc);
						objOrder.Cancel(true);
						functionReturnValue = false;
					}
					finally
					{
						objTransaction.Dispose();
					}
				}
				else
				{
					// A missing supplier becomes an exception so that the outer catch reports it
					// through ErrorHandler. The caller sees only a false result.
					throw new ApplicationException("The Supplier Account for '" + strSupplierName + "' could not be found in Sage. The Purchase Order Document will not be created.");
				}
			}
			catch (Exception exc)
			{
				// Any error before or during line building lands here. The order already exists at
				// this point, so it is cancelled before the error is reported.
				objOrder.Cancel(true);
				ErrorHandler("Fatal Error creating the Purchase Order to Sage 200.", ref exc);
				functionReturnValue = false;
			}
			finally
			{
				// The lock is null when failure happened before the order was saved and locked,
				// for example when the supplier was not found.
				if (objActiveLock != null)
				{
					objActiveLock.Dispose();
				}
			}
			
			return functionReturnValue;
		}
		
		
		
	}
}
