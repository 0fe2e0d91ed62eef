/*
 * Turns a hit.Document into a confirmed and posted sales order through the Sage.Accounting SOP
 * classes. It finds the customer by the sold-to account, then fills in the header fields, delivery
 * address, tax code, discounts, exchange rate and analysis codes, and saves the header with
 * Update. Next it locks the order and walks the document's lines by type, handing each one to a
 * helper that adds an item, charge, free-text or comment line, and may add a shipping charge line.
 * Finally it confirms and posts the order inside a PersistentObjectTransaction and writes the
 * order number back to the document. Tolerated warnings are registered on the order before the
 * step that raises them and deleted after it. The catch blocks pass errors to ErrorHandler and
 * cancel the order instead of rethrowing.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace hit.Cyralia
{
	public partial class Functions : hit.Cyralia.Connection
	{
		
		
		/// <summary>
		/// Returns true only when the order was posted and its transaction committed. The options
		/// are ref because they are forwarded by ref to the lookup and line helpers, so any change
		/// a helper makes to them, such as the shipping code and description, reaches the caller.
		/// </summary>
		public bool SalesOrderCreate(ref hit.Document.Document doc,
			[Optional, DefaultParameterValue(false)] ref bool blnChangeSign,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferExcludeLines,
			[Optional, DefaultParameterValue(true)] ref bool blnTransferDontPrintLines,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferComments,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferGroupHeaders,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferSubTotals,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferRunningSubTotals,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferZeroQuantity,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferZeroPrice,
			[Optional, DefaultParameterValue(false)] ref bool blnOverrideDescription,
			[Optional, DefaultParameterValue(false)] ref bool blnOverridePrice,
			[Optional, DefaultParameterValue(false)] ref bool blnOverrideCost,
			[Optional, DefaultParameterValue("")] ref string strPreferredWarehouse,
			[Optional, DefaultParameterValue(false)] ref bool blnOverideTax,
			[Optional, DefaultParameterValue(false)] ref bool blnQWExchangeRate,
			[Optional, DefaultParameterValue(false)] ref bool blnUseAlternatePriceFields,
			[Optional, DefaultParameterValue("")] ref string strPromisedDeliveryDate,
			[Optional, DefaultParameterValue("")] ref string strRequestedDeliveryDate,
			[Optional, DefaultParameterValue(false)] ref bool blnIgnoreCustomerOnhold,
			[Optional, DefaultParameterValue(false)] ref bool blnOverrideNoFreeStock,
			[Optional, DefaultParameterValue(false)] ref bool blnIgnoreItemNotAvailable,
			[Optional, DefaultParameterValue(false)] ref bool blnUseInvoiceAddress,
			[Optional, DefaultParameterValue(false)] ref bool blnWriteVATNumber,
			[Optional, DefaultParameterValue(false)] ref bool blnWriteCountryCode,
			[Optional, DefaultParameterValue(false)] ref bool blnSuppressDeliveryDatePast,
			[Optional, DefaultParameterValue(true)] ref bool blnTransferShippingCost,
			[Optional, DefaultParameterValue("SHIPPING")] ref string strShippingCostCode,
			[Optional, DefaultParameterValue("Shipping Cost")] ref string strShippingCostDescription)
		{
			bool functionReturnValue = false;

			
			// Both objLock and sopOrder are declared outside the try so that the outer catch can
			// cancel the order and the finally can release the lock.
			Sage.Accounting.Common.ActiveLock objLock = default(Sage.Accounting.Common.ActiveLock);
			Sage.Accounting.SOP.SOPOrder sopOrder = null;
			bool blnStatus = false;
			// objLock stays null until the order has been updated and locked, so a failure before
			// that point skips the Dispose in the outer finally.
			objLock = null;
			sopOrder = null;

			try
			{
				
				// blnIten is recomputed for each standard line and decides whether that line is
				// transferred.
				bool blnIten = false;
				// The three flags below are passed to Confirm and Post. They start as true and
				// nothing in this method changes them.
				bool blnCfrm = true;
				bool blnPost = true;
				bool blnPrnt = true;
				// blnContinue first records whether the customer exists, and later whether posting
				// succeeded and the transaction may be committed.
				bool blnContinue = true;
				// warnType holds the warning type most recently added, so the matching
				// AllowableWarnings.Delete call can reuse it.
				Type warnType = default(Type);
				int i = 0;
				sopOrder = new Sage.Accounting.SOP.SOPOrder();
				
				Sage.Accounting.SalesLedger.Customer customer = default(Sage.Accounting.SalesLedger.Customer);
				Sage.Accounting.SalesLedger.Customers customers = default(Sage.Accounting.SalesLedger.Customers);
				// The one ledger instance is shared by the item, comment and free-text helpers,
				// and its settings decide whether Sage generates the order number.
				Sage.Accounting.SOP.SOPLedger sopLedger = Sage.Accounting.SOP.SOPLedger.CreateNew();
				// Sets EntryType to the enum's default (zero) value.
				sopOrder.EntryType = default(Sage.Accounting.SOP.SOPOrderEntryTypeEnum);
				customers = Sage.Accounting.SalesLedger.SalesModuleFactory.Factory.Fetch().Customers;
				// The customer is looked up by the sold-to company account. A null result sends
				// control to the else branch, which throws, and the outer catch reports that
				// exception.
				customer = (Sage.Accounting.SalesLedger.Customer) customers[doc.ContactSoldAddress.CompanyAccount];
				
				blnContinue = !(customer == null);
				
				// These warnings are registered before Customer and the delivery dates are
				// assigned, so an on-hold customer or a past date is tolerated from then on. The
				// inner finally removes them again.
				if (blnIgnoreCustomerOnhold)
				{
					warnType = typeof (Sage.Accounting.Exceptions.CustomerOnHoldException);
					Sage.Accounting.Application.AllowableWarnings.Add(sopOrder, warnType);
				}
				if (blnSuppressDeliveryDatePast)
				{
					warnType = typeof (Sage.Accounting.Exceptions.DeliveryDateIsInThePastException);
					Sage.Accounting.Application.AllowableWarnings.Add(sopOrder, warnType);
				}
				if (blnContinue)
				{
					sopOrder.Customer = customer;
					sopOrder.DocumentDate = doc.DocumentDate;
					// An empty date string leaves the order's own value in place. Text that is not
					// a date throws, and the outer catch reports it and cancels the order.
					if (!string.IsNullOrEmpty(strRequestedDeliveryDate))
					{
						if (Information.IsDate(strRequestedDeliveryDate))
						{
							sopOrder.RequestedDeliveryDate = Conversions.ToDate(strRequestedDeliveryDate);
						}
						else
						{
							throw new Exception("Writing Requested Delivery date failed (Invalid date).");
						}
					}
					if (!string.IsNullOrEmpty(strPromisedDeliveryDate))
					{
						if (Information.IsDate(strPromisedDeliveryDate))
						{
							sopOrder.PromisedDeliveryDate = Conversions.ToDate(strPromisedDeliveryDate);
						}
						else
						{
							throw new Exception("Writing Promised Delivery date failed (Invalid date).");
						}
					}
					sopOrder.CustomerDocumentNo = doc.CustomerPO;
					sopOrder.UseInvoiceAddress = blnUseInvoiceAddress;

                    // When the invoice address is used, this block is skipped completely, so
                    // neither the delivery address nor the tax code is written from the document.
                    if (!blnUseInvoiceAddress)
                    {
                        // Ship to address - start
                        if (blnWriteVATNumber)
                        {
                            sopOrder.SOPDocDelAddress.TaxNo = doc.VATNumber;
                        }
                        
                        
						// The country name is looked up against the Name field. CountryGet can
						// rewrite the name, and the rewritten name is copied back to the ship
						// contact.
						if (blnWriteCountryCode && !string.IsNullOrEmpty(doc.ContactShipAddress.Country))
						{
                            hit.CRM.Contact Contact = doc.ContactShipAddress;                            
							Sage.Accounting.SystemManager.CountryCode countryCode = default(Sage.Accounting.SystemManager.CountryCode);
							string country = Contact.Country;
							string fieldName = "Name";
							string comparison = "=";
							countryCode = this.CountryGet(ref country, ref fieldName, ref comparison);
							Contact.Country = country;
							if (countryCode != null)
							{
								sopOrder.SOPDocDelAddress.CountryCode = countryCode;
							}
							else
							{
								Exception countryException = new Exception();
								// A country that cannot be found is reported through ErrorHandler,
								// and the order goes on without a country code.
								ErrorHandler("Could not find a Country Code from Sage 200 for Country " + doc.ContactShipAddress.Country, ref countryException);
							}
						}
						//Fairly easy - write all fields in according to the corresponding DocDelAddress field
                        sopOrder.SOPDocDelAddress.PostalName = doc.ContactShipAddress.CompanyName;
                        sopOrder.SOPDocDelAddress.AddressLine1 = doc.ContactShipAddress.Address1;
                        sopOrder.SOPDocDelAddress.AddressLine2 = doc.ContactShipAddress.Address2;
                        sopOrder.SOPDocDelAddress.AddressLine3 = doc.ContactShipAddress.Address3;
						Sage.Accounting.SystemManager.SystemSetting sysSetting = Sage.Accounting.SystemManager.SystemSettingFactory.Factory.Fetch();
						
						// With segmented addresses, Address4 goes to City; otherwise it becomes
						// the fourth address line.
						if (Sage.Accounting.SystemManager.SystemSettingFactory.Factory.Fetch().UseSegmentedAddress)
						{
							sopOrder.SOPDocDelAddress.City = doc.ContactShipAddress.Address4;
						}
						else
						{
                            sopOrder.SOPDocDelAddress.AddressLine4 = doc.ContactShipAddress.Address4;
						}
                        sopOrder.SOPDocDelAddress.County = doc.ContactShipAddress.Address5;
                        sopOrder.SOPDocDelAddress.PostCode = doc.ContactShipAddress.Postcode;
                        sopOrder.SOPDocDelAddress.Country = doc.ContactShipAddress.Country;
                        sopOrder.SOPDocDelAddress.Contact = doc.ContactShipAddress.FullName;
                        // The extension is appended with " x". For example, phone "0100 200" with
                        // extension "12" gives "0100 200 x12", and an empty extension leaves the
                        // phone number alone. The fax line below follows the same pattern.
                        sopOrder.SOPDocDelAddress.TelephoneNo = Conversions.ToString(Operators.ConcatenateObject(doc.ContactShipAddress.Phone, Interaction.IIf(string.IsNullOrEmpty(doc.ContactShipAddress.PhoneExt), "", " x" + doc.ContactShipAddress.PhoneExt)));
                        sopOrder.SOPDocDelAddress.FaxNo = Conversions.ToString(Operators.ConcatenateObject(doc.ContactShipAddress.Fax, Interaction.IIf(string.IsNullOrEmpty(doc.ContactShipAddress.FaxExt), "", " x" + doc.ContactShipAddress.FaxExt)));
                        sopOrder.SOPDocDelAddress.EmailAddress = doc.ContactShipAddress.Email;
                        // Ship to address - end
                    // Set the Tax Code for the Order.
                        if (blnOverideTax)
                        {
                            sopOrder.SOPDocDelAddress.TaxCode = sopOrder.Customer.DefaultTaxCode;
                        }
                        else if (!string.IsNullOrEmpty(doc.DocTaxCode))
                        {
                            string docTaxCode = doc.DocTaxCode;
                            string fieldName = "Code";
                            string comparison = "=";
                            sopOrder.SOPDocDelAddress.TaxCode = this.TaxCodeGet(ref docTaxCode, ref fieldName, ref comparison);
                            doc.DocTaxCode = docTaxCode;
                        }
                        else
                        {
                            string docTaxRate = doc.DocTaxRate;
                            string fieldName = "TaxRate";
                            string comparison = "=";
                            sopOrder.SOPDocDelAddress.TaxCode = this.TaxCodeGet(ref docTaxRate, ref fieldName, ref comparison);
                            doc.DocTaxRate = docTaxRate;
                        }
                    }
					// Settlement terms are written only when both the days and the discount are
					// zero or more. A day count above 32767 makes Convert.ToInt16 throw, and the
					// outer catch reports it.
					if (doc.EarlySettlementDays >= 0 & doc.EarlySettlementDiscount >= 0)
					{
						sopOrder.SettlementDiscPercent = System.Convert.ToDecimal(doc.EarlySettlementDiscount);
						sopOrder.SettlementDiscountDays = System.Convert.ToInt16(doc.EarlySettlementDays);
					}
					// The document discount is applied as a percentage, and only when it is
					// positive. Its type is set to the enum's default value.
					if (doc.OrderDiscount > 0)
					{
						sopOrder.DiscountOrSurchargeType = default(Sage.Accounting.PriceBook.DiscountOrSurchargeTypeEnum);
						sopOrder.DocumentDiscountPercentValue = System.Convert.ToDecimal(doc.OrderDiscount);
					}
					//Add details from the Doc to the Cyralia SOP
					//===============================================================================

					
					//===============================================
					//set the exchange rate to the foreign currency document, if applicable
					double docExchangeRate = System.Convert.ToDouble(sopOrder.ExchangeRate);
					// docExchangeRate starts as the rate already on the order and multiplies every
					// line, charge and shipping amount below. With this flag set, the document's
					// rate is used and is also written to the order. For example, a rate of 1.25
					// turns a unit price of 10 into 12.50.
					if (blnQWExchangeRate)
						{
							docExchangeRate = doc.ExchangeRate;
							sopOrder.ExchangeRate = System.Convert.ToDecimal(docExchangeRate);
					}
					
					// A priority is copied only when the sold-to contact has one.
					if (!Information.IsNothing(doc.ContactSoldAddress.OrderPriority))
					{
						sopOrder.Priority = doc.ContactSoldAddress.OrderPriority;
					}
					// The warehouse is matched on Name, and the name the lookup returns is written
					// back to the document.
					if (!string.IsNullOrEmpty(doc.SupplyFromWarehouse))
					{
						string supplyFromWarehouse = doc.SupplyFromWarehouse;
						string fieldName = "Name";
						string comparison = "=";
						Sage.Accounting.Stock.Warehouse warehouse = this.WarehouseGet(ref supplyFromWarehouse, ref fieldName, ref comparison);
						doc.SupplyFromWarehouse = supplyFromWarehouse;
						sopOrder.Warehouse = warehouse;
					}
					
					// This comes after the exchange-rate step, so it forces a multiplier of 1 for
					// all amounts below even when blnQWExchangeRate is set. The order's
					// ExchangeRate itself is left unchanged.
					if (blnUseAlternatePriceFields)
					{
						docExchangeRate = 1;
					}
					
					if (!string.IsNullOrEmpty(doc.SalesNotes01))
					{
						// Each analysis code takes at most the first 60 characters of its note. An
						// empty note leaves the code unchanged.
						sopOrder.AnalysisCode1 = Strings.Left(doc.SalesNotes01, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes02))
					{
						sopOrder.AnalysisCode2 = Strings.Left(doc.SalesNotes02, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes03))
					{
						sopOrder.AnalysisCode3 = Strings.Left(doc.SalesNotes03, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes04))
					{
						sopOrder.AnalysisCode4 = Strings.Left(doc.SalesNotes04, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes05))
					{
						sopOrder.AnalysisCode5 = Strings.Left(doc.SalesNotes05, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes06))
					{
						sopOrder.AnalysisCode6 = Strings.Left(doc.SalesNotes06, 60);
					}
					
					// The second pass reassigns a code whenever the stored value differs from the
					// full note, using a case-sensitive comparison. A note longer than 60
					// characters always differs from its truncated code, so it is assigned the
					// same 60 characters again.
					if (!string.IsNullOrEmpty(doc.SalesNotes01) && string.Compare(doc.SalesNotes01, sopOrder.AnalysisCode1, false) != 0)
					{
						sopOrder.AnalysisCode1 = Strings.Left(doc.SalesNotes01, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes02) && string.Compare(doc.SalesNotes02, sopOrder.AnalysisCode2, false) != 0)
					{
						sopOrder.AnalysisCode2 = Strings.Left(doc.SalesNotes02, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes03) && string.Compare(doc.SalesNotes03, sopOrder.AnalysisCode3, false) != 0)
					{
						sopOrder.AnalysisCode3 = Strings.Left(doc.SalesNotes03, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes04) && string.Compare(doc.SalesNotes04, sopOrder.AnalysisCode4, false) != 0)
					{
						sopOrder.AnalysisCode4 = Strings.Left(doc.SalesNotes04, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes05) && string.Compare(doc.SalesNotes05, sopOrder.AnalysisCode5, false) != 0)
					{
						sopOrder.AnalysisCode5 = Strings.Left(doc.SalesNotes05, 60);
					}
					if (!string.IsNullOrEmpty(doc.SalesNotes06) && string.Compare(doc.SalesNotes06, sopOrder.AnalysisCode6, false) != 0)
					{
						sopOrder.AnalysisCode6 = Strings.Left(doc.SalesNotes06, 60);
					}
					

					// Update saves the header before the lock is taken and before any lines are
					// added.
					sopOrder.Update();
					//Lock SOP Order so that we can set the order number to delete
					objLock = Sage.Accounting.Application.Lock(sopOrder);
					
					// Ex21190Exception is tolerated while lines are added. Nothing in the loop
					// reassigns warnType, so the Delete after the shipping step removes this type.
					warnType = typeof (Sage.Accounting.Exceptions.Ex21190Exception);
					Sage.Accounting.Application.AllowableWarnings.Add(sopOrder, warnType);
					
					
					//===============================================================================
					//Running through each line and adding the correct item type
					//===============================================================================
					// No iterations when NumLineItems is 0.
					int lastIndex = (doc.NumLineItems - 1);
					// The loop runs from 0 to NumLineItems - 1. Line types not handled below are
					// skipped without any effect.
					for (i = 0; i <= lastIndex; i++)
					{
						
						hit.Document.hitLineType itemType = doc.get_LineItems(i).LineType;
						
						// Only standard lines are filtered. Any one of the checks below can clear
						// blnIten, and charge and free-text lines are always transferred.
						if (itemType == hit.Document.hitLineType.hitLineStandard)
						{
							//item lines - add these as an SOP Item Lines
							blnIten = true;
							
							if (doc.get_LineItems(i).Exclude & !blnTransferExcludeLines)
							{
								blnIten = false;
							}
							if (doc.get_LineItems(i).DontPrint & !blnTransferDontPrintLines)
							{
								blnIten = false;
							}
							// A zero quantity or a zero group multiplier counts as zero quantity.
							// For example, quantity 3 with multiplier 0 is skipped unless
							// blnTransferZeroQuantity is set.
							if ((doc.get_LineItems(i).Quantity == 0 | doc.get_LineItems(i).QuantityGroupMultiplier == 0) & !blnTransferZeroQuantity)
							{
								blnIten = false;
							}
							if (doc.get_LineItems(i).NetPrice == 0 & !blnTransferZeroPrice)
							{
								blnIten = false;
							}
							
							if (blnIten)
							{
								// Changing the sign negates the unit cost and unit price but not
								// the quantity. For example, a unit price of 10 at rate 1.5
								// becomes -15.00.
								if (blnChangeSign)
								{
									hit.Document.LineItem lineItem = doc.get_LineItems(i);
									string codeSales = lineItem.CodeSales;
									string shortNameSales = lineItem.ShortNameSales;
									// The quantity sent is Quantity multiplied by
									// QuantityGroupMultiplier; for example, 2 × 5 gives 10.
									float quantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
									// Math.Round to 2 places uses its default to-even midpoint
									// rule, and the result is narrowed to float.
									float unitCost = System.Convert.ToSingle(System.Math.Round(-lineItem.UnitCost * docExchangeRate, 2));
									float unitPrice = System.Convert.ToSingle(System.Math.Round(-lineItem.UnitPrice * docExchangeRate, 2));
									float taxRate = lineItem.TaxRate;
									bool taxable = lineItem.Taxable;
									Sage.Accounting.SOP.SOPDocDelAddress delAddress = sopOrder.SOPDocDelAddress;
									// The order-wide tax code is passed by ref and written back to
									// the delivery address after the call, so a change the helper
									// makes also applies to later lines.
									Sage.Accounting.TaxModule.TaxCode taxCode = delAddress.TaxCode;
									float zeroValue = 0;
									string spareText01 = lineItem.SpareText01;
									string spareText02 = lineItem.SpareText02;
									string warehouse = lineItem.Warehouse;
									string salesNotes01 = lineItem.SalesNotes01;
									string salesNotes02 = lineItem.SalesNotes02;
									string salesNotes03 = lineItem.SalesNotes03;
									string salesNotes04 = lineItem.SalesNotes04;
									string salesNotes05 = lineItem.SalesNotes05;
									string salesNotes06 = lineItem.SalesNotes06;
									// Both dates go to the helper as strings and are converted
									// back afterwards. A value that is not a date makes
									// Conversions.ToDate throw, and the outer catch reports it.
									string requestedDate = Conversions.ToString(lineItem.RequestedDate);
									string promisedDate = Conversions.ToString(lineItem.PromisedDate);

									// Every ref value that comes back from the helper is copied
									// onto the line item and the delivery address below, so the
									// document reflects any changes the helper made.
									SOPItemLineStandardAdd(sopOrder, sopLedger, ref blnOverrideDescription, ref blnOverridePrice, ref blnOverrideCost,

										ref codeSales, ref shortNameSales, ref quantity, ref unitCost, ref unitPrice, ref taxRate, ref taxable, ref taxCode, ref zeroValue, ref spareText01, ref spareText02, ref warehouse, ref blnOverideTax, ref blnOverrideNoFreeStock, ref blnIgnoreItemNotAvailable,

										ref salesNotes01, ref salesNotes02, ref salesNotes03, ref salesNotes04, ref salesNotes05, ref salesNotes06, ref requestedDate, ref promisedDate, blnSuppressDeliveryDatePast);
									lineItem.PromisedDate = Conversions.ToDate(promisedDate);
									lineItem.RequestedDate = Conversions.ToDate(requestedDate);
									lineItem.SalesNotes06 = salesNotes06;
									lineItem.SalesNotes05 = salesNotes05;
									lineItem.SalesNotes04 = salesNotes04;
									lineItem.SalesNotes03 = salesNotes03;
									lineItem.SalesNotes02 = salesNotes02;
									lineItem.SalesNotes01 = salesNotes01;
									lineItem.Warehouse = warehouse;
									lineItem.SpareText02 = spareText02;
									lineItem.SpareText01 = spareText01;
									delAddress.TaxCode = taxCode;
									lineItem.TaxRate = taxRate;
									lineItem.ShortNameSales = shortNameSales;
									lineItem.CodeSales = codeSales;
								}
								else
								{
									// The same path as the branch above, except that cost and
									// price keep their sign.
									hit.Document.LineItem lineItem = doc.get_LineItems(i);
									string codeSales = lineItem.CodeSales;
									string shortNameSales = lineItem.ShortNameSales;
									float quantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
									float unitCost = System.Convert.ToSingle(System.Math.Round(lineItem.UnitCost * docExchangeRate, 2));
									float unitPrice = System.Convert.ToSingle(System.Math.Round(lineItem.UnitPrice * docExchangeRate, 2));
									float taxRate = lineItem.TaxRate;
									bool taxable = lineItem.Taxable;
									Sage.Accounting.SOP.SOPDocDelAddress delAddress = sopOrder.SOPDocDelAddress;
									Sage.Accounting.TaxModule.TaxCode taxCode = delAddress.TaxCode;
									float zeroValue = 0;
									string spareText01 = lineItem.SpareText01;
									string spareText02 = lineItem.SpareText02;
									string warehouse = lineItem.Warehouse;
									string salesNotes01 = lineItem.SalesNotes01;
									string salesNotes02 = lineItem.SalesNotes02;
									string salesNotes03 = lineItem.SalesNotes03;
									string salesNotes04 = lineItem.SalesNotes04;
									string salesNotes05 = lineItem.SalesNotes05;
									string salesNotes06 = lineItem.SalesNotes06;
									string requestedDate = Conversions.ToString(lineItem.RequestedDate);
									string promisedDate = Conversions.ToString(lineItem.PromisedDate);

									this.SOPItemLineStandardAdd(sopOrder, sopLedger, ref blnOverrideDescription, ref blnOverridePrice, ref blnOverrideCost,

										ref codeSales, ref shortNameSales, ref quantity, ref unitCost, ref unitPrice, ref taxRate, ref taxable, ref taxCode, ref zeroValue, ref spareText01, ref spareText02, ref warehouse, ref blnOverideTax, ref blnOverrideNoFreeStock, ref blnIgnoreItemNotAvailable,

										ref salesNotes01, ref salesNotes02, ref salesNotes03, ref salesNotes04, ref salesNotes05, ref salesNotes06, ref requestedDate, ref promisedDate, blnSuppressDeliveryDatePast);
									lineItem.PromisedDate = Conversions.ToDate(promisedDate);
									lineItem.RequestedDate = Conversions.ToDate(requestedDate);
									lineItem.SalesNotes06 = salesNotes06;
									lineItem.SalesNotes05 = salesNotes05;
									lineItem.SalesNotes04 = salesNotes04;
									lineItem.SalesNotes03 = salesNotes03;
									lineItem.SalesNotes02 = salesNotes02;
									lineItem.SalesNotes01 = salesNotes01;
									lineItem.Warehouse = warehouse;
									lineItem.SpareText02 = spareText02;
									lineItem.SpareText01 = spareText01;
									delAddress.TaxCode = taxCode;
									lineItem.TaxRate = taxRate;
									lineItem.ShortNameSales = shortNameSales;
									lineItem.CodeSales = codeSales;
								}
							}
						}
						else if (itemType == hit.Document.hitLineType.hitLineComment)
						{
							//comment line
							if (blnTransferComments)
							{
								// A comment line's text is its ShortNameSales, and it is sent only
								// when comments are transferred.
								hit.Document.LineItem lineItem = doc.get_LineItems(i);
								string shortNameSales = lineItem.ShortNameSales;
								SOPItemLineCommentAdd(sopOrder, sopLedger, ref shortNameSales);
								lineItem.ShortNameSales = shortNameSales;
							}
							//comment lines
							
						}
						else if (itemType == hit.Document.hitLineType.hitLineCharge)
						{
							// A charge line uses NetPrice instead of a unit price and a cost of 0,
							// and sends no quantity. Change sign negates the net price.
							if (blnChangeSign)
							{
								hit.Document.LineItem lineItem = doc.get_LineItems(i);
								string codeSales = lineItem.CodeSales;
								string shortNameSales = lineItem.ShortNameSales;
								// For example, a net price of 40 at rate 1.25 with change sign
								// becomes -50.00.
								float netPrice = System.Convert.ToSingle(System.Math.Round(-lineItem.NetPrice * docExchangeRate, 2));
								float cost = 0;
								float taxRate = lineItem.TaxRate;
								bool taxable = lineItem.Taxable;
								Sage.Accounting.SOP.SOPDocDelAddress delAddress = sopOrder.SOPDocDelAddress;
								Sage.Accounting.TaxModule.TaxCode taxCode = delAddress.TaxCode;
								SOPItemLineChargeAdd(sopOrder, ref codeSales, ref shortNameSales, ref netPrice, ref cost, ref taxRate, ref taxable, ref taxCode, ref blnOverideTax);
								delAddress.TaxCode = taxCode;
								lineItem.TaxRate = taxRate;
								lineItem.ShortNameSales = shortNameSales;
								lineItem.CodeSales = codeSales;
							}
							else
							{
								hit.Document.LineItem lineItem = doc.get_LineItems(i);
								string codeSales = lineItem.CodeSales;
								string shortNameSales = lineItem.ShortNameSales;
								float netPrice = System.Convert.ToSingle(System.Math.Round(lineItem.NetPrice * docExchangeRate, 2));
								float cost = 0;
								float taxRate = lineItem.TaxRate;
								bool taxable = lineItem.Taxable;
								Sage.Accounting.SOP.SOPDocDelAddress delAddress = sopOrder.SOPDocDelAddress;
								Sage.Accounting.TaxModule.TaxCode taxCode = delAddress.TaxCode;
								SOPItemLineChargeAdd(sopOrder, ref codeSales, ref shortNameSales, ref netPrice, ref cost, ref taxRate, ref taxable, ref taxCode, ref blnOverideTax);
								delAddress.TaxCode = taxCode;
								lineItem.TaxRate = taxRate;
								lineItem.ShortNameSales = shortNameSales;
								lineItem.CodeSales = codeSales;
							}
							
						}
						else if (itemType == hit.Document.hitLineType.hitLineFreeText)
						{
							// A free-text line sends its net price as a string produced by
							// Conversions.ToString, so the current culture decides its formatting.
							if (blnChangeSign)
							{
								//add to sales order as free text item
								hit.Document.LineItem lineItem = doc.get_LineItems(i);
								string shortNameSales = lineItem.ShortNameSales;
								float quantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
								string netPrice = Conversions.ToString(System.Math.Round(-lineItem.NetPrice * docExchangeRate, 2));
								float taxRate = lineItem.TaxRate;
								SOPItemLineFreeTextAdd(sopOrder, sopLedger, ref shortNameSales, ref quantity, ref netPrice, ref taxRate, ref blnOverideTax);
								lineItem.TaxRate = taxRate;
								lineItem.ShortNameSales = shortNameSales;
							}
							else
							{
								hit.Document.LineItem lineItem = doc.get_LineItems(i);
								string shortNameSales = lineItem.ShortNameSales;
								float quantity = lineItem.Quantity * lineItem.QuantityGroupMultiplier;
								string netPrice = Conversions.ToString(System.Math.Round(lineItem.NetPrice * docExchangeRate, 2));
								float taxRate = lineItem.TaxRate;
								SOPItemLineFreeTextAdd(sopOrder, sopLedger, ref shortNameSales, ref quantity, ref netPrice, ref taxRate, ref blnOverideTax);
								lineItem.TaxRate = taxRate;
								lineItem.ShortNameSales = shortNameSales;
							}
							
						}
						else if (itemType == hit.Document.hitLineType.hitLineGroupHeader)
						{
							// A group header becomes a comment line reading "name (amount)".
							// FormatCurrency follows the current culture; for example, "Hardware"
							// with a net price of 100 at rate 1 gives "Hardware ($100.00)" under
							// en-US.
							if (blnTransferGroupHeaders)
							{
								string strAddMe = "";
								strAddMe = doc.get_LineItems(i).ShortNameSales + " (" + Strings.FormatCurrency(System.Math.Round(doc.get_LineItems(i).NetPrice * docExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
								//add to sales order as comment
								SOPItemLineCommentAdd(sopOrder, sopLedger, ref strAddMe);
							}
						}
						else if (itemType == hit.Document.hitLineType.hitLineSubTotal)
						{
							// Subtotal lines are turned into comments in the same format as group
							// headers.
							if (blnTransferSubTotals)
							{
								string strAddMe = "";
								strAddMe = doc.get_LineItems(i).ShortNameSales + " (" + Strings.FormatCurrency(System.Math.Round(doc.get_LineItems(i).NetPrice * docExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
								//add to sales order as comment
								SOPItemLineCommentAdd(sopOrder, sopLedger, ref strAddMe);
							}
						}
						else if (itemType == hit.Document.hitLineType.hitLineRunningSubTotal)
						{
							// Running subtotal lines are turned into comments in the same format
							// as group headers.
							if (blnTransferRunningSubTotals)
							{
								string strAddMe = "";
								strAddMe = doc.get_LineItems(i).ShortNameSales + " (" + Strings.FormatCurrency(System.Math.Round(doc.get_LineItems(i).NetPrice * docExchangeRate, 2), 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault) + ")";
								//add to sales order as comment
								SOPItemLineCommentAdd(sopOrder, sopLedger, ref strAddMe);
							}
							
						}
					} //finish running through the lines
					
					
					
					//Check shipping cost and whether this should be transferred
					//Ship lines - add as an extra line with the correct ship code
					
					if (blnTransferShippingCost && (doc.CarriageSales > 0 || doc.CarriageSalesCost > 0))
					{
						// Shipping is added as a charge line when either the carriage sale or the
						// carriage cost is positive. Change sign negates both amounts.
						if (blnChangeSign)
						{
							float carriageSales = System.Convert.ToSingle(System.Math.Round(-doc.CarriageSales * docExchangeRate, 2));
							float carriageSalesCost = System.Convert.ToSingle(System.Math.Round(-doc.CarriageSalesCost * docExchangeRate, 2));
							// The document tax rate must parse as a number. The shipping line is
							// taxable only when that rate is above 0.
							float taxRate = Conversions.ToSingle(doc.DocTaxRate);
							bool taxable = System.Convert.ToBoolean(Interaction.IIf((Conversions.ToDouble(doc.DocTaxRate) > 0), true, false));
							Sage.Accounting.SOP.SOPDocDelAddress delAddress = sopOrder.SOPDocDelAddress;
							Sage.Accounting.TaxModule.TaxCode taxCode = delAddress.TaxCode;
							// The shipping code and description are the caller's ref parameters,
							// so any change the helper makes to them reaches the caller.
							SOPItemLineChargeAdd(sopOrder, ref strShippingCostCode, ref strShippingCostDescription, ref carriageSales, ref carriageSalesCost, ref taxRate, ref taxable, ref taxCode, ref blnOverideTax);
							delAddress.TaxCode = taxCode;
							// The rate the helper returns is written back to the document as a
							// string.
							doc.DocTaxRate = Conversions.ToString(taxRate);
						}
						else
						{
							float carriageSales = System.Convert.ToSingle(System.Math.Round(doc.CarriageSales * docExchangeRate, 2));
							float carriageSalesCost = System.Convert.ToSingle(System.Math.Round(doc.CarriageSalesCost * docExchangeRate, 2));
							float taxRate = Conversions.ToSingle(doc.DocTaxRate);
							bool taxable = System.Convert.ToBoolean(Interaction.IIf((Conversions.ToDouble(doc.DocTaxRate) > 0), true, false));
							Sage.Accounting.SOP.SOPDocDelAddress delAddress = sopOrder.SOPDocDelAddress;
							Sage.Accounting.TaxModule.TaxCode taxCode = delAddress.TaxCode;
							SOPItemLineChargeAdd(sopOrder, ref strShippingCostCode, ref strShippingCostDescription, ref carriageSales, ref carriageSalesCost, ref taxRate, ref taxable, ref taxCode, ref blnOverideTax);
							delAddress.TaxCode = taxCode;
							doc.DocTaxRate = Conversions.ToString(taxRate);
						}
					}
					
					// Removes the Ex21190Exception allowance that was added before the line loop.
					Sage.Accounting.Application.AllowableWarnings.Delete(sopOrder, warnType);
					
					// Ex20235Exception is tolerated only for the duration of the Confirm call.
					warnType = typeof (Sage.Accounting.Exceptions.Ex20235Exception);
					Sage.Accounting.Application.AllowableWarnings.Add(sopOrder, warnType);
					
					
					sopOrder.Confirm(blnCfrm, blnPost, blnPrnt);
					Sage.Accounting.Application.AllowableWarnings.Delete(sopOrder, warnType);
					
					// The transaction covers numbering and posting. It is committed only when
					// posting succeeds, and it is disposed in every case.
					Sage.ObjectStore.PersistentObjectTransaction pot = new Sage.ObjectStore.PersistentObjectTransaction();
					try
					{

						// The non-short-circuit | evaluates both tests. Sage keeps its own number
						// when it generates numbers automatically or when the code is "NEW" in any
						// letter case; otherwise doc.Code becomes the document number.
						if (sopLedger.Setting.AutoGenOrderReturnNos | string.Compare(doc.Code, "NEW", true) == 0)
						{
							//typically leave the Document number for Sage to generate
						}
						else
						{
							sopOrder.DocumentNo = doc.Code;
						}
						//get the Order to Post

						try
						{


							sopOrder.Post(blnCfrm, blnPost);
						}
						catch (Sage.Accounting.Exceptions.Ex20302Exception Ex)
						{


							//let this exception pass.  This is thrown if the order has been posted with notification of backorders
							//sales order Will have been posted
							//Posted with Backorders - process continues

						}
						catch (Exception e)
						{
							// Clearing blnContinue stops the commit below, so the transaction is
							// disposed without being committed.
							blnContinue = false;
							ErrorHandler("Fatal Error posting the Sales Order to Sage 200.", ref e);
							sopOrder.Cancel();
						}


						// blnContinue is still true here only when Post succeeded or raised the
						// tolerated backorder exception.
						if (blnContinue)
						{
							//commit the transaction
							pot.Commit();

							// A DocumentNo that is not a whole number, such as a non-numeric
							// doc.Code, leaves SageSalesDocNo 0; the committed order stands.
							doc.SageSalesDocNo = int.TryParse(sopOrder.DocumentNo, out int docNo) ? docNo : 0;
							// This is the only place blnStatus becomes true, so the method's
							// result means the order was committed.
							blnStatus = true;
						}


					}
					catch (System.Exception e)
					{
						// Errors from numbering or committing are reported, and the order is then
						// cancelled.
						ErrorHandler("Fatal Error committing the Sales Order to Sage 200.", ref e);
						//if the commit fails - then try to cancel the SOP Order


						sopOrder.Cancel();
					}
					finally
					{
						// The on-hold and past-date allowances added at the start are removed
						// here, after posting has either succeeded or failed.
						pot.Dispose();
						//set back the customer onhold state
						if (blnIgnoreCustomerOnhold)
						{
							
							warnType = typeof (Sage.Accounting.Exceptions.CustomerOnHoldException);
							Sage.Accounting.Application.AllowableWarnings.Delete(sopOrder, warnType);
						}
						if (blnSuppressDeliveryDatePast)
						{
							
							warnType = typeof (Sage.Accounting.Exceptions.DeliveryDateIsInThePastException);
							Sage.Accounting.Application.AllowableWarnings.Delete(sopOrder, warnType);
						}
                    }
				}
				else
				{
					//not valid
					
					throw new System.ApplicationException("The Customer Account '" + doc.ContactSoldAddress.CompanyAccount + "' could not be found in Sage. The Sales Order Document will not be created.");
				}

				
			}
			catch (Exception e)
			{
				// This catch also receives the missing-customer ApplicationException and the
				// invalid-date exceptions, and cancels the order in each case.
				ErrorHandler("Fatal Error creating the Sales Order to Sage 200.", ref e);
				//if the commit fails - then try to cancel the SOP Order


				sopOrder.Cancel();
			}
			finally
			{
				// The lock is released only when it was acquired, which happens after Update.
				if (objLock != null)
				{


					objLock.Dispose();
				}
			}
			// Returns false unless the commit path set blnStatus.
			functionReturnValue = blnStatus;
			
			return functionReturnValue;
		}
	}
}
