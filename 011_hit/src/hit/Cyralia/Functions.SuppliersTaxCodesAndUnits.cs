/*
 * Creates purchase-ledger suppliers in Sage 200 and reads suppliers, tax codes and stock units
 * back out of it. SupplierCreate fills a new supplier from its parameters, resolving country,
 * currency and tax code through lookup helpers, then applies caller-supplied field overrides
 * through SupplierOverrides before saving and handing the stored reference back by ref. The
 * single-record getters (SupplierGet, TaxCodeGet, UnitGet) each build a collection, add one filter
 * made from a field, an operator and a value, run Find and return the first match or null. The
 * list methods fill parallel key and name arrays. All of them except SupplierCreate report
 * failures through ErrorHandler and return false, null or an empty string instead of throwing.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using hit.CRM;
using Sage.Accounting.Exceptions;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.Stock;
using Sage.Accounting.TaxModule;
using Sage.Common.Data;
using Sage.ObjectStore;

namespace hit.Cyralia
{
    public partial class Functions : Connection
    {
        /// <summary>
        /// Builds and saves one new supplier. The method can only return true. Apart from the
        /// tax-number step, nothing here catches exceptions, so a failure in a lookup, an override
        /// or Update reaches the caller as an exception rather than as a false result.
        /// </summary>
        public bool SupplierCreate(ref string strReference, ref string strName, ref string strCountryCode, ref string strCurrency, [Optional] [DefaultParameterValue("")] ref string strShortName, [Optional] [DefaultParameterValue("")] ref string strAddress1, [Optional] [DefaultParameterValue("")] ref string strAddress2, [Optional] [DefaultParameterValue("")] ref string strAddress3, [Optional] [DefaultParameterValue("")] ref string strCity, [Optional] [DefaultParameterValue("")] ref string strCounty, [Optional] [DefaultParameterValue("")] ref string strPostcode, [Optional] [DefaultParameterValue("")] ref string strTelephoneCountry, [Optional] [DefaultParameterValue("")] ref string strTelephoneArea, [Optional] [DefaultParameterValue("")] ref string strTelephoneNumber, [Optional] [DefaultParameterValue("")] ref string strFaxCountry, [Optional] [DefaultParameterValue("")] ref string strFaxArea, [Optional] [DefaultParameterValue("")] ref string strFaxNumber, [Optional] [DefaultParameterValue("")] ref string strWebsite, [Optional] [DefaultParameterValue("")] ref string strContactName, [Optional] [DefaultParameterValue("")] ref string strContactEmail, [Optional] [DefaultParameterValue("")] ref string strContactTelephoneCountry, [Optional] [DefaultParameterValue("")] ref string strContactTelephoneArea, [Optional] [DefaultParameterValue("")] ref string strContactTelephoneNumber, [Optional] [DefaultParameterValue("")] ref string strContactMobileCountry, [Optional] [DefaultParameterValue("")] ref string strContactMobileArea, [Optional] [DefaultParameterValue("")] ref string strContactMobileNumber, [Optional] [DefaultParameterValue("")] ref string strContactFaxCountry, [Optional] [DefaultParameterValue("")] ref string strContactFaxArea, [Optional] [DefaultParameterValue("")] ref string strContactFaxNumber, [Optional] [DefaultParameterValue("")] ref string strTaxCode, [Optional] [DefaultParameterValue("")] ref string strTaxNumber, [Optional] [DefaultParameterValue(null)] ref string[] aryOverrideFields, [Optional] [DefaultParameterValue(null)] ref string[] aryOverrideValues)
        {
            Supplier objSupplier;
            string strFirstName;
            string strLastname;
            bool blnReturnValue = false;
            // The new supplier exists only in memory until the Update call at the end, so every
            // assignment below can still be replaced before saving.
            objSupplier = SupplierFactory.Factory.CreateNew();
            // When the purchase ledger generates account references, the reference passed in is
            // ignored. The generated value is copied back into strReference after Update, so
            // callers always read the stored reference from that parameter.
            if (!(PurchaseLedgerFactory.Factory.Fetch().GenerateAccountReference))
            {
                objSupplier.Reference = strReference;
            }

            // The lookup helpers take field and operator by ref, so locals are used here and
            // reassigned before each later lookup.
            string strField = "Code";
            string strOperator = "=";
            // The country is matched on its Code. The result is reused below as the main address
            // country when the system uses segmented addresses.
            objSupplier.CountryCode = CountryGet(ref strCountryCode, ref strField, ref strOperator);
            objSupplier.Name = strName;
            // The short name is assigned only when one is given, so otherwise the value the new
            // object already holds is kept.
            if (!string.IsNullOrEmpty(strShortName))
            {
                objSupplier.ShortName = strShortName;
            }
            // An empty currency leaves the account currency as the new object has it. Otherwise
            // the currency is matched on its Name.
            if (!string.IsNullOrEmpty(strCurrency))
            {
                strField = "Name";
                strOperator = "=";
                objSupplier.SupplierAccount.Currency = CurrencyGet(ref strCurrency, ref strField, ref strOperator);
            }

            objSupplier.MainAddress.AddressLine1 = strAddress1;
            objSupplier.MainAddress.AddressLine2 = strAddress2;
            if (Sage.Accounting.SystemManager.SystemSettingFactory.Factory.Fetch().UseSegmentedAddress)
            {
                objSupplier.MainAddress.City = strCity;
                objSupplier.MainAddress.County = strCounty;
                objSupplier.MainAddress.CountryCode = objSupplier.CountryCode;
            }
            else
            {
                objSupplier.MainAddress.AddressLine3 = strAddress3;
                objSupplier.MainAddress.AddressLine4 = strCity;
            }
            objSupplier.MainAddress.PostCode = strPostcode;
            // Telephone and fax numbers are stored as separate country, area and subscriber parts,
            // and the contact numbers below follow the same split.
            objSupplier.MainTelephoneCountryCode = strTelephoneCountry;
            objSupplier.MainTelephoneAreaCode = strTelephoneArea;
            objSupplier.MainTelephoneSubscriberNumber = strTelephoneNumber;
            objSupplier.MainFaxCountryCode = strFaxCountry;
            objSupplier.MainFaxAreaCode = strFaxArea;
            objSupplier.MainFaxSubscriberNumber = strFaxNumber;
            objSupplier.MainWebSite = strWebsite;
            // The contact name is split at its first space. For "Mary Ann Jones", InStr gives 5,
            // Left gives "Mary " and that is trimmed to "Mary"; Right then takes 14 - 4 = 10
            // characters, " Ann Jones", trimmed to "Ann Jones". With no space, InStr gives 0, so
            // the first name is "" and the whole name becomes the last name.
            strFirstName = Strings.Left(strContactName, Strings.InStr(strContactName, " ", CompareMethod.Text)).TrimEnd();
            strLastname = Strings.Right(strContactName, strContactName.Length - strFirstName.Length).TrimStart();
            objSupplier.DefaultContact.FirstName = strFirstName;
            objSupplier.DefaultContact.LastName = strLastname;
            objSupplier.DefaultContact.DefaultEmail.Value = strContactEmail;
            // The supplier website is also stored as the default contact's website.
            objSupplier.DefaultContact.DefaultWebsite.Value = strWebsite;
            objSupplier.DefaultContact.DefaultTelephone.ValueCountryCode = strContactTelephoneCountry;
            objSupplier.DefaultContact.DefaultTelephone.ValueAreaCode = strContactTelephoneArea;
            objSupplier.DefaultContact.DefaultTelephone.ValueSubscriberNumber = strContactTelephoneNumber;
            objSupplier.DefaultContact.DefaultMobile.ValueCountryCode = strContactMobileCountry;
            objSupplier.DefaultContact.DefaultMobile.ValueAreaCode = strContactMobileArea;
            objSupplier.DefaultContact.DefaultMobile.ValueSubscriberNumber = strContactMobileNumber;
            objSupplier.DefaultContact.DefaultFax.ValueCountryCode = strContactFaxCountry;
            objSupplier.DefaultContact.DefaultFax.ValueAreaCode = strContactFaxArea;
            objSupplier.DefaultContact.DefaultFax.ValueSubscriberNumber = strContactFaxNumber;
            // A tax code is looked up by its Code only when given. An empty code leaves the
            // supplier's default tax code as created.
            if (!string.IsNullOrEmpty(strTaxCode))
            {
                strField = "Code";
                strOperator = "=";
                objSupplier.DefaultTaxCode = TaxCodeGet(ref strTaxCode, ref strField, ref strOperator);
            }

            // If setting the tax registration number raises Ex10741Exception, that exception is
            // discarded and creation carries on without the number. Other exceptions are not
            // caught here.
            try
            {
                objSupplier.TaxRegistrationCode = strTaxNumber;
            }
            catch (Ex10741Exception exErrHit10741)
            {
                ProjectData.SetProjectError(exErrHit10741);
                ProjectData.ClearProjectError();
            }

            // Overrides run after every standard field is set, so an override naming one of those
            // fields replaces the value assigned above. An unsupported override throws before
            // Update, so no supplier is saved.
            SupplierOverrides(ref objSupplier, ref aryOverrideFields, ref aryOverrideValues);
            objSupplier.Update();
            // This reads the reference after Update, which covers the case where the ledger
            // generated it.
            strReference = objSupplier.Reference;
            blnReturnValue = true;
            return blnReturnValue;
        }

        /// <summary>
        /// Applies caller-chosen values to supplier fields by name, pairing aryOverrideFields[i]
        /// with aryOverrideValues[i]. The values array is read at every index used for a non-empty
        /// field name, so it must be at least that long. A null field array means no overrides;
        /// empty field names are skipped.
        /// </summary>
        private void SupplierOverrides(ref Supplier objSupplier, ref string[] aryOverrideFields, ref string[] aryOverrideValues)
        {
            string[] array;
            object strTempObject;
            bool blnTemp;
            if (Information.IsNothing(aryOverrideFields))
            {
                return;
            }

            int loopTo = aryOverrideFields.GetUpperBound(0);
            for (int numLoop = aryOverrideFields.GetLowerBound(0); numLoop <= loopTo; numLoop++)
            {
                if (string.IsNullOrEmpty(aryOverrideFields[numLoop]))
                {
                    continue;
                }

                // The field name is split on dots. The first segment names the supplier field
                // whose Type chooses the conversion. For example, "A.B" gives ["A", "B"], and
                // field A decides the case.
                array = (aryOverrideFields[numLoop]).Split('.');
                // The switch compares the full .NET type name as text. The ?? "" only turns a null
                // type name into the default branch.
                switch (objSupplier.Fields[array[0]].Type.ToString() ?? "")
                {
                    case "System.String":
                        {
                            // Unlike the other cases, strings are written through the full dotted
                            // name rather than the first segment, and the value is assigned
                            // without any check.
                            objSupplier.Fields[aryOverrideFields[numLoop]].Value = aryOverrideValues[numLoop];
                            break;
                        }

                    case "System.Int32":
                    case "System.Int64":
                        {
                            // A value that is not numeric is skipped silently, leaving the field
                            // as it was, and no error is raised.
                            if (Versioned.IsNumeric(aryOverrideValues[numLoop]))
                            {
                                // Both Int32 and Int64 fields receive the value through
                                // Conversions.ToInteger.
                                objSupplier.Fields[array[0]].Value = Conversions.ToInteger(aryOverrideValues[numLoop]);
                            }

                            break;
                        }

                    case "System.Decimal":
                        {
                            if (Versioned.IsNumeric(aryOverrideValues[numLoop]))
                            {
                                objSupplier.Fields[array[0]].Value = Conversions.ToDecimal(aryOverrideValues[numLoop]);
                            }

                            break;
                        }

                    case "System.DateTime":
                        {
                            // The value must parse as a date to be used. It is then assigned as
                            // the original string, not as a converted DateTime.
                            if (Information.IsDate(aryOverrideValues[numLoop]))
                            {
                                objSupplier.Fields[array[0]].Value = aryOverrideValues[numLoop];
                            }

                            break;
                        }

                    case "System.Boolean":
                        {
                            // bool.TryParse accepts only "true" or "false" in any letter case.
                            // Values such as "1" or "yes" fail and leave the field untouched.
                            if (!bool.TryParse(aryOverrideValues[numLoop], out blnTemp))
                            {
                                break;
                            }

                            objSupplier.Fields[array[0]].Value = blnTemp;
                            break;
                        }

                    case "System.Object":
                        {
                            // Object fields are supported only as exactly two segments, since an
                            // upper bound of 1 means "A.B". The nested object from field A is
                            // fetched, and its Fields["B"].Value is set through late binding to
                            // the raw string. "A" alone, or three or more segments, throws.
                            if (array.GetUpperBound(0) == 1)
                            {
                                strTempObject = objSupplier.Fields[array[0]].GetObject();
                                NewLateBinding.LateSetComplex(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(strTempObject), null, "Fields", new object[] { array[1] }, null, null, new bool[] { true }), null, "Value", new object[] { aryOverrideValues[numLoop] }, null, null, false, true);
                            }
                            else
                            {
                                throw new ApplicationException("The field '" + aryOverrideFields[numLoop] + "' (type " + objSupplier.Fields[array[0]].Type + ") is not supported at this time." + Environment.NewLine + Environment.NewLine + "Please modify the Configuration to not include this field and try again.");
                            }

                            break;
                        }

                    default:
                        {
                            // Any other field type throws and stops the loop. Overrides applied
                            // earlier stay on the in-memory object, but SupplierCreate never
                            // reaches Update.
                            throw new ApplicationException("The field '" + aryOverrideFields[numLoop] + "' (type " + objSupplier.Fields[array[0]].Type + ") is not supported at this time." + Environment.NewLine + Environment.NewLine + "Please modify the Configuration to not include this field and try again.");
                        }
                }
            }
        }

        /// <summary>
        /// Returns the first supplier whose strFilterField matches strFilterValue under
        /// strFilterOperator, matching on Reference with "=" by default. Both a missing match and a
        /// caught exception give null; the exception is also passed to ErrorHandler.
        /// </summary>
        private Supplier SupplierGet(ref string strFilterValue, [Optional] [DefaultParameterValue("Reference")] ref string strFilterField, [Optional] [DefaultParameterValue("=")] ref string strFilterOperator)
        {
            Supplier objSupplier = default;
            Supplier objReturnValue = null;
            try
            {
                objReturnValue = null;
                Suppliers objSuppliers;
                FilterOperator objFilterOperator;
                objSuppliers = SuppliersFactory.Factory.CreateNew();
                // FilterGet turns the operator text into the FilterOperator that the query filter
                // needs.
                objFilterOperator = FilterGet(ref strFilterOperator);
                objSuppliers.Query.Filters.Add(new Filter(strFilterField, objFilterOperator, strFilterValue));
                objSuppliers.Find();
                // Only the first of any matching suppliers is returned, so a non-unique filter
                // silently picks one of them.
                objSupplier = objSuppliers.First;
                if (objSupplier is object)
                {
                    objReturnValue = objSupplier;
                }
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting a Supplier from Sage 200 for Supplier " + (strFilterField + (" '" + (strFilterValue + "'."))), ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return objReturnValue;
        }

        /// <summary>
        /// Fills strKeys with supplier references and strNames with the matching names, at the same
        /// index. A filter is added, and Find run, only when strFilterValue is not null; otherwise
        /// the collection is used as the factory returns it.
        /// </summary>
        public bool SupplierGetAccounts(ref string[] strKeys, ref string[] strNames, [Optional] [DefaultParameterValue("Name")] ref string strFilterField, [Optional] [DefaultParameterValue("=")] ref string strFilterOperator, [Optional] [DefaultParameterValue(null)] ref string strFilterValue)
        {
            bool blnReturnValue = false;
            Supplier objSupplier;
            Suppliers objSuppliers;
            FilterOperator objFilterOperator;
            int numStrings = default(int), numAccounts = default(int);
            try
            {
                objSuppliers = SuppliersFactory.Factory.CreateNew();
                if (!Information.IsNothing(strFilterValue))
                {
                    objFilterOperator = FilterGet(ref strFilterOperator);
                    objSuppliers.Query.Filters.Add(new Filter(strFilterField, objFilterOperator, strFilterValue));
                    objSuppliers.Find();
                }

                // The caller's arrays are replaced only when at least one supplier is present.
                // With none, they keep whatever was passed in and the method returns false.
                if (objSuppliers.First is object)
                {
                    numStrings = 0;
                    numAccounts = objSuppliers.Count;
                    // numAccounts - 1 + 1 is just the count. With 3 suppliers, both arrays get
                    // length 3 and the loop runs over indexes 0 to 2.
                    strKeys = new string[numAccounts - 1 + 1];
                    strNames = new string[numAccounts - 1 + 1];
                    var loopTo = numAccounts - 1;
                    for (numStrings = 0; numStrings <= loopTo; numStrings++)
                    {
                        objSupplier = objSuppliers[numStrings];
                        strKeys[numStrings] = objSupplier.Reference;
                        strNames[numStrings] = objSupplier.Name;
                    }

                    blnReturnValue = true;
                }
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting Supplier Account information from Sage 200.", ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return blnReturnValue;
        }

        /// <summary>
        /// Looks up the supplier whose Reference equals con.CompanyAccount and copies its main
        /// address and contact names into con. When nothing matches, SupplierGet returns null, the
        /// first member access throws, and the catch reports it through ErrorHandler and returns
        /// false.
        /// </summary>
        public bool SupplierGetDetails(ref Contact con)
        {
            bool blnReturnValue = false;
            Supplier objSupplier = default;
            try
            {
                string strCompanyAccount = con.CompanyAccount;
                string strField = "Reference";
                string strOperator = "=";
                objSupplier = SupplierGet(ref strCompanyAccount, ref strField, ref strOperator);
                con.CompanyAccount = strCompanyAccount;
                con.Address1 = objSupplier.MainAddress.AddressLine1;
                con.Address2 = objSupplier.MainAddress.AddressLine2;
                con.Address3 = objSupplier.MainAddress.AddressLine3;
                con.Address4 = objSupplier.MainAddress.AddressLine4;
                // The fifth address line of the contact receives the county, not a further street
                // line.
                con.Address5 = objSupplier.MainAddress.County;
                con.Postcode = objSupplier.MainAddress.PostCode;
                con.Country = objSupplier.MainAddress.Country;
                con.CountryCode = objSupplier.MainAddress.CountryCode.Code;
                con.FirstName = objSupplier.MainAddress.ContactFirstName;
                con.LastName = objSupplier.MainAddress.ContactLastName;
                con.FullName = objSupplier.MainAddress.ContactName;
                blnReturnValue = true;
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting Supplier Details information from Sage 200.", ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return blnReturnValue;
        }

        /// <summary>
        /// Lists tax codes the same way SupplierGetAccounts lists suppliers. The key is the numeric
        /// Code as text and the name is the code's Name. The arrays are replaced only when
        /// something is found, and no filter or Find is applied when strFilterValue is null.
        /// </summary>
        public bool TaxCodeGetCodes(ref string[] strKeys, ref string[] strNames, [Optional] [DefaultParameterValue("Name")] ref string strFilterField, [Optional] [DefaultParameterValue("=")] ref string strFilterOperator, [Optional] [DefaultParameterValue(null)] ref string strFilterValue)
        {
            bool blnReturnValue = false;
            TaxCode objTaxCode;
            TaxCodes objTaxCodes;
            FilterOperator objFilterOperator;
            int numStrings = default(int), numAccounts = default(int);
            try
            {
                objTaxCodes = TaxCodesFactory.Factory.CreateNew();
                if (!Information.IsNothing(strFilterValue))
                {
                    objFilterOperator = FilterGet(ref strFilterOperator);
                    objTaxCodes.Query.Filters.Add(new Filter(strFilterField, objFilterOperator, strFilterValue));
                    objTaxCodes.Find();
                }

                if (objTaxCodes.First is object)
                {
                    numStrings = 0;
                    numAccounts = objTaxCodes.Count;
                    strKeys = new string[numAccounts - 1 + 1];
                    strNames = new string[numAccounts - 1 + 1];
                    var loopTo = numAccounts - 1;
                    for (numStrings = 0; numStrings <= loopTo; numStrings++)
                    {
                        objTaxCode = objTaxCodes[numStrings];
                        // The code is cast to int before conversion, so the key holds digits; for
                        // example, code 1 becomes "1".
                        strKeys[numStrings] = Conversions.ToString((int)objTaxCode.Code);
                        strNames[numStrings] = objTaxCode.Name;
                    }

                    blnReturnValue = true;
                }
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting Tax Code information from Sage 200.", ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return blnReturnValue;
        }

        /// <summary>
        /// Returns the first tax code matching one filter, on Code with "=" by default, or null
        /// when there is no match or an exception is reported through ErrorHandler.
        /// </summary>
        private TaxCode TaxCodeGet(ref string strFilterValue, [Optional] [DefaultParameterValue("Code")] ref string strFilterField, [Optional] [DefaultParameterValue("=")] ref string strFilterOperator)
        {
            TaxCode objTaxCode = default;
            TaxCode objReturnValue = null;
            try
            {
                TaxCodes objTaxCodes;
                FilterOperator objFilterOperator;
                objTaxCodes = TaxCodesFactory.Factory.CreateNew();
                objFilterOperator = FilterGet(ref strFilterOperator);
                objTaxCodes.Query.Filters.Add(new Filter(strFilterField, objFilterOperator, strFilterValue));
                objTaxCodes.Find();
                objTaxCode = objTaxCodes.First;
                if (objTaxCode is object)
                {
                    objReturnValue = objTaxCode;
                }
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting a Tax Code from Sage 200 for Tax " + (strFilterField + (" '" + (strFilterValue + "'."))), ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return objReturnValue;
        }

        /// <summary>
        /// Finds a tax code whose TaxRate equals the given rate, compared through the rate's string
        /// form. It returns the code and name joined by a pipe, for example "1|" followed by the
        /// name, or an empty string when no code matches or an error is reported.
        /// </summary>
        public string TaxCodeGetFromRate(ref double dblRate)
        {
            string strReturnValue = "";
            TaxCode objTaxCode = default;
            try
            {
                string strRate = Conversions.ToString(dblRate);
                string strField = "TaxRate";
                string strOperator = "=";
                objTaxCode = TaxCodeGet(ref strRate, ref strField, ref strOperator);
                // dblRate is read back from the by-ref string after the lookup, so the caller's
                // rate reflects whatever TaxCodeGet left in strRate.
                dblRate = Conversions.ToDouble(strRate);
                if (objTaxCode is object)
                {
                    strReturnValue = Conversions.ToString((int)objTaxCode.Code) + "|" + objTaxCode.Name;
                }
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting a Tax Code from Sage 200 for Tax Rate" + dblRate.ToString() + "'.", ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return strReturnValue;
        }

        /// <summary>
        /// Lists stock units for pick lists. The collection is built with new Units() instead of a
        /// factory, and the same rules hold as in the other list methods: arrays are replaced only
        /// on a non-empty result, and a null filter value means no filter and no Find.
        /// </summary>
        public bool UnitGetCodes(ref string[] strKeys, ref string[] strNames, [Optional] [DefaultParameterValue("Name")] ref string strFilterField, [Optional] [DefaultParameterValue("=")] ref string strFilterOperator, [Optional] [DefaultParameterValue(null)] ref string strFilterValue)
        {
            bool blnReturnValue = false;
            Unit objUnit;
            Units objUnits;
            FilterOperator objFilterOperator;
            int numStrings = default(int), numAccounts = default(int);
            try
            {
                objUnits = new Units();
                if (!Information.IsNothing(strFilterValue))
                {
                    objFilterOperator = FilterGet(ref strFilterOperator);
                    objUnits.Query.Filters.Add(new Filter(strFilterField, objFilterOperator, strFilterValue));
                    objUnits.Find();
                }

                if (objUnits.First is object)
                {
                    numStrings = 0;
                    numAccounts = objUnits.Count;
                    strKeys = new string[numAccounts - 1 + 1];
                    strNames = new string[numAccounts - 1 + 1];
                    var loopTo = numAccounts - 1;
                    for (numStrings = 0; numStrings <= loopTo; numStrings++)
                    {
                        objUnit = objUnits[numStrings];
                        // Units are keyed by name here, so key and display text are the same
                        // string, which fits UnitGet filtering on Name by default.
                        strKeys[numStrings] = objUnit.Name;
                        strNames[numStrings] = objUnit.Name;
                    }

                    blnReturnValue = true;
                }
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting Unit Code information from Sage 200.", ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return blnReturnValue;
        }

        /// <summary>
        /// Returns the first unit matching one filter, on Name with "=" by default. It gives null
        /// when none matches, or when an exception occurs, which is reported through ErrorHandler.
        /// </summary>
        private Unit UnitGet(ref string strFilterValue, [Optional] [DefaultParameterValue("Name")] ref string strFilterField, [Optional] [DefaultParameterValue("=")] ref string strFilterOperator)
        {
            Unit objUnit = default;
            Unit objReturnValue = null;
            try
            {
                objReturnValue = null;
                Units objUnits;
                FilterOperator objFilterOperator;
                objUnits = new Units();
                objFilterOperator = FilterGet(ref strFilterOperator);
                objUnits.Query.Filters.Add(new Filter(strFilterField, objFilterOperator, strFilterValue));
                objUnits.Find();
                objUnit = objUnits.First;
                if (objUnit is object)
                {
                    objReturnValue = objUnit;
                }
            }
            catch (Exception exErrHit)
            {
                ProjectData.SetProjectError(exErrHit);
                var exErrHitException = exErrHit;
                ErrorHandler("Fatal Error getting a Unit from Sage 200 for Unit " + (strFilterField + (" '" + (strFilterValue + "'."))), ref exErrHitException);
                ProjectData.ClearProjectError();
            }

            return objReturnValue;
        }
    }
}
