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
		
		/// <summary>
		/// Builds one purchase order for the supplier whose account name equals strSupplierName,
		/// from the document lines whose VendorName matches it without regard to case. Returns true
		/// and sets strDocumentNo only when posting and commit both succeed; any failure is
		/// reported through ErrorHandler and yields false, and the order is cancelled where
		/// possible.
		/// </summary>
		public bool PurchaseOrderCreate(ref hit.Document.Document doc, ref string strSupplierName, ref string strDocumentNo, [Optional, DefaultParameterValue(false)] ref bool blnChangeSign, [Optional, DefaultParameterValue(false)] ref bool blnTransferExcludeLines, [Optional, DefaultParameterValue(true)] ref bool blnTransferDontPrintLines, [Optional, DefaultParameterValue(false)] ref bool blnTransferComments, [Optional, DefaultParameterValue(false)] ref bool blnTransferGroupHeaders, [Optional, DefaultParameterValue(false)] ref bool blnTransferSubTotals, [Optional, DefaultParameterValue(false)] ref bool blnTransferRunningSubTotals, [Optional, DefaultParameterValue(false)] ref bool blnTransferCharges, [Optional, DefaultParameterValue(false)] ref bool blnTransferDiscounts, [Optional, DefaultParameterValue(false)] ref bool blnTransferZeroQuantity, [Optional, DefaultParameterValue(false)] ref bool blnTransferZeroPrice, [Optional, DefaultParameterValue(false)] ref bool blnOverrideDeliveryAddress, [Optional, DefaultParameterValue(false)] ref bool blnOverrideDescription, [Optional, DefaultParameterValue(false)] ref bool blnOverrideCost, [Optional, DefaultParameterValue("")] ref string strPreferredWarehouse, [Optional, DefaultParameterValue(false)] ref bool blnOverideTax, [Optional, DefaultParameterValue(false)] ref bool blnUseAlternatePriceFields)
		{
			POPOrder objOrder = default(POPOrder);
			Sage.Accounting.Common.ActiveLock objActiveLock = default(Sage.Accounting.Common.ActiveLock);
			PersistentObjectTransaction objTransaction = default(PersistentObjectTransaction);
			bool functionReturnValue = false;
			int intCount = 0;
			string strErrorMessage = "";
			double dblExchangeRate = 0;
			
			functionReturnValue = false;
			objActiveLock = null;
			objOrder = null;
			try
			{
				bool blnTransactionSet = true;
				bool blnDocumentCreated = true;
				// Create Order
				objOrder = new Sage.Accounting.POP.POPOrder();
				
				Sage.Accounting.POP.POPLedger oPOPLedger = Sage.Accounting.POP.POPLedger.CreateNew();
				
				string strSearchField = "Name";
				string strSearchOperator = "=";
				Sage.Accounting.PurchaseLedger.Supplier objSupplier = default(Sage.Accounting.PurchaseLedger.Supplier);
				objSupplier = SupplierGet(ref strSupplierName, ref strSearchField, ref strSearchOperator);
				if (objSupplier != null)
				{
					//Set Header
					objOrder.Supplier = objSupplier;
					objOrder.DocumentDate = doc.DocumentDate;
					objOrder.RequestedDeliveryDate = doc.DueDate;
					
					// The order's own exchange rate converts document costs into the supplier
					// currency. With the alternate price fields it is forced to 1, so costs pass
					// through unchanged. For example, a unit cost of 10.00 at a rate of 1.25
					// becomes 12.50.
					dblExchangeRate = System.Convert.ToDouble(objOrder.ExchangeRate);
					if (blnUseAlternatePriceFields)
					{
						dblExchangeRate = 1;
					}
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
					// These checks only rewrite a code when the value read back differs from the
					// note. That happens when the note is longer than 60 characters, so the
					// truncated text is assigned again and the result does not change. For an
					// empty note the code the supplier gave the order is left as it was.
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

					
					
					// The header must be saved before the order can be locked and before lines are
					// added to it.
					objOrder.Update();
					objActiveLock = Sage.Accounting.Application.Lock(objOrder);
					
					//Add Lines.
					for (intCount = 0; intCount <= (doc.NumLineItems - 1); ++intCount)
					{
						// Only lines for this supplier are carried over, so one sales document can
						// feed separate orders for several suppliers.
						if (string.Compare(doc.get_LineItems(intCount).VendorName, strSupplierName, true) == 0)
						{
							switch ((long) (doc.get_LineItems(intCount).LineType))
							{
								case (long) (hit.Document.hitLineType.hitProduct):
									blnTransactionSet = true;
									// Any single filter that fails drops the line; each option
									// relaxes only its own test. A zero group multiplier counts as
									// zero quantity, because the quantity sent is Quantity ×
									// QuantityGroupMultiplier (3 × 4 = 12).
									if (doc.get_LineItems(intCount).Exclude & !blnTransferExcludeLines)
									{
										blnTransactionSet = false;
									}
									if (doc.get_LineItems(intCount).DontPrint & !blnTransferDontPrintLines)
									{
										blnTransactionSet = false;
									}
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
										// With blnChangeSign the cost is negated before conversion
										// and rounding to 2 places, so a cost of 10.00 at a rate
										// of 1 is sent as -10.00. The quantity keeps its sign.
										if (blnChangeSign)
										{
											hit.Document.LineItem withBlock = doc.get_LineItems(intCount);
											string strCodeSales = withBlock.CodeSales;
											string strShortNameSales = withBlock.ShortNameSales;
											float sngQuantity = withBlock.Quantity * withBlock.QuantityGroupMultiplier;
											float sngUnitCost = System.Convert.ToSingle(Math.Round(-withBlock.UnitCost * dblExchangeRate, 2));
											float sngTaxRate = withBlock.TaxRate;
											float sngLineDiscount = 0;
											string strNotes01 = withBlock.PurchaseNotes01;
											string strNotes02 = withBlock.PurchaseNotes02;
											string strNotes03 = withBlock.PurchaseNotes03;
											string strNotes04 = withBlock.PurchaseNotes04;
											string strNotes05 = withBlock.PurchaseNotes05;
											string strNotes06 = withBlock.PurchaseNotes06;
											// The helper takes its values by ref, so locals are
											// passed and any changes are copied back to the
											// document line afterwards. The line discount is
											// always sent as 0.
											POPItemLineStandardAdd(objOrder, oPOPLedger, ref doc, ref blnOverrideDeliveryAddress, ref blnOverrideDescription, ref blnOverrideCost, ref strCodeSales, ref strShortNameSales, ref sngQuantity, ref sngUnitCost, ref sngTaxRate, ref sngLineDiscount, ref strPreferredWarehouse, ref blnOverideTax, ref strNotes01, ref strNotes02, ref strNotes03, ref strNotes04, ref strNotes05, ref strNotes06);
											withBlock.PurchaseNotes06 = strNotes06;
											withBlock.PurchaseNotes05 = strNotes05;
											withBlock.PurchaseNotes04 = strNotes04;
											withBlock.PurchaseNotes03 = strNotes03;
											withBlock.PurchaseNotes02 = strNotes02;
											withBlock.PurchaseNotes01 = strNotes01;
											withBlock.TaxRate = sngTaxRate;
											withBlock.ShortNameSales = strShortNameSales;
											withBlock.CodeSales = strCodeSales;
										}
										else
										{
											hit.Document.LineItem withBlock1 = doc.get_LineItems(intCount);
											string strCodeSales = withBlock1.CodeSales;
											string strShortNameSales = withBlock1.ShortNameSales;
											float sngQuantity = withBlock1.Quantity * withBlock1.QuantityGroupMultiplier;
											float sngUnitCost = System.Convert.ToSingle(Math.Round(withBlock1.UnitCost * dblExchangeRate, 2));
											float sngTaxRate = withBlock1.TaxRate;
											float sngLineDiscount = 0;
											string strNotes01 = withBlock1.PurchaseNotes01;
											string strNotes02 = withBlock1.PurchaseNotes02;
											string strNotes03 = withBlock1.PurchaseNotes03;
											string strNotes04 = withBlock1.PurchaseNotes04;
											string strNotes05 = withBlock1.PurchaseNotes05;
											string strNotes06 = withBlock1.PurchaseNotes06;
											POPItemLineStandardAdd(objOrder, oPOPLedger, ref doc, ref blnOverrideDeliveryAddress, ref blnOverrideDescription, ref blnOverrideCost, ref strCodeSales, ref strShortNameSales, ref sngQuantity, ref sngUnitCost, ref sngTaxRate, ref sngLineDiscount, ref strPreferredWarehouse, ref blnOverideTax, ref strNotes01, ref strNotes02, ref strNotes03, ref strNotes04, ref strNotes05, ref strNotes06);
											withBlock1.PurchaseNotes06 = strNotes06;
											withBlock1.PurchaseNotes05 = strNotes05;
											withBlock1.PurchaseNotes04 = strNotes04;
											withBlock1.PurchaseNotes03 = strNotes03;
											withBlock1.PurchaseNotes02 = strNotes02;
											withBlock1.PurchaseNotes01 = strNotes01;
											withBlock1.TaxRate = sngTaxRate;
											withBlock1.ShortNameSales = strShortNameSales;
											withBlock1.CodeSales = strCodeSales;
										}
									}
									break;
								case (long) (hit.Document.hitLineType.hitComment):
									if (blnTransferComments)
									{
										hit.Document.LineItem withBlock2 = doc.get_LineItems(intCount);
										string strShortNameSales = withBlock2.ShortNameSales;
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strShortNameSales);
										withBlock2.ShortNameSales = strShortNameSales;
									}
									break;
								// Subtotals, running subtotals and group headers are not priced
								// lines. They become comment lines that carry the description and
								// the converted NetCost formatted as currency with the regional
								// settings of the process. strErrorMessage is only used here as a
								// scratch buffer.
								case (long) (hit.Document.hitLineType.hitSubTotal):
									if (blnTransferSubTotals)
									{
										strErrorMessage = doc.get_LineItems(intCount).ShortNameSales;
										// The formatted amount is never sign-changed, even when
										// blnChangeSign is set.
										strErrorMessage = strErrorMessage + " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(intCount).NetCost * dblExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strErrorMessage);
									}
									break;
								case (long) (hit.Document.hitLineType.hitRunningSubTotal):
									if (blnTransferRunningSubTotals)
									{
										
										strErrorMessage = doc.get_LineItems(intCount).ShortNameSales;
										strErrorMessage = strErrorMessage + " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(intCount).NetCost * dblExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strErrorMessage);
									}
									break;
								// Charges pass their converted NetCost as the line value and have
								// no quantity.
								case (long) (hit.Document.hitLineType.hitFreeTextCharge):
									if (blnTransferCharges)
									{
										if (blnChangeSign)
										{
											hit.Document.LineItem withBlock3 = doc.get_LineItems(intCount);
											string strCodeSales = withBlock3.CodeSales;
											string strShortNameSales = withBlock3.ShortNameSales;
											float sngNetCost = System.Convert.ToSingle(Math.Round(-withBlock3.NetCost * dblExchangeRate, 2));
											float sngTaxRate = withBlock3.TaxRate;
											POPItemLineChargeAdd(objOrder, ref strCodeSales, ref strShortNameSales, ref sngNetCost, ref sngTaxRate, ref blnOverideTax);
											withBlock3.TaxRate = sngTaxRate;
											withBlock3.ShortNameSales = strShortNameSales;
											withBlock3.CodeSales = strCodeSales;
										}
										else
										{
											hit.Document.LineItem withBlock4 = doc.get_LineItems(intCount);
											string strCodeSales = withBlock4.CodeSales;
											string strShortNameSales = withBlock4.ShortNameSales;
											float sngNetCost = System.Convert.ToSingle(Math.Round(withBlock4.NetCost * dblExchangeRate, 2));
											float sngTaxRate = withBlock4.TaxRate;
											POPItemLineChargeAdd(objOrder, ref strCodeSales, ref strShortNameSales, ref sngNetCost, ref sngTaxRate, ref blnOverideTax);
											withBlock4.TaxRate = sngTaxRate;
											withBlock4.ShortNameSales = strShortNameSales;
											withBlock4.CodeSales = strCodeSales;
										}
									}
									break;
								// Discounts are added as free-text lines. The net cost is passed
								// as a string, so its decimal separator follows the current
								// culture.
								case (long) (hit.Document.hitLineType.hitFreeTextDiscount):
									if (blnTransferDiscounts)
									{
										if (blnChangeSign)
										{
											hit.Document.LineItem withBlock5 = doc.get_LineItems(intCount);
											string strShortNameSales = withBlock5.ShortNameSales;
											float sngQuantity = withBlock5.Quantity * withBlock5.QuantityGroupMultiplier;
											string strNetCost = System.Convert.ToString(Math.Round(-withBlock5.NetCost * dblExchangeRate, 2));
											float sngTaxRate = withBlock5.TaxRate;
											POPItemLineFreeTextAdd(objOrder, oPOPLedger, ref strShortNameSales, ref sngQuantity, ref strNetCost, ref sngTaxRate, ref blnOverideTax);
											withBlock5.TaxRate = sngTaxRate;
											withBlock5.ShortNameSales = strShortNameSales;
										}
										else
										{
											hit.Document.LineItem withBlock6 = doc.get_LineItems(intCount);
											string strShortNameSales = withBlock6.ShortNameSales;
											float sngQuantity = withBlock6.Quantity * withBlock6.QuantityGroupMultiplier;
											string strNetCost = System.Convert.ToString(Math.Round(withBlock6.NetCost * dblExchangeRate, 2));
											float sngTaxRate = withBlock6.TaxRate;
											POPItemLineFreeTextAdd(objOrder, oPOPLedger, ref strShortNameSales, ref sngQuantity, ref strNetCost, ref sngTaxRate, ref blnOverideTax);
											withBlock6.TaxRate = sngTaxRate;
											withBlock6.ShortNameSales = strShortNameSales;
										}
									}
									break;
								case (long) (hit.Document.hitLineType.hitGroupHeader):
									
									if (blnTransferGroupHeaders)
									{
										strErrorMessage = doc.get_LineItems(intCount).ShortNameSales;
										strErrorMessage = strErrorMessage + " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(intCount).NetCost * dblExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
										POPItemLineCommentAdd(objOrder, oPOPLedger, ref strErrorMessage);
									}
									break;
							}
						}
					}
					
					//confirm the orders
					objOrder.Confirm();
					objTransaction = new Sage.ObjectStore.PersistentObjectTransaction();
					try
					{
						// A document number is only forced onto the order when the ledger does not
						// auto-generate numbers and the document code is not "NEW" (compared
						// without regard to case); otherwise the number assigned by the system is
						// kept and returned.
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
							// A posting failure is handled here rather than by the outer catch so
							// that the order is cancelled and the transaction is never committed;
							// blnDocumentCreated keeps the commit from running after a failed
							// post.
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
							strDocumentNo = objOrder.DocumentNo;
							functionReturnValue = true;
						}
					}
					catch (Exception exc)
					{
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
					// An unknown supplier is thrown rather than returned, so the outer catch
					// cancels the unsaved order and reports the message.
					throw new ApplicationException("The Supplier Account for '" + strSupplierName + "' could not be found in Sage. The Purchase Order Document will not be created.");
				}
			}
			catch (Exception exc)
			{
				// objOrder is assigned before any step that can throw inside the try, so it is not
				// null here; Cancel(true) discards the order whether the failure came from the
				// supplier lookup, the header, the lines or the confirm.
				objOrder.Cancel(true);
				ErrorHandler("Fatal Error creating the Purchase Order to Sage 200.", ref exc);
				functionReturnValue = false;
			}
			finally
			{
				// The lock is only taken after the first Update, so it is null if the failure came
				// before that point; it is released on every path, including success.
				if (objActiveLock != null)
				{
					objActiveLock.Dispose();
				}
			}
			
			return functionReturnValue;
		}
		
		
		
	}
}
