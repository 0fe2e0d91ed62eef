/*
 * Creates stock items and supplier accounts in Sage 200 through its accounting object model.
 * StockItemCreate fills a new StockItem from its parameters, resolving linked records such as
 * product group, warehouse, supplier, tax code and unit through lookup helpers. It then hands the
 * item to StockItemOverrides, which writes extra named fields according to each field's runtime
 * type, and saves it inside a PersistentObjectTransaction. On the supplier side,
 * SupplierCheckAccount tests whether a reference exists and SupplierGetNextAccount uses it to find
 * the first free reference. SupplierCreate maps a CRM contact onto the positional SupplierCreate
 * overload, and SupplierGetCodes lists supplier references and names.
 */
using hit.CRM;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace hit.Cyralia
{
    public partial class Functions: Connection
    {
        /// <summary>
        /// Returns true only when Update and Commit both succeed; an exception inside the try goes
        /// to ErrorHandler and false is returned. Lookups, location and supplier setup and the
        /// overrides all run before the try, so an exception raised there, such as an unsupported
        /// override field, reaches the caller instead.
        /// </summary>
        public bool StockItemCreate(ref string strCode, ref string strName, ref string strProductGroupCode, [Optional, DefaultParameterValue("")] ref string strWarehouseCode, [Optional, DefaultParameterValue("")] ref string strWarehouseBin, [Optional, DefaultParameterValue(0f)] ref float sngReorderLevel, [Optional, DefaultParameterValue(0f)] ref float sngMinimumLevel, [Optional, DefaultParameterValue(0f)] ref float sngMaximumLevel, [Optional, DefaultParameterValue("")] ref string strSupplierReference, [Optional, DefaultParameterValue("")] ref string strSupplierStockCode, [Optional, DefaultParameterValue(false)] ref bool blnSupplierPreferred, [Optional, DefaultParameterValue(0)] ref int intLeadTime, [Optional, DefaultParameterValue("Day")] ref string strLeadTimeUnit, [Optional, DefaultParameterValue(0f)] ref float sngMinimumOrderQuantity, [Optional, DefaultParameterValue(0f)] ref float sngUsualOrderQuantity, [Optional, DefaultParameterValue(0f)] ref float sngListPrice, [Optional, DefaultParameterValue(0)] ref int intListPriceExpiryMonths, [Optional, DefaultParameterValue("")] ref string strBOMItemType, [Optional, DefaultParameterValue("")] ref string strTaxCode, [Optional, DefaultParameterValue("")] ref string strLabelPrintingOptionType, [Optional, DefaultParameterValue("")] ref string strUnitOfMeasure, [Optional, DefaultParameterValue(1f)] ref float sngUnitOfMeasurePrecision, [Optional, DefaultParameterValue("")] ref string strDescription, [Optional, DefaultParameterValue(false)] ref bool blnAllowSalesOrder, [Optional, DefaultParameterValue("")] ref string strManufacturer, [Optional, DefaultParameterValue("")] ref string strManufacturerPartNumber, [Optional, DefaultParameterValue("")] ref string strPickingListComment, [Optional, DefaultParameterValue("")] ref string strDespatchNoteComment, [Optional, DefaultParameterValue(null)] ref string[] aryOverrideFields, [Optional, DefaultParameterValue(null)] ref string[] aryOverrideValues)
        {
            bool blnRet = false;
            string strLookupField;
            string strLookupOperator;

            // setup the StockItem
            Sage.Accounting.Stock.StockItem objStockItem = new Sage.Accounting.Stock.StockItem();

            objStockItem.Code = strCode;
            objStockItem.Name = strName;
            strLookupField = "Code";
            strLookupOperator = "=";
            // The product group is always resolved, by its Code with an equality test; the lookup
            // field and operator sit in locals because the helper takes them by ref.
            objStockItem.ProductGroup = ProductGroupGet(ref strProductGroupCode, ref strLookupField, ref strLookupOperator);

            // setup location if provided
            if(!string.IsNullOrEmpty(strWarehouseCode))
            {
                // WarehouseItemCreate receives the item and the reorder, minimum and maximum
                // levels, and its result is attached together with the bin, which may be an empty
                // string.
                objStockItem.AddLocation(strWarehouseBin, WarehouseItemCreate(ref objStockItem, ref strWarehouseCode, ref sngReorderLevel, ref sngMinimumLevel, ref sngMaximumLevel));
            }
            else
            {
                // With no warehouse the item is marked NoLocation, and the save then depends on
                // the allowable warning registered before Update.
                objStockItem.StockItemStatus = Sage.Accounting.Stock.StockItemStatusEnum.NoLocation;
            }

            // setup supplier if required
            if(!string.IsNullOrEmpty(strSupplierReference))
            {
                // A supplier record is built only when a supplier reference is given; the
                // lead-time unit defaults to "Day" and the quantities and price default to zero.
                objStockItem.Suppliers.Add(StockItemSupplierGet(ref objStockItem, ref strSupplierReference, ref strSupplierStockCode, ref blnSupplierPreferred, ref strLeadTimeUnit, ref intLeadTime, ref sngMinimumOrderQuantity, ref sngUsualOrderQuantity, ref sngListPrice, ref intListPriceExpiryMonths));
            };

            // An empty BOM item type, tax code or label printing option leaves that property as
            // the new StockItem already had it.
            if(!string.IsNullOrEmpty(strBOMItemType))
            {
                objStockItem.BOMItemType = BOMItemTypeGet(ref strBOMItemType);
            }

            if (!string.IsNullOrEmpty(strTaxCode))
            {
                strLookupField = "Code";
                strLookupOperator = "=";
                objStockItem.TaxCode = TaxCodeGet(ref strTaxCode, ref strLookupField, ref strLookupOperator);
            }

            if(!string.IsNullOrEmpty(strLabelPrintingOptionType))
            {
                objStockItem.LabelPrintingOptionType = LabelPrintingOptionTypeGet(ref strLabelPrintingOptionType);
            }

            // setup multi uom, if supplied
            if (!string.IsNullOrEmpty(strUnitOfMeasure))
            {
                strLookupField = "Name";
                strLookupOperator = "=";
                // Unlike the product group and tax code, the unit is found by Name rather than
                // Code.
                objStockItem.StockUnitOfMeasure.Unit = UnitGet(ref strUnitOfMeasure, ref strLookupField, ref strLookupOperator);
            }

            // other fields
            objStockItem.StockUnitOfMeasure.StockItemUnit.UnitPrecision = (decimal)sngUnitOfMeasurePrecision;
            // These fields are assigned unconditionally, so when the caller supplies nothing the
            // parameter defaults ("" and false) are written.
            objStockItem.Description = strDescription;
            objStockItem.AllowSalesOrder = blnAllowSalesOrder;
            objStockItem.Manufacturer = strManufacturer;
            objStockItem.PartNumber = strManufacturerPartNumber;
            objStockItem.DefaultPickingListComment = strPickingListComment;
            objStockItem.DefaultDespatchNoteComment = strDespatchNoteComment;

            // field overrides
            StockItemOverrides(ref objStockItem,ref aryOverrideFields,ref aryOverrideValues);

            // The overrides above run after every named parameter, so an override on the same
            // field replaces the value set earlier in this method.
            Sage.ObjectStore.PersistentObjectTransaction objTransaction = new Sage.ObjectStore.PersistentObjectTransaction();

            try
            {
                Type exceptionType = typeof(Sage.Accounting.Exceptions.StockItemHasNoLocationException);
                // Registering StockItemHasNoLocationException as an allowable warning for this
                // object lets Update save an item that has no location; the registration is
                // removed again right after a successful Update.
                Sage.Accounting.Application.AllowableWarnings.Add(objStockItem, exceptionType);

                objStockItem.Update();

                Sage.Accounting.Application.AllowableWarnings.Delete(objStockItem, exceptionType);

                // If Update or Commit throws, blnRet stays false and the finally block still
                // disposes the transaction.
                objTransaction.Commit();

                blnRet = true;
            }
            catch (Exception ex)
            {
                string strMessage = "Fatal Error creating Stock Item in Sage 200.";

                ErrorHandler(strMessage, ref ex);
            }
            finally
            {
                objTransaction.Dispose();
            }

            return blnRet;
        }

        /// <summary>
        /// Walks aryOverrideFields and aryOverrideValues as parallel arrays, so each value is read
        /// at the same index as its field name. A field name is "Field", "Field.LookupField" or
        /// "Field.Part.LookupField"; the first segment names an entry in objStockItem.Fields and
        /// that entry's type picks the conversion. A null field array does nothing, and empty names
        /// are skipped. A value that fails its type check is silently skipped, and the field keeps
        /// its value.
        /// </summary>
        private void StockItemOverrides(ref Sage.Accounting.Stock.StockItem objStockItem,ref string[] aryOverrideFields, ref string[] aryOverrideValues)
        {
            if(!object.ReferenceEquals(aryOverrideFields,null))
            {
                string strOperator;

                // The bounds come from the array itself; for a zero-length array the upper bound
                // is -1, so the loop body never runs.
                for (int i = aryOverrideFields.GetLowerBound(0); i <= aryOverrideFields.GetUpperBound(0); i++)
                {
                    if(!string.IsNullOrEmpty(aryOverrideFields[i]))
                    {
                        var arySplitOverrideField = aryOverrideFields[i].Split('.');

                        // The type is compared as its full name text, for example "System.String",
                        // in the switch below.
                        string strFieldType = objStockItem.Fields[ arySplitOverrideField[0] ].Type.ToString();

                        switch(strFieldType)
                        {
                            case "System.String":
                                objStockItem.Fields[ arySplitOverrideField[0] ].Value = aryOverrideValues[i];
                                break;
                            case "System.Int32":
                            case "System.Int64":
                                // Non-numeric text leaves the field unchanged. Int32 and Int64
                                // fields both receive a 32-bit integer conversion.
                                if (Microsoft.VisualBasic.Information.IsNumeric(aryOverrideValues[i]))
                                {
                                    objStockItem.Fields[arySplitOverrideField[0]].Value = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(aryOverrideValues[i]);
                                }
                                break;
                            case "System.Decimal":
                                if (Microsoft.VisualBasic.Information.IsNumeric(aryOverrideValues[i]))
                                {
                                    objStockItem.Fields[arySplitOverrideField[0]].Value = Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(aryOverrideValues[i]);
                                }
                                break;
                            case "System.DateTime":
                                // Only the IsDate check happens here; the original string, not a
                                // parsed DateTime, is assigned to the field.
                                if (Microsoft.VisualBasic.Information.IsDate(aryOverrideValues[i]))
                                {
                                    objStockItem.Fields[arySplitOverrideField[0]].Value = aryOverrideValues[i];
                                }
                                break;
                            case "System.Boolean":
                                bool blnDummy;
                                // bool.TryParse accepts only "true" or "false" in any letter case,
                                // so text such as "1" or "yes" leaves the field unchanged.
                                if (bool.TryParse(aryOverrideValues[i], out blnDummy))
                                {
                                    objStockItem.Fields[arySplitOverrideField[0]].Value = blnDummy;
                                }
                                break;
                            case "System.Object":
                                // Object fields are linked records, and the number of
                                // dot-separated segments chooses the handling. For example,
                                // "TaxCode.Code" has 2 segments: the record is TaxCode and the
                                // lookup field is Code.
                                switch (arySplitOverrideField.Length)
                                {
                                    case 2:
                                        // we need special handling for these types
                                        switch (arySplitOverrideField[0])
                                        {
                                            case "ProductGroup":
                                                strOperator = "=";
                                                // The second segment is the field searched with "=".
                                                // "ProductGroup.Code" with the value "ABC" selects
                                                // the group whose Code equals "ABC". The array
                                                // element is passed by ref, so the helper can change
                                                // the stored value.
                                                objStockItem.ProductGroup = ProductGroupGet(ref aryOverrideValues[i], ref arySplitOverrideField[1], ref strOperator);
                                                break;
                                            case "TaxCode":
                                                strOperator = "=";
                                                objStockItem.TaxCode = TaxCodeGet(ref aryOverrideValues[i], ref arySplitOverrideField[1], ref strOperator);
                                                break;
                                            default:
                                                // Any other linked field is handled by late binding:
                                                // the linked object's Fields indexer is read with
                                                // the second segment, and that field's Value is set
                                                // to the raw string with no type conversion.
                                                object objLinked = objStockItem.Fields[arySplitOverrideField[0]].GetObject();

                                                object objLinkedField = Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(objLinked, null, "Fields", new object[] { arySplitOverrideField[1] }, null, null, null);
                                                Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSet(objLinkedField, null, "Value", new object[] { aryOverrideValues[i] }, null, null);

                                                break;
                                        }
                                        break;
                                    case 3:
                                        // a nominal
                                        switch (arySplitOverrideField[0])
                                        {
                                            case "StockItemNominalCodes":
                                                {
                                                    // The second segment picks the nominal slot: the
                                                    // Revenue aliases map to 1, the accrued-receipts
                                                    // aliases to 2 and Issue or Issues to 3. Any other
                                                    // name leaves btIndex at 0.
                                                    byte btIndex = 0;
                                                    switch (arySplitOverrideField[1])
                                                    {
                                                        case "Revenue":
                                                        case "Revenues":
                                                            btIndex = 1;
                                                            break;
                                                        case "AccruedReceipts":
                                                        case "AccReceipts":
                                                        case "AccrReceipts":
                                                        case "Accrued Receipts":
                                                            btIndex = 2;
                                                            break;
                                                        case "Issues":
                                                        case "Issue":
                                                            btIndex = 3;
                                                            break;
                                                    }

                                                    strOperator = "=";
                                                    // The third segment is the lookup field passed to
                                                    // NominalCodeGet, so
                                                    // "StockItemNominalCodes.Issues.X" searches the
                                                    // nominal codes whose X equals the supplied value
                                                    // and stores the result in slot 3.
                                                    objStockItem.StockItemNominalCodes[btIndex].NominalCode = NominalCodeGet(ref aryOverrideValues[i], ref arySplitOverrideField[2], ref strOperator);
                                                }
                                                break;
                                            default:
                                                throw new ApplicationException("The System.Object (3) field '" + aryOverrideFields[i] + "' (type " + objStockItem.Fields[arySplitOverrideField[0]].Type.ToString() + ") is not supported at this time." + "\r\n" + "\r\n" + "Please modify the Configuration to not include this field and try again.");
                                        }
                                        break;
                                    default:
                                        // Object fields with one segment, or with more than three,
                                        // are rejected with this exception.
                                        throw new ApplicationException("The System.Object field '" + aryOverrideFields[i] + "' (type " + objStockItem.Fields[arySplitOverrideField[0]].Type.ToString() + ") is not supported at this time." + "\r\n" + "\r\n" + "Please modify the Configuration to not include this field and try again.");
                                }
                                break;
                            default:
                                // Any field type not listed above throws as well. Because
                                // StockItemCreate calls this method before its try block, the
                                // exception reaches StockItemCreate's caller rather than
                                // ErrorHandler.
                                throw new ApplicationException("The field '" + aryOverrideFields[i] + "' (type " + objStockItem.Fields[arySplitOverrideField[0]].Type.ToString() + ") is not supported at this time." + "\r\n" + "\r\n" + "Please modify the Configuration to not include this field and try again.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills strKeys with supplier references and strNames with names at matching indexes. A
        /// filter is added and Find called only when strFilterValue is not null; otherwise the
        /// collection is read as the factory created it. Returns true only when at least one
        /// supplier is present; otherwise the arrays are left as passed and false is returned.
        /// </summary>
        public bool SupplierGetCodes(ref string[] strKeys, ref string[] strNames, [Optional, DefaultParameterValue("Name")] ref string strFilterField, [Optional, DefaultParameterValue("=")] ref string strFilterOperator, [Optional, DefaultParameterValue(null)] ref string strFilterValue)
        {
            var blnRet = false;
            
            try
            {
                Sage.Accounting.PurchaseLedger.Supplier objSupplier;
                Sage.Accounting.PurchaseLedger.Suppliers objSuppliers;

                objSuppliers = Sage.Accounting.PurchaseLedger.SuppliersFactory.Factory.CreateNew();

                if (!object.ReferenceEquals(strFilterValue,null))
                {
                    // FilterGet converts the operator text, "=" by default, into a FilterOperator
                    // for the query.
                    Sage.Common.Data.FilterOperator objFilterOperator = FilterGet(ref strFilterOperator);

                    objSuppliers.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, objFilterOperator, strFilterValue));
                    objSuppliers.Find();
                }

                if(!object.ReferenceEquals(objSuppliers.First,null))
                {
                    var intCount = objSuppliers.Count;

                    // intCount - 1 + 1 equals intCount, so each array has exactly one slot per
                    // supplier; with Count 3 the loop fills indexes 0, 1 and 2.
                    strKeys = new string[intCount - 1 + 1];
                    strNames = new string[intCount - 1 + 1];

                    for (int i = 0; i <= intCount - 1; i++)
                    {
                        objSupplier = objSuppliers[i];

                        strKeys[i] = objSupplier.Reference;
                        strNames[i] = objSupplier.Name;
                    }

                    blnRet = true;
                }
            }
            catch (Exception ex)
            {
                var strMessage = "Fatal Error getting Supplier Code information from Sage 200.";

                ErrorHandler(strMessage, ref ex);
            }

            return blnRet;
        }

        /// <summary>
        /// Returns true only when a supplier with the given reference is found; a null or empty
        /// reference returns false without querying Sage. An exception is passed to ErrorHandler
        /// and also returns false, so callers treat it the same as an unused reference.
        /// </summary>
        public bool SupplierCheckAccount(ref string strAcc)
        {
            var blnRet = false;

            try
            {
                if (!string.IsNullOrEmpty(strAcc))
                {
                    var objSuppliers = Sage.Accounting.PurchaseLedger.SuppliersFactory.Factory.CreateNew();

                    // The collection is cast to Traders to use its reference-string indexer; a
                    // null result means there is no such account.
                    var objSupplier = (Sage.Accounting.PurchaseLedger.Supplier)((Sage.Accounting.TradeLedger.Traders)objSuppliers)[strAcc];

                    blnRet = !object.ReferenceEquals(objSupplier,null);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler("Fatal Error checking Supplier account.", ref ex);
            }

            return blnRet;
        }

        /// <summary>
        /// When the purchase ledger is not set to generate account references itself, the next free
        /// reference is computed here and written to contact.CompanyAccount, and intNumber, passed
        /// by ref, ends at the number used. Otherwise the contact's existing CompanyAccount is
        /// passed on unchanged.
        /// </summary>
        public bool SupplierCreate(ref hit.CRM.Contact contact, ref string strPrefix, ref string strFormat, ref int intNumber)
        {
            bool blnRet = false;

            if (!Sage.Accounting.PurchaseLedger.PurchaseLedgerFactory.Factory.Fetch().GenerateAccountReference)
            {
                contact.CompanyAccount = SupplierGetNextAccount(ref strPrefix, ref strFormat, ref intNumber);
            }

            // A country code of "LINK", in any letter case, means the code is resolved from the
            // country name. A name that matches no country throws an ApplicationException, which
            // this method does not catch.
            if (string.Compare(contact.CountryCode, "LINK", true) == 0)
            {
                string strCountry = contact.Country;
                string strCountryField = "Name";
                string strCountryOperator = "=";
                Sage.Accounting.SystemManager.CountryCode objCountry = CountryGet(ref strCountry, ref strCountryField, ref strCountryOperator);
                // strCountry went by ref to CountryGet, so any change the lookup made is copied
                // back to the contact.
                contact.Country = strCountry;
                if (objCountry is null)
                    throw new ApplicationException("Country '" + contact.Country + "' could not be found in Sage.");

                contact.CountryCode = objCountry.Code;
            }

            // Contact properties are copied into locals because properties cannot be passed by
            // ref. The blank locals fill unused positional slots with empty strings, phone and fax
            // are each supplied twice, and no override arrays are passed.
            string strCompanyAccount = contact.CompanyAccount;
            string strCompanyName = contact.CompanyName;
            string strCountryCode = contact.CountryCode;
            string strBlank1 = "";
            string strBlank2 = "";
            string strAddress1 = contact.Address1;
            string strAddress2 = contact.Address2;
            string strAddress3 = contact.Address3;
            string strAddress4 = contact.Address4;
            string strAddress5 = contact.Address5;
            string strPostcode = contact.Postcode;
            string strBlank3 = "";
            string strBlank4 = "";
            string strPhone = contact.Phone;
            string strBlank5 = "";
            string strBlank6 = "";
            string strFax = contact.Fax;
            string strBlank7 = "";
            string strContactName = contact.FullName;
            string strEmail = contact.Email;
            string strBlank8 = "";
            string strBlank9 = "";
            string strContactPhone = contact.Phone;
            string strBlank10 = "";
            string strBlank11 = "";
            string strMobile = contact.Mobile;
            string strBlank12 = "";
            string strBlank13 = "";
            string strContactFax = contact.Fax;
            string strBlank14 = "";
            string strBlank15 = "";
            string[] aryOverrideFields = null;
            string[] aryOverrideValues = null;

            blnRet = SupplierCreate(ref strCompanyAccount, ref strCompanyName, ref strCountryCode, ref strBlank1, ref strBlank2, ref strAddress1, ref strAddress2, ref strAddress3, ref strAddress4, ref strAddress5, ref strPostcode, ref strBlank3, ref strBlank4, ref strPhone, ref strBlank5, ref strBlank6, ref strFax, ref strBlank7, ref strContactName, ref strEmail, ref strBlank8, ref strBlank9, ref strContactPhone, ref strBlank10, ref strBlank11, ref strMobile, ref strBlank12, ref strBlank13, ref strContactFax, ref strBlank14, ref strBlank15, ref aryOverrideFields, ref aryOverrideValues);

            // Values are copied back in case the overload changed them. Fax and Phone are each
            // written twice, so the later company values strFax and strPhone are what remain: if
            // the overload left strContactFax as "A" and strFax as "B", contact.Fax ends as "B".
            contact.Fax = strContactFax;
            contact.Mobile = strMobile;
            contact.Phone = strContactPhone;
            contact.Email = strEmail;
            contact.FullName = strContactName;
            contact.Fax = strFax;
            contact.Phone = strPhone;
            contact.Postcode = strPostcode;
            contact.Address5 = strAddress5;
            contact.Address4 = strAddress4;
            contact.Address3 = strAddress3;
            contact.Address2 = strAddress2;
            contact.Address1 = strAddress1;
            contact.CountryCode = strCountryCode;
            contact.CompanyName = strCompanyName;
            contact.CompanyAccount = strCompanyAccount;

            return blnRet;
        }

        /// <summary>
        /// Builds prefix plus formatted number and increments the number until SupplierCheckAccount
        /// finds no match. With prefix "S", format "{0:0000}" and number 7 the first candidate is
        /// "S0007". If that exists, the next is "S0008". intNumber is ref, so the caller sees the
        /// number that produced the returned reference.
        /// </summary>
        public string SupplierGetNextAccount(ref string strPrefix, ref string strFormat, ref int intNumber)
        {
            var strRet = "";

            var strAcc = strPrefix + string.Format(strFormat, intNumber);

            while(SupplierCheckAccount(ref strAcc))
            {
                intNumber += 1;
                strAcc = strPrefix + string.Format(strFormat, intNumber);
            }

            strRet = strAcc;
            return strRet;
        }
    }
}
