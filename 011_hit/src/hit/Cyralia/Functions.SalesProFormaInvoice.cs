/*
 * Creates a pro forma sales invoice in Sage 200 from an in-memory hit.Document.Document and
 * returns true only when it has been posted and committed. It first looks up the customer, then
 * builds the header: dates, references, the delivery address, tax code, discounts, exchange rate,
 * warehouse and analysis codes. It saves and locks the header, then walks the source lines and
 * hands each kept line to the SPFItemLine*Add helpers by ref. Values the helpers may change are
 * copied back into the source document. Finally it adds an optional shipping charge, then
 * confirms, posts and commits the invoice, and writes the Sage document number back to the source.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace hit.Cyralia
{
	public partial class Functions : Connection
	{

		#region "Public Functions"
        /// <summary>
        /// Sales Functions
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="blnChangeSign">Defaults to false</param>
        /// <param name="blnTransferExcludeLines">Defaults to false</param>
        /// <param name="blnTransferDontPrintLines">Defaults to true</param>
        /// <param name="blnTransferComments">Transfer comment lines</param>
        /// <param name="blnTransferGroupHeaders">Transfer group headers as comment lines</param>
        /// <param name="blnTransferSubTotals">Transfer sub total lines as comment lines</param>
        /// <param name="blnTransferRunningSubTotals">Transfer running sub total lines as comment lines</param>
        /// <param name="blnTransferZeroQuantity">Defaults to false</param>
        /// <param name="blnTransferZeroPrice">Defaults to false</param>
        /// <param name="blnOverrideDescription">Set this to true to let your overwrite the item line description</param>
        /// <param name="blnOverridePrice">Set this to true to let your overwrite the item line price</param>
        /// <param name="blnOverrideCost">Set this to true to let your overwrite the item line cost</param>
        /// <param name="strPreferredWarehouse">If left blank, Sage's preferred warehouse selection criteria will be used.  Use this to override the preferrred warehouse</param>
        /// <param name="blnOverideTax">Default is false.  Set to TRUE to override the tax rate for a line. The taxcode will be taken from the customer to save the lookup process</param>
        /// <param name="strPromisedDeliveryDate"></param>
        /// <param name="strRequestedDeliveryDate"></param>
        /// <param name="blnOverrideNoFreeStock"></param>
        /// <param name="blnUseInvoiceAddress"></param>
        /// <param name="blnwriteVATNumber"></param>
        /// <param name="blnwriteCountryCode"></param>
        /// <param name="blnTransferShippingCost"></param>
        /// <param name="strShippingCostCode"></param>
        /// <param name="strShippingCostDescription"></param>
        /// <param name="blnQWExchangeRate">Uses the exchange rate from your document and passes it in to this module for multicurrency systems. default = false.</param>
        /// <param name="blnUseAlternatePriceFields"></param>
        /// <returns></returns>
		public bool SalesProFormaInvoiceCreate(ref hit.Document.Document doc, [Optional, DefaultParameterValue(false)] ref bool blnChangeSign,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferExcludeLines, [Optional, DefaultParameterValue(true)] ref bool blnTransferDontPrintLines,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferComments, [Optional, DefaultParameterValue(false)] ref bool blnTransferGroupHeaders,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferSubTotals, [Optional, DefaultParameterValue(false)] ref bool blnTransferRunningSubTotals,
			[Optional, DefaultParameterValue(false)] ref bool blnTransferZeroQuantity, [Optional, DefaultParameterValue(false)] ref bool blnTransferZeroPrice,
			[Optional, DefaultParameterValue(false)] ref bool blnOverrideDescription, [Optional, DefaultParameterValue(false)] ref bool blnOverridePrice,
			[Optional, DefaultParameterValue(false)] ref bool blnOverrideCost, [Optional, DefaultParameterValue("")] ref string strPreferredWarehouse,
			[Optional, DefaultParameterValue(false)] ref bool blnOverideTax, [Optional, DefaultParameterValue(false)] ref bool blnQWExchangeRate,
			[Optional, DefaultParameterValue(false)] ref bool blnUseAlternatePriceFields, [Optional, DefaultParameterValue("")] ref string strPromisedDeliveryDate,
			[Optional, DefaultParameterValue("")] ref string strRequestedDeliveryDate, [Optional, DefaultParameterValue(false)] ref bool blnOverrideNoFreeStock,
			[Optional, DefaultParameterValue(false)] ref bool blnUseInvoiceAddress, [Optional, DefaultParameterValue(false)] ref bool blnwriteVATNumber,
			[Optional, DefaultParameterValue(false)] ref bool blnwriteCountryCode, [Optional, DefaultParameterValue(true)] ref bool blnTransferShippingCost,
			[Optional, DefaultParameterValue("SHIPPING")] ref string strShippingCostCode, [Optional, DefaultParameterValue("Shipping Cost")] ref string strShippingCostDescription)
		{

            // Pro Forma doc!
			bool SalesProFormaInvoiceCreateRet = false;
            // Declared outside the try so that the catch blocks can call Cancel on a partly built
            // invoice.
            Sage.Accounting.SOP.SOPProforma docSales;
            docSales = null;
            // Set once the header has been saved; the outer finally disposes it whichever way the
            // method exits.
            Sage.Accounting.Common.ActiveLock oLock = null;

            // Any exception thrown anywhere below, including the deliberate date errors, ends in
            // the outer catch. That catch cancels the invoice and reports through ErrorHandler, so
            // the method returns false.
            try
            {
                Sage.Accounting.SystemManager.CountryCode oCountryCode;
                Sage.Accounting.SOP.SOPDocDelAddress oDelAddress;
                Sage.Accounting.TaxModule.TaxCode ovMatTaxCode;
                double dblExchangeRate;
                Sage.Accounting.SalesLedger.Customer oCust;
                string strAnalysisCode;
                // Warning type registered with AllowableWarnings while the lines are added and
                // removed again before Confirm.
                System.Type exType = typeof(Sage.Accounting.Exceptions.Ex21190Exception);
                int iCount;
                bool blnCreateLine;
                Document.hitLineType iLineType;
                string strTax;
                string strCountry;
                string strWarehouse;
                string strField;
                string strOperator;
                Document.LineItem oLineItem;
                string strCode;
                string strDescription;
                float sngQuantity;
                float sngCost;
                float sngPrice;
                float sngTaxRate;
                bool blnTaxable;
                float sngDiscount;
                string strPrice;
                string strSpareText01;
                string strSpareText02;
                string strNotes01;
                string strNotes02;
                string strNotes03;
                string strNotes04;
                string strNotes05;
                string strNotes06;
                string strLineRequestedDate;
                string strLinePromisedDate;
                // Passed to both Confirm and Post, which take a flag for handling their own
                // transaction.
                bool blnHandleTransaction = true;
                bool blnPostOK = false;
                // The invoice object exists only in memory until Update saves the header further
                // down.
                docSales = new Sage.Accounting.SOP.SOPProforma();
                // Set the default entry type
                docSales.EntryType = Sage.Accounting.SOP.SOPOrderEntryTypeEnum.Normal;
                // Assign customer account to document
                Sage.Accounting.SalesLedger.Customers oCustomers = Sage.Accounting.SalesLedger.SalesModuleFactory.Factory.Fetch().Customers;
                // The customer is found by the sold-to account code. A missing account gives null,
                // which clears blnPostOK.
                oCust = (Sage.Accounting.SalesLedger.Customer)oCustomers[doc.ContactSoldAddress.CompanyAccount];
                // blnPostOK starts as "customer found" and is later cleared by a failed Post. It
                // gates both the header work and the final commit.
                blnPostOK = (oCust != null);
                // An unknown account skips everything. The method returns false without calling
                // ErrorHandler and without creating anything in Sage.
                if ((blnPostOK))
                {
                    // The customer is assigned first, because the later tax override reads
                    // docSales.Customer.DefaultTaxCode and the exchange rate is read back from the
                    // document.
                    docSales.Customer = oCust;
                    // Document date
                    docSales.DocumentDate = doc.DocumentDate;

                    // Requested Delivery Date
                    if (!string.IsNullOrEmpty(strRequestedDeliveryDate))
                    {
                        // An empty string leaves the Sage date as it is. A non-empty string that
                        // Information.IsDate rejects throws, which aborts the whole invoice
                        // through the outer catch.
                        if ((Information.IsDate(strRequestedDeliveryDate)))
                        {
                            // Conversions.ToDate parses the string with the current culture's date
                            // rules.
                            docSales.RequestedDeliveryDate = Conversions.ToDate(strRequestedDeliveryDate);
                        }
                        else
                        {
                            // The outer catch reports this message and cancels the invoice;
                            // nothing has been saved yet at this point.
                            throw new Exception("Writing Requested Delivery date failed (Invalid date).");
                        }
                    }

                    // Promised Delivery Date
                    if (!string.IsNullOrEmpty(strPromisedDeliveryDate))
                    {
                        // Same rule as the requested date: empty means leave unset, an unparsable
                        // value aborts.
                        if ((Information.IsDate(strPromisedDeliveryDate)))
                        {
                            // Parsed with the current culture, like the requested date.
                            docSales.PromisedDeliveryDate = Conversions.ToDate(strPromisedDeliveryDate);
                        }
                        else
                        {
                            // Aborts before the header is saved, so Cancel discards only the
                            // in-memory document.
                            throw new Exception("Writing Promised Delivery date failed (Invalid date).");
                        }
                    }

                    // Yours Ref
                    docSales.CustomerDocumentNo = doc.CustomerPO;


                    // When the invoice address is used, the whole block below is skipped. That
                    // includes the VAT number, country, delivery address fields and the header tax
                    // code lookup.
                    docSales.UseInvoiceAddress = blnUseInvoiceAddress;
                    // Only an explicit delivery address gets the ship-to contact details and a tax
                    // code from this method.
                    if (!blnUseInvoiceAddress)
                    {
                        // Write Vat number
                        if (blnwriteVATNumber)
                        {
                            // Copies the document's VAT number as given, with no validation.
                            docSales.SOPDocDelAddress.TaxNo = doc.VATNumber;
                        }

                        // Runs only when asked for and when the ship-to country has text, because
                        // CountryGet looks countries up by name.
                        if (blnwriteCountryCode && (!string.IsNullOrEmpty(doc.ContactShipAddress.Country)))
                        {
                            //SOP write Country for documents where UseInvoice Address = False. 
                            strCountry = doc.ContactShipAddress.Country;
                            // CountryGet is called with a field name, an operator and a value, all
                            // passed by ref, so here it matches the Name field exactly.
                            strField = "Name";
                            strOperator = "=";
                            // CountryGet may rewrite strCountry. The value it leaves is copied
                            // back onto the source ship address on the next line.
                            oCountryCode = this.CountryGet(ref strCountry, ref strField, ref strOperator);
                            // This write-back happens whether or not a country code was found.
                            doc.ContactShipAddress.Country = strCountry;
                            if ((oCountryCode != null))
                            {
                                // The resolved code object goes on the delivery address; the plain
                                // country text is also set further down.
                                docSales.SOPDocDelAddress.CountryCode = oCountryCode;
                            }
                            else
                            {
                                // ErrorHandler needs an exception by ref, so a new blank one is
                                // built just to carry the message. Processing carries on and the
                                // delivery address gets no CountryCode from this step.
                                var ex = new Exception();
                                // The message shows the country name as it stands after the
                                // CountryGet write-back.
                                this.ErrorHandler("Could not find a Country Code from Sage 200 for Country " + doc.ContactShipAddress.Country, ref ex);
                            }
                        }

                        //X3:177104 - docSales.UseInvoiceAddress resets to True on first set, so re-setting here.
                        docSales.UseInvoiceAddress = false;

                        // Company details
                        docSales.SOPDocDelAddress.PostalName = doc.ContactShipAddress.CompanyName;
                        docSales.SOPDocDelAddress.AddressLine1 = doc.ContactShipAddress.Address1;
                        docSales.SOPDocDelAddress.AddressLine2 = doc.ContactShipAddress.Address2;
                        docSales.SOPDocDelAddress.AddressLine3 = doc.ContactShipAddress.Address3;

                        // Address field 4 can defined as "City" in system settings -
                        // and we are going to assume here that the "City" field will be represented by the doc.ContactShipAddress.Address4 property.
                        if (Sage.Accounting.SystemManager.SystemSettingFactory.Factory.Fetch().UseSegmentedAddress)
                        {
                            // City gets the value only when the segmented address setting is on.
                            docSales.SOPDocDelAddress.City = doc.ContactShipAddress.Address4;
                        }
                        else
                        {
                            // Without segmented addresses the fourth source line stays a plain
                            // address line.
                            docSales.SOPDocDelAddress.AddressLine4 = doc.ContactShipAddress.Address4;
                        }

                        // Source Address5 always becomes the county.
                        docSales.SOPDocDelAddress.County = doc.ContactShipAddress.Address5;
                        docSales.SOPDocDelAddress.PostCode = doc.ContactShipAddress.Postcode;
                        // Plain country text is stored as well as any CountryCode object set
                        // above.
                        docSales.SOPDocDelAddress.Country = doc.ContactShipAddress.Country;
                        docSales.SOPDocDelAddress.Contact = doc.ContactShipAddress.FullName;
                        // An extension is added after " x" only when it has text. For example,
                        // phone "01234 567" with extension "22" becomes "01234 567 x22", and with
                        // an empty extension it stays "01234 567".
                        docSales.SOPDocDelAddress.TelephoneNo = Conversions.ToString(Operators.ConcatenateObject(doc.ContactShipAddress.Phone,
                            Interaction.IIf(String.IsNullOrEmpty(doc.ContactShipAddress.PhoneExt), "", " x" + doc.ContactShipAddress.PhoneExt)));
                        // Fax number follows the same rule as the telephone number, using the fax
                        // extension.
                        docSales.SOPDocDelAddress.FaxNo = Conversions.ToString(Operators.ConcatenateObject(doc.ContactShipAddress.Fax,
                            Interaction.IIf(String.IsNullOrEmpty(doc.ContactShipAddress.FaxExt), "", " x" + doc.ContactShipAddress.FaxExt)));
                        // Email address is copied unchanged from the ship-to contact.
                        docSales.SOPDocDelAddress.EmailAddress = doc.ContactShipAddress.Email;

                        // Document delivery/company/fulfilment details
                        if (!blnOverideTax)
                        {
                            // A document tax code takes priority. Only when it is empty is the tax
                            // code looked up by matching the document tax rate against the TaxRate
                            // field.
                            if (!string.IsNullOrEmpty(doc.DocTaxCode))
                            {
                                strTax = doc.DocTaxCode;
                                strField = "Code";
                                strOperator = "=";
                                // TaxCodeGet may normalise strTax, which is written back to
                                // doc.DocTaxCode.
                                docSales.SOPDocDelAddress.TaxCode = this.TaxCodeGet(ref strTax, ref strField, ref strOperator);
                                // Keeps the source document's tax code the same as the one used
                                // for the header.
                                doc.DocTaxCode = strTax;
                            }
                            else
                            {
                                // DocTaxRate is a string, and it is matched as a rate rather than
                                // as a code.
                                strTax = doc.DocTaxRate;
                                strField = "TaxRate";
                                strOperator = "=";
                                // The header tax code found here is also the starting tax code
                                // handed to every line helper below.
                                docSales.SOPDocDelAddress.TaxCode = this.TaxCodeGet(ref strTax, ref strField, ref strOperator);
                                // The rate value as left by TaxCodeGet is stored back on the
                                // source document.
                                doc.DocTaxRate = strTax;
                            }
                        }

                        // With the tax override on, the customer's default tax code is used and no
                        // lookup is made.
                        if (blnOverideTax == true)
                        {
                            // Relies on the customer assigned above; lines can then set their own
                            // rates through the override flag.
                            docSales.SOPDocDelAddress.TaxCode = docSales.Customer.DefaultTaxCode;
                        }

                    }

                    // SOP header

                    // Early settlement discount
                    if (((doc.EarlySettlementDays >= 0)) & doc.EarlySettlementDiscount >= 0f)
                    {
                        // The float discount percentage is converted to decimal for Sage.
                        docSales.SettlementDiscPercent = (decimal)doc.EarlySettlementDiscount;
                        // The checked cast throws OverflowException for more than 32767 days, and
                        // the outer catch then aborts the invoice.
                        docSales.SettlementDiscountDays = checked((short)doc.EarlySettlementDays);
                    }

                    // Document discount
                    if (doc.OrderDiscount > 0f)
                    {
                        // Only a positive order discount is applied, and always as a discount,
                        // never as a surcharge.
                        docSales.DiscountOrSurchargeType = Sage.Accounting.PriceBook.DiscountOrSurchargeTypeEnum.Discount;
                        // The percentage applies to the whole document. Lines are sent with a zero
                        // line discount.
                        docSales.DocumentDiscountPercentValue = (decimal)doc.OrderDiscount;
                    }

                    // Starts from the rate Sage put on the invoice. Every line, subtotal and
                    // carriage amount below is multiplied by it.
                    dblExchangeRate = Convert.ToDouble(docSales.ExchangeRate);

                    //X3 104525 - 19/08/2010 begin
                    if (blnQWExchangeRate == true)
                    {
                        // With blnQWExchangeRate the document's own rate replaces Sage's, both for
                        // the local conversions and on the invoice itself.
                        dblExchangeRate = doc.ExchangeRate;
                        // The replaced rate is written to the invoice so its totals match the
                        // converted line prices.
                        docSales.ExchangeRate = (decimal)dblExchangeRate;
                    }
                    //X3 104525 - 19/08/2010 end

                    // Order priority Q121686
                    if (!Information.IsNothing(doc.ContactSoldAddress.OrderPriority))
                    {
                        // Priority is copied only when the source value is not null.
                        docSales.Priority = doc.ContactSoldAddress.OrderPriority;
                    }

                    // Fulfilment warehouse Q100012
                    if (!string.IsNullOrEmpty(doc.SupplyFromWarehouse))
                    {
                        // The supply-from warehouse is resolved by exact name match. WarehouseGet
                        // may rewrite the name, which is copied back to the source.
                        strWarehouse = doc.SupplyFromWarehouse;
                        strField = "Name";
                        strOperator = "=";
                        // The header warehouse is set only when the source names one.
                        docSales.Warehouse = this.WarehouseGet(ref strWarehouse, ref strField, ref strOperator);
                        // Keeps the source warehouse name the same as the name WarehouseGet left.
                        doc.SupplyFromWarehouse = strWarehouse;
                    }

                    // Write line(s) questions.
                    if (blnUseAlternatePriceFields == true)
                    {
                        // This overrides only the local multiplier, so line amounts pass through
                        // unconverted. docSales.ExchangeRate keeps whatever was set above. For
                        // example, UnitPrice 10.5 stays 10.5 instead of 12.6 at a rate of 1.2.
                        dblExchangeRate = 1;
                    }

                    //X3:104312 - 12/08/2010 bgn - defect 2/1 Get history operator
                    //Matching angle sales notes fields on the document object with those of the sales order. 

                    if (!string.IsNullOrEmpty(doc.SalesNotes01))
                        docSales.AnalysisCode1 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes01, 60);
                    // Each non-empty header sales note goes to the analysis code with the same
                    // number, cut to its first 60 characters.
                    if (!string.IsNullOrEmpty(doc.SalesNotes02))
                        docSales.AnalysisCode2 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes02, 60);
                    // Same mapping for note 3, limited to 60 characters.
                    if (!string.IsNullOrEmpty(doc.SalesNotes03))
                        docSales.AnalysisCode3 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes03, 60);
                    // Same mapping for note 4, limited to 60 characters.
                    if (!string.IsNullOrEmpty(doc.SalesNotes04))
                        docSales.AnalysisCode4 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes04, 60);
                    // Same mapping for note 5, limited to 60 characters.
                    if (!string.IsNullOrEmpty(doc.SalesNotes05))
                        docSales.AnalysisCode5 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes05, 60);
                    // Same mapping for note 6, limited to 60 characters.
                    if (!string.IsNullOrEmpty(doc.SalesNotes06))
                        docSales.AnalysisCode6 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes06, 60);

                    // A second pass compares each note with the value the invoice now holds,
                    // case-sensitively. When they differ, the first 60 characters are assigned
                    // again.
                    if (!string.IsNullOrEmpty(doc.SalesNotes01) && (string.Compare(doc.SalesNotes01, docSales.AnalysisCode1, false) != 0))
                        docSales.AnalysisCode1 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes01, 60);
                    // Same comparison and reassignment for note 2.
                    if (!string.IsNullOrEmpty(doc.SalesNotes02) && (string.Compare(doc.SalesNotes02, docSales.AnalysisCode2, false) != 0))
                        docSales.AnalysisCode2 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes02, 60);
                    // Same comparison and reassignment for note 3.
                    if (!string.IsNullOrEmpty(doc.SalesNotes03) && (string.Compare(doc.SalesNotes03, docSales.AnalysisCode3, false) != 0))
                        docSales.AnalysisCode3 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes03, 60);
                    // Same comparison and reassignment for note 4.
                    if (!string.IsNullOrEmpty(doc.SalesNotes04) && (string.Compare(doc.SalesNotes04, docSales.AnalysisCode4, false) != 0))
                        docSales.AnalysisCode4 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes04, 60);
                    // Same comparison and reassignment for note 5.
                    if (!string.IsNullOrEmpty(doc.SalesNotes05) && (string.Compare(doc.SalesNotes05, docSales.AnalysisCode5, false) != 0))
                        docSales.AnalysisCode5 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes05, 60);
                    // Same comparison and reassignment for note 6.
                    if (!string.IsNullOrEmpty(doc.SalesNotes06) && (string.Compare(doc.SalesNotes06, docSales.AnalysisCode6, false) != 0))
                        docSales.AnalysisCode6 = Microsoft.VisualBasic.Strings.Left(doc.SalesNotes06, 60);
                    //X3:104312 - 12/08/2010 end - defect 2/1

                    docSales.Update();
                    // The header has been saved by Update. It is locked before any lines are
                    // added, and the lock is released only in the outer finally.
                    oLock = Sage.Accounting.Application.Lock(docSales);
                    // Lets the Ex21190Exception warning be accepted on this invoice while the
                    // lines are being added.
                    Sage.Accounting.Application.AllowableWarnings.Add(docSales, exType);

                    for (iCount = 0; iCount <= doc.NumLineItems - 1; iCount += 1)
                    {
                        // The line type picks one branch. A type matching none of the branches is
                        // skipped without notice.
                        iLineType = doc.get_LineItems(iCount).LineType;

                        // Normal line
                        if (iLineType == Document.hitLineType.NormalLine)
                        {
                            // Each check below can only clear the flag, so a normal line is
                            // created only when every filter lets it through.
                            blnCreateLine = true;
                            // Check for exclude lines
                            if (doc.get_LineItems(iCount).Exclude && !blnTransferExcludeLines)
                            {
                                // Lines flagged Exclude are dropped unless blnTransferExcludeLines
                                // is set.
                                blnCreateLine = false;
                            }

                            // Check for don't print lines
                            if (doc.get_LineItems(iCount).DontPrint && !blnTransferDontPrintLines)
                            {
                                // Lines flagged DontPrint are dropped unless
                                // blnTransferDontPrintLines is set, which defaults to true.
                                blnCreateLine = false;
                            }

                            // Check for zero quantity
                            if ((doc.get_LineItems(iCount).Quantity == 0 | doc.get_LineItems(iCount).QuantityGroupMultiplier == 0) && !blnTransferZeroQuantity)
                            {
                                // A zero in either the quantity or the group multiplier counts as
                                // zero quantity, because the two are multiplied below.
                                blnCreateLine = false;
                            }

                            // Check for zero price
                            if (doc.get_LineItems(iCount).NetPrice == 0 && !blnTransferZeroPrice)
                            {
                                // The zero-price filter tests NetPrice, but the price sent to Sage
                                // is built from UnitPrice.
                                blnCreateLine = false;
                            }

                            if (blnCreateLine)
                            {
                                // The locals below are passed by ref, so the helper can change
                                // them before they are copied back onto this same source line.
                                oLineItem = doc.get_LineItems(iCount);
                                strCode = oLineItem.CodeSales;
                                strDescription = oLineItem.ShortNameSales;
                                // Sage gets the total quantity. For example, 3 per group times a
                                // multiplier of 2 sends 6.
                                sngQuantity = oLineItem.Quantity * oLineItem.QuantityGroupMultiplier;
                                if (blnChangeSign)
                                {
                                    // A sign change negates both cost and price before conversion.
                                    // For example, UnitPrice 10.5 at rate 1.2 gives -12.6 after
                                    // rounding to 2 decimals.
                                    sngCost = (float)Math.Round(-oLineItem.UnitCost * dblExchangeRate, 2);
                                    sngPrice = (float)Math.Round(-oLineItem.UnitPrice * dblExchangeRate, 2);
                                }
                                else
                                {
                                    sngCost = (float)Math.Round(oLineItem.UnitCost * dblExchangeRate, 2);
                                    // Both cost and price are converted at dblExchangeRate and
                                    // rounded to 2 decimals, then narrowed to float.
                                    sngPrice = (float)Math.Round(oLineItem.UnitPrice * dblExchangeRate, 2);
                                }
                                // The tax code passed in starts as the header delivery address
                                // code; the helper can replace it when the tax override is on.
                                sngTaxRate = oLineItem.TaxRate;
                                blnTaxable = oLineItem.Taxable;
                                oDelAddress = docSales.SOPDocDelAddress;
                                ovMatTaxCode = oDelAddress.TaxCode;
                                // Line discount is always zero; any document-level discount was
                                // set on the header.
                                sngDiscount = 0f;
                                strSpareText01 = oLineItem.SpareText01;
                                strSpareText02 = oLineItem.SpareText02;
                                strNotes01 = oLineItem.SalesNotes01;
                                strNotes02 = oLineItem.SalesNotes02;
                                strNotes03 = oLineItem.SalesNotes03;
                                strNotes04 = oLineItem.SalesNotes04;
                                strNotes05 = oLineItem.SalesNotes05;
                                strNotes06 = oLineItem.SalesNotes06;
                                // Line dates are passed to the helper as strings and converted
                                // back to dates after the call.
                                strLineRequestedDate = Conversions.ToString(oLineItem.RequestedDate);
                                strLinePromisedDate = Conversions.ToString(oLineItem.PromisedDate);

                                // Adds a standard item line. The override flags decide whether the
                                // given description, price and cost replace Sage's item values.
                                this.SPFItemLineStandardAdd(docSales, ref blnOverrideDescription, ref blnOverridePrice, ref blnOverrideCost,
                                    ref strCode, ref strDescription, ref sngQuantity, ref sngCost, ref sngPrice, ref sngTaxRate,
                                    ref blnTaxable, ref ovMatTaxCode, ref sngDiscount, ref strSpareText01, ref strSpareText02,
                                    ref strPreferredWarehouse, ref blnOverideTax, ref blnOverrideNoFreeStock,
                                    ref strNotes01, ref strNotes02, ref strNotes03, ref strNotes04, ref strNotes05, ref strNotes06,
                                    ref strLineRequestedDate, ref strLinePromisedDate);

                                // Conversions.ToDate throws for a string it cannot parse, which
                                // aborts the invoice through the outer catch.
                                oLineItem.PromisedDate = Conversions.ToDate(strLinePromisedDate);
                                oLineItem.RequestedDate = Conversions.ToDate(strLineRequestedDate);
                                oLineItem.SalesNotes06 = strNotes06;
                                oLineItem.SalesNotes05 = strNotes05;
                                oLineItem.SalesNotes04 = strNotes04;
                                oLineItem.SalesNotes03 = strNotes03;
                                oLineItem.SalesNotes02 = strNotes02;
                                oLineItem.SalesNotes01 = strNotes01;
                                oLineItem.SpareText02 = strSpareText02;
                                oLineItem.SpareText01 = strSpareText01;
                                // The tax code the helper returns is stored on the header delivery
                                // address, so later lines start from it.
                                oDelAddress.TaxCode = ovMatTaxCode;
                                oLineItem.TaxRate = sngTaxRate;
                                oLineItem.ShortNameSales = strDescription;
                                // The stock code the helper may have resolved replaces the source
                                // line's code.
                                oLineItem.CodeSales = strCode;
                            }
                        }
                        // Comment line
                        else if (iLineType == Document.hitLineType.CommentLine)
                        {
                            // Comment lines are sent only with blnTransferComments. The text is
                            // returned by ref and copied back to the source line.
                            if (blnTransferComments)
                            {
                                oLineItem = doc.get_LineItems(iCount);
                                strDescription = oLineItem.ShortNameSales;
                                // The comment helper takes the text by ref and may change it
                                // before the write-back below.
                                this.SPFItemLineCommentAdd(docSales, ref strDescription);
                                oLineItem.ShortNameSales = strDescription;
                            }
                        }
                        // Charge line
                        else if (iLineType == Document.hitLineType.ChargeLine)
                        {
                            // Charge lines have no transfer flag or filter, so they are always
                            // sent.
                            oLineItem = doc.get_LineItems(iCount);
                            strCode = oLineItem.CodeSales;
                            strDescription = oLineItem.ShortNameSales;
                            if (blnChangeSign)
                            {
                                // Charges are priced from NetPrice, not UnitPrice. With a sign
                                // change, 25 at rate 1 becomes -25.
                                sngPrice = (float)Math.Round(-oLineItem.NetPrice * dblExchangeRate, 2);
                            }
                            else
                            {
                                sngPrice = (float)Math.Round(oLineItem.NetPrice * dblExchangeRate, 2);
                            }
                            // Charges carry no cost.
                            sngCost = 0f;
                            sngTaxRate = oLineItem.TaxRate;
                            blnTaxable = oLineItem.Taxable;
                            oDelAddress = docSales.SOPDocDelAddress;
                            ovMatTaxCode = oDelAddress.TaxCode;
                            // Uses the same charge helper as the shipping cost below, including
                            // the tax override flag.
                            this.SPFItemLineChargeAdd(docSales, ref strCode, ref strDescription, ref sngPrice, ref sngCost,
                                ref sngTaxRate, ref blnTaxable, ref ovMatTaxCode, ref blnOverideTax);
                            // The charge helper's tax code is stored on the header delivery
                            // address, the same way normal lines do it.
                            oDelAddress.TaxCode = ovMatTaxCode;
                            oLineItem.TaxRate = sngTaxRate;
                            oLineItem.ShortNameSales = strDescription;
                            // The code and description the helper left are written back to the
                            // source charge line.
                            oLineItem.CodeSales = strCode;
                        }
                        // Free text line
                        else if (iLineType == Document.hitLineType.FreetextLine)
                        {
                            // Free-text lines are always sent; their price goes to the helper as
                            // text.
                            oLineItem = doc.get_LineItems(iCount);
                            strDescription = oLineItem.ShortNameSales;
                            // Quantity is the line quantity times its group multiplier, as for
                            // normal lines.
                            sngQuantity = oLineItem.Quantity * oLineItem.QuantityGroupMultiplier;
                            if (blnChangeSign)
                            {
                                // The rounded NetPrice is turned into text with
                                // Conversions.ToString, which uses the current culture.
                                strPrice = Conversions.ToString(Math.Round(-oLineItem.NetPrice * dblExchangeRate, 2));
                            }
                            else
                            {
                                strPrice = Conversions.ToString(Math.Round(oLineItem.NetPrice * dblExchangeRate, 2));
                            }
                            sngTaxRate = oLineItem.TaxRate;
                            // Free-text lines get no cost or tax code, only a rate, which the
                            // helper may update.
                            this.SPFItemLineFreeTextAdd(docSales, ref strDescription, ref sngQuantity, ref strPrice, ref sngTaxRate, ref blnOverideTax);
                            oLineItem.TaxRate = sngTaxRate;
                            // The free-text description is copied back after the helper call.
                            oLineItem.ShortNameSales = strDescription;
                        }
                        // Group header
                        else if (iLineType == Document.hitLineType.GroupHeader)
                        {
                            // Group headers become comment lines holding their name and converted
                            // NetPrice. For example, "Tools" with NetPrice 100 at rate 1.2 becomes
                            // "Tools (" + 120 formatted as currency in the current culture + ")".
                            if (blnTransferGroupHeaders)
                            {
                                // strAnalysisCode is reused here as a comment buffer; it has no
                                // link to the header analysis codes.
                                strAnalysisCode = doc.get_LineItems(iCount).ShortNameSales;
                                strAnalysisCode += " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(iCount).NetPrice * dblExchangeRate, 2), 2) + ")";
                                this.SPFItemLineCommentAdd(docSales, ref strAnalysisCode);
                            }
                        }
                        // Sub total line
                        else if (iLineType == Document.hitLineType.SubTotal)
                        {
                            // Subtotals are turned into comments with the same name-plus-currency
                            // format as group headers.
                            if (blnTransferSubTotals)
                            {
                                strAnalysisCode = doc.get_LineItems(iCount).ShortNameSales;
                                // Amount is converted at dblExchangeRate, rounded to 2 decimals
                                // and formatted with 2 decimal places.
                                strAnalysisCode += " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(iCount).NetPrice * dblExchangeRate, 2), 2) + ")";
                                this.SPFItemLineCommentAdd(docSales, ref strAnalysisCode);
                            }
                        }
                        // Running sub total line
                        else if (iLineType == Document.hitLineType.RunningSubTotal)
                        {
                            // Running subtotals follow the same comment format, gated by their own
                            // flag.
                            if (blnTransferRunningSubTotals)
                            {
                                strAnalysisCode = doc.get_LineItems(iCount).ShortNameSales;
                                strAnalysisCode += " (" + Strings.FormatCurrency(Math.Round(doc.get_LineItems(iCount).NetPrice * dblExchangeRate, 2), 2) + ")";
                                // These comment lines add no value to the invoice; they only show
                                // the amount as text.
                                this.SPFItemLineCommentAdd(docSales, ref strAnalysisCode);
                            }
                        }
                    }

                    // Shipping is added as a charge after all the lines, only when the flag is on
                    // and either the carriage price or the carriage cost is positive.
                    if (blnTransferShippingCost
                        && (doc.CarriageSales > 0 || doc.CarriageSalesCost > 0))
                    {
                        if (blnChangeSign)
                        {
                            // Carriage price and cost are converted and sign-flipped the same way
                            // as line amounts.
                            sngPrice = (float)Math.Round(-doc.CarriageSales * dblExchangeRate, 2);
                            sngCost = (float)Math.Round(-doc.CarriageSalesCost * dblExchangeRate, 2);
                        }
                        else
                        {
                            sngPrice = (float)Math.Round(doc.CarriageSales * dblExchangeRate, 2);
                            // A negative carriage amount still passes the positive-value test when
                            // the other amount is positive.
                            sngCost = (float)Math.Round(doc.CarriageSalesCost * dblExchangeRate, 2);
                        }
                        // The rate comes from the DocTaxRate string. An empty or non-numeric value
                        // makes Conversions.ToSingle throw, which the outer catch turns into a
                        // failed invoice.
                        sngTaxRate = Conversions.ToSingle(doc.DocTaxRate);
                        // Carriage counts as taxable only when the document rate is greater than
                        // zero.
                        blnTaxable = Conversions.ToBoolean(Interaction.IIf(Conversions.ToDouble(doc.DocTaxRate) > 0, true, false));
                        oDelAddress = docSales.SOPDocDelAddress;
                        ovMatTaxCode = oDelAddress.TaxCode;
                        // The code and description default to "SHIPPING" and "Shipping Cost". They
                        // are passed by ref, so the caller's variables may receive any changes the
                        // helper makes.
                        this.SPFItemLineChargeAdd(docSales, ref strShippingCostCode, ref strShippingCostDescription,
                            ref sngPrice, ref sngCost, ref sngTaxRate, ref blnTaxable, ref ovMatTaxCode, ref blnOverideTax);
                        oDelAddress.TaxCode = ovMatTaxCode;
                        // The rate the helper settled on replaces the document's tax rate text.
                        doc.DocTaxRate = Conversions.ToString(sngTaxRate);
                    }

                    // The allowance for this warning ends before Confirm, so confirming and
                    // posting run without it.
                    Sage.Accounting.Application.AllowableWarnings.Delete(docSales, exType);

                    // Confirm Sales Document
                    docSales.Confirm(blnHandleTransaction);

                    // Commit and post docnote
                    var trans1 = new Sage.ObjectStore.PersistentObjectTransaction();

                    // Errors in numbering, posting or committing are handled here. Once confirmed,
                    // the invoice is cancelled on failure rather than left half-posted.
                    try
                    {
                        // Update Sales Document number
                        docSales.DocumentNo = doc.Code;

                        // Post Sales Document
                        try
                        {
                            // A failed Post clears blnPostOK, reports the error and cancels, so
                            // the commit below is skipped and the method returns false.
                            docSales.Post(blnHandleTransaction);
                        }
                        catch (Exception ex)
                        {
                            // Copied into a local so it can be passed by ref to ErrorHandler.
                            var ex1 = ex;
                            // Cleared so the commit block below is skipped.
                            blnPostOK = false;
                            this.ErrorHandler("Fatal Error posting the Pro Forma Invoice to Sage 200.", ref ex1);
                            // Cancel runs after the error has been reported.
                            docSales.Cancel();
                        }

                        // Commit and write-back happen only after a successful Post.
                        if (blnPostOK)
                        {
                            // Commit transaction
                            trans1.Commit();
                            // Write back original invoice number (0 when it is not a whole number)
                            doc.SageSalesDocNo = int.TryParse(docSales.DocumentNo, out int docNo) ? docNo : 0;
                            // This is the only place that sets the return value to true.
                            SalesProFormaInvoiceCreateRet = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Copied into a local for the by-ref ErrorHandler call.
                        var ex2 = ex;
                        this.ErrorHandler("Fatal Error committing the Pro Forma Invoice to Sage 200.", ref ex2);
                        // Reached when setting DocumentNo, Commit or the write-back throws; the
                        // invoice is then cancelled.
                        docSales.Cancel();
                    }
                    finally
                    {
                        // The transaction object is disposed whether or not it was committed.
                        trans1.Dispose();
                    }
                }

            }
            catch (Exception ex)
            {
                // Outer failures cancel first and then report. That covers bad dates, failed
                // lookups, conversion errors and exceptions from the line helpers.
                docSales.Cancel();
                this.ErrorHandler("Fatal Error creating the Pro Forma Invoice to Sage 200.", ref ex);
            }
            finally
            {
                // Null when the failure came before the header was saved and locked.
                if (oLock != null)
                    ((Sage.ObjectStore.MetaDataObject)oLock).Dispose();
            }
            // False for an unknown customer, any caught exception or a failed Post; true only
            // after the commit.
            return SalesProFormaInvoiceCreateRet;
		}

        #endregion

    }
}
