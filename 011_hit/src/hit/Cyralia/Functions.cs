/*
 * Reads and writes sales ledger data through the Sage.Accounting object model for a caller that
 * already holds a Connection. Permission properties read a flag from a short-lived SOPOrder.
 * Customer lookups fetch the ledger's Customers collection, index it by account, and route any
 * exception to ErrorHandler before returning a default value. Creation runs a fixed chain: the CRM
 * contact overload picks a free reference with CustomerGetNextAccount and resolves the country,
 * then passes every field by ref to the long overload. That overload builds an unsaved Customer,
 * applies CustomerOverrides, calls Update, and hands the stored reference back up the chain.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// OLE DB Managed Provider Classes - Connection via OleDB
using System.Data.OleDb;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using Sage.Accounting;
using Sage.Accounting.SalesLedger;
using Sage.Accounting.SystemManager;

using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.SOP;

namespace hit.Cyralia
{
	[ComVisible(false)]
	public partial class Functions : Connection
	{
        /// <summary>
        /// Both constructors pass the credentials, and in the second the company, straight to the
        /// Connection base constructor and add no state of their own.
        /// </summary>
        public Functions(ref string strLogon, ref string strPassword) : base(ref strLogon, ref strPassword) { }
        public Functions(ref string strLogon, ref string strPassword, ref string strCompany) : base(ref strLogon, ref strPassword, ref strCompany) { }

        /// <summary>
        /// Builds a new SOPOrder on each read only to reach the current user's SOPUserPermission,
        /// then disposes it, so the value always reflects the permission at the moment of the call.
        /// </summary>
        public bool CanOverrideSOPPrices
        {
            get
            {
                bool b_result = false;

                SOPOrder objSOP = new SOPOrder();
                b_result = objSOP.SOPUserPermission.OverridePricesDiscounts;
                objSOP.Dispose();

                return b_result;
            }
        }

        /// <summary>
        /// Reads the same OverridePricesDiscounts flag as CanOverrideSOPPrices, so the two
        /// properties always return the same value.
        /// </summary>
        public bool CanOverrideSOPDiscounts
        {
            get
            {
                bool b_result = false;

                SOPOrder objSOP = new SOPOrder();
                b_result = objSOP.SOPUserPermission.OverridePricesDiscounts;
                objSOP.Dispose();

                return b_result;
            }
        }

        /// <summary>
        /// Reads OverrideCostPrice, which is a separate flag from the prices and discounts one.
        /// </summary>
        public bool CanOverrideSOPCosts
        {
            get
            {
                bool b_result = false;

                SOPOrder objSOP = new SOPOrder();
                b_result = objSOP.SOPUserPermission.OverrideCostPrice;
                objSOP.Dispose();

                return b_result;
            }
        }

        /// <summary>
        /// Fills strNames with the name of each company in m_app.Companies, in collection order.
        /// With no First entry it returns false and leaves strNames as passed in. It has no try
        /// block, so any exception reaches the caller.
        /// </summary>
        public bool CompanyGetAccounts(ref string[] strNames)
        {
            bool b_result = default;

            Companies objCompanies = this.m_app.Companies;
            if (objCompanies.First != null)
            {
                Company objCompany;

                int i = 0;
                int i_count = objCompanies.Count;
                // (i_count - 1) + 1 equals i_count, so three companies give an array of length 3,
                // indexed 0 to 2, matching the loop bound.
                strNames = new string[(i_count - 1) + 1];
                int loopTo = i_count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    objCompany = objCompanies[i];
                    strNames[i] = objCompany.Name;
                }
                b_result = true;
            }

            return b_result;
        }

        /// <summary>
        /// Returns true only when indexing Customers by strAcc yields a non-null customer. Null or
        /// empty input returns false without a query. A failure is reported through ErrorHandler
        /// and also returns false, so callers can't tell an error apart from an unknown account.
        /// </summary>
        public bool CustomerCheckAccount(ref string strAcc)
        {
            bool b_result = false;

            try
            {
                if (!string.IsNullOrEmpty(strAcc))
                {
                    Customer objCustomer;

                    Customers objCustomers = SalesModuleFactory.Factory.Fetch().Customers;
                    objCustomer = (Customer)objCustomers[strAcc]; // Search by customer account.
                    // "is object" is a non-null test, so a missing account gives false.
                    b_result = objCustomer is object;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler("Fatal Error checking Customer account.", ref ex);
            }
            finally
            {
            }

            return b_result;
        }

        /// <summary>
        /// Returns true only when the customer exists and its currency ISO code matches
        /// strCurrency. Unknown accounts, empty input and errors all return false.
        /// </summary>
        public bool CustomerCheckCurrency(ref string strAcc, ref string strCurrency)
        {
            bool b_result = false;

            try
            {
                if (!string.IsNullOrEmpty(strAcc))
                {
                    Customer objCustomer;

                    Customers objCustomers = SalesModuleFactory.Factory.Fetch().Customers;
                    objCustomer = (Customer)objCustomers[strAcc];
                    if (objCustomer is object)
                    {
                        // string.Compare with no options is case-sensitive, so "GBP" matches "GBP"
                        // but not "gbp".
                        if (string.Compare(objCustomer.CustomerAccount.Currency.CurrencyISOCode.Code, strCurrency) == 0)
                        {
                            b_result = true;
                        }
                        else
                        {
                            b_result = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler("Fatal Error checking Customer Currency.", ref ex);
            }
            finally
            {
            }

            return b_result;
        }

        /// <summary>
        /// Returns the customer's OrderPriority, or "" when the account is empty, unknown or the
        /// lookup throws.
        /// </summary>
        public string CustomerOrderPriorityGet(ref string strAcc)
        {
            string s_val = "";

            try
            {
                if (!string.IsNullOrEmpty(strAcc))
                {
                    Customer objCustomer;

                    Customers objCustomers = SalesModuleFactory.Factory.Fetch().Customers;
                    objCustomer = (Customer)objCustomers[strAcc];
                    if (objCustomer is object)
                    {
                        s_val = objCustomer.OrderPriority;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler("Fatal Error getting Customer Order Priority.", ref ex);
            }
            finally
            {
            }

            return s_val;
        }

        /// <summary>
        /// Returns AccountBalance converted to float. It returns 0 for an empty or unknown account
        /// or an error, the same as a real zero balance.
        /// </summary>
        public float CustomerBalanceGet(ref string strAcc)
        {
            float i_val = 0;

            try
            {
                if (!string.IsNullOrEmpty(strAcc))
                {
                    Customer objCustomer;

                    Customers objCustomers = SalesModuleFactory.Factory.Fetch().Customers;
                    objCustomer = (Customer)objCustomers[strAcc];
                    if (objCustomer is object)
                    {
                        i_val = Convert.ToSingle(objCustomer.AccountBalance);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler("Fatal Error getting Customer Balance.", ref ex);
            }
            finally
            {
            }

            return i_val;
        }

        /// <summary>
        /// Same pattern as CustomerBalanceGet, but reads CreditLimit from the customer's
        /// CustomerAccount.
        /// </summary>
        public float CustomerCreditLimitGet(ref string strAcc)
        {
            float i_val = 0;

            try
            {
                if (!string.IsNullOrEmpty(strAcc))
                {
                    Customer objCustomer;

                    Customers objCustomers = SalesModuleFactory.Factory.Fetch().Customers;
                    objCustomer = (Customer)objCustomers[strAcc];
                    if (objCustomer is object)
                    {
                        i_val = Convert.ToSingle(objCustomer.CustomerAccount.CreditLimit);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler("Fatal Error getting Customer Credit Limit.", ref ex);
            }
            finally
            {
            }

            return i_val;
        }

        /// <summary>
        /// Returns parallel arrays in which strKeys[i] is the Reference and strNames[i] the Name of
        /// the same customer. With strFilterValue left null, no filter is added and the whole
        /// collection is read.
        /// </summary>
        public bool CustomerGetAccounts(ref string[] strKeys, ref string[] strNames, [Optional, DefaultParameterValue("Name")] ref string strFilterField, [Optional, DefaultParameterValue("=")] ref string strFilterOperator, [Optional, DefaultParameterValue(null)] ref string strFilterValue)
        {
            bool b_result = false;

            try
            {
                Customer objCustomer;
                Customers objCustomers;
                objCustomers = SalesModuleFactory.Factory.Fetch().Customers;
                if (strFilterValue != null)
                {
                    // FilterGet turns the operator text (default "=") into a FilterOperator. The
                    // filter is added to the query before Find so that only matching customers are
                    // loaded.
                    Sage.Common.Data.FilterOperator objFilterOperator = FilterGet(ref strFilterOperator);
                    objCustomers.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, objFilterOperator, strFilterValue));
                    objCustomers.Find();
                }
                // An empty result leaves both arrays untouched and returns false.
                if (objCustomers.First != null)
                {
                    int i = 0;
                    int i_count = objCustomers.Count;
                    strKeys = new string[(i_count - 1) + 1];
                    strNames = new string[(i_count - 1) + 1];
                    int loopTo = i_count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        objCustomer = objCustomers[i];
                        strKeys[i] = objCustomer.Reference;
                        strNames[i] = objCustomer.Name;
                    }
                    b_result = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler("Fatal Error getting Customer Account information from Sage 200.", ref ex);
            }
            finally
            {
            }

            return b_result;
        }

        /// <summary>
        /// Tries prefix plus formatted number, raising intNumber until CustomerCheckAccount reports
        /// no such account. Because intNumber is by ref, the caller gets back the number actually
        /// used.
        /// </summary>
        public string CustomerGetNextAccount(ref string strPrefix, ref string strFormat, ref int intNumber)
        {
            string s_result = "";

            string strCode = strPrefix + string.Format(strFormat, intNumber); // Example: 3000
            // With prefix "C", format "{0:0000}" and number 12, it tries "C0012". If that account
            // exists it tries "C0013", and so on. A lookup error counts as not found and ends the
            // loop on that code.
            while (CustomerCheckAccount(ref strCode) == true)
            {
                intNumber = intNumber + 1;
                strCode = strPrefix + string.Format(strFormat, intNumber);
            }
            s_result = strCode;

            return s_result;
        }

        /// <summary>
        /// Maps a CRM contact onto the long CustomerCreate overload and writes the values that come
        /// back onto the contact. Exceptions from the lookups or from creation propagate.
        /// </summary>
        public bool CustomerCreate(ref CRM.Contact contact, ref string strPrefix, ref string strFormat, ref int intNumber)
        {
            bool b_result = false;

            // A free reference is chosen only when the ledger doesn't generate references itself.
            // Otherwise CompanyAccount passes through unchanged, and the long overload ignores it
            // too.
            if (SalesModuleFactory.Factory.Fetch().Ledger.GenerateAccountReference == false)
            {
                contact.CompanyAccount = this.CustomerGetNextAccount(ref strPrefix, ref strFormat, ref intNumber);
            }

            // The test is case-insensitive, so "link" or "Link" also triggers the name lookup.
            if (string.Compare(contact.CountryCode, "LINK", true) == 0) // Lookup the country code from the country name in CompanyCountry
            {
                string strCountry = contact.Country;
                string strCountryField = "Name";
                string strCountryOperator = "=";
                // CountryGet takes the name by ref, so whatever it writes back is copied onto
                // contact.Country before the null check.
                CountryCode objCountry = CountryGet(ref strCountry, ref strCountryField, ref strCountryOperator);
                contact.Country = strCountry;
                if (objCountry is null)
                {
                    // This exception is not caught here, so creation stops before any customer is
                    // added.
                    throw new System.ApplicationException("Country '" + contact.Country + "' could not be found in Sage.");
                }
                contact.CountryCode = objCountry.Code;
            }

            string strReference = contact.CompanyAccount;
            string strName = contact.CompanyName;
            string strCountryCode = contact.CountryCode;
            // Currency is numeric on the contact. It travels as text and is turned back into an
            // integer after the call.
            string strCurrency = contact.Currency.ToString();
            // Fields the contact has no source for are sent as "", which the long overload writes
            // onto the customer as is.
            string strShortName = "";
            string strAddress1 = contact.Address1;
            string strAddress2 = contact.Address2;
            string strAddress3 = contact.Address3;
            string strCity = contact.Address4;
            string strCounty = contact.Address5;
            string strPostcode = contact.Postcode;
            string strTelephoneCountry = "";
            string strTelephoneArea = "";
            string strTelephoneNumber = contact.Phone;
            string strFaxCountry = "";
            string strFaxArea = "";
            string strFaxNumber = contact.Fax;
            string strWebsite = "";
            // FullName is later split at its first space into first and last name.
            string strContactName = contact.FullName;
            string strContactEmail = contact.Email;
            string strContactTelephoneCountry = "";
            string strContactTelephoneArea = "";
            string strContactTelephoneNumber = contact.Phone;
            string strContactMobileCountry = "";
            string strContactMobileArea = "";
            string strContactMobileNumber = contact.Mobile;
            string strContactFaxCountry = "";
            string strContactFaxArea = "";
            string strContactFaxNumber = contact.Fax;
            string strTaxCode = "";
            string strTaxNumber = "";
            // This path passes no override arrays, so CustomerOverrides does nothing for it.
            string[] aryOverrideFields = null;
            string[] aryOverrideValues = null;

            b_result = CustomerCreate(ref strReference, ref strName, ref strCountryCode, ref strCurrency, ref strShortName, ref strAddress1, ref strAddress2, ref strAddress3, ref strCity, ref strCounty, ref strPostcode, ref strTelephoneCountry, ref strTelephoneArea, ref strTelephoneNumber, ref strFaxCountry, ref strFaxArea, ref strFaxNumber, ref strWebsite, ref strContactName, ref strContactEmail, ref strContactTelephoneCountry, ref strContactTelephoneArea, ref strContactTelephoneNumber, ref strContactMobileCountry, ref strContactMobileArea, ref strContactMobileNumber, ref strContactFaxCountry, ref strContactFaxArea, ref strContactFaxNumber, ref strTaxCode, ref strTaxNumber, ref aryOverrideFields, ref aryOverrideValues);

            // Copies every by-ref value back onto the contact. Fax and Phone are assigned twice,
            // so the company-level strFaxNumber and strTelephoneNumber assigned later replace the
            // contact-level ones.
            contact.Fax = strContactFaxNumber;
            contact.Mobile = strContactMobileNumber;
            contact.Phone = strContactTelephoneNumber;
            contact.Email = strContactEmail;
            contact.FullName = strContactName;
            contact.Fax = strFaxNumber;
            contact.Phone = strTelephoneNumber;
            contact.Postcode = strPostcode;
            contact.Address5 = strCounty;
            contact.Address4 = strCity;
            contact.Address3 = strAddress3;
            contact.Address2 = strAddress2;
            contact.Address1 = strAddress1;
            // strCurrency may have been rewritten through ref by CurrencyGet. It must still parse
            // as an integer here, or Conversions throws after the customer is already saved.
            contact.Currency = Conversions.ToInteger(strCurrency);
            contact.CountryCode = strCountryCode;
            contact.CompanyName = strName;
            // strReference now holds the Reference read after Update, so the contact also receives
            // a reference that Sage generated.
            contact.CompanyAccount = strReference;

            return b_result;
        }

        /// <summary>
        /// Creates and saves one customer. It has no try block, so any Sage or lookup failure
        /// propagates, and when it does return it always returns true. strReference comes back as
        /// the stored reference.
        /// </summary>
        public bool CustomerCreate(ref string strReference, ref string strName, ref string strCountryCode, ref string strCurrency, [Optional, DefaultParameterValue("")] ref string strShortName, [Optional, DefaultParameterValue("")] ref string strAddress1, [Optional, DefaultParameterValue("")] ref string strAddress2, [Optional, DefaultParameterValue("")] ref string strAddress3, [Optional, DefaultParameterValue("")] ref string strCity, [Optional, DefaultParameterValue("")] ref string strCounty, [Optional, DefaultParameterValue("")] ref string strPostcode, [Optional, DefaultParameterValue("")] ref string strTelephoneCountry, [Optional, DefaultParameterValue("")] ref string strTelephoneArea, [Optional, DefaultParameterValue("")] ref string strTelephoneNumber, [Optional, DefaultParameterValue("")] ref string strFaxCountry, [Optional, DefaultParameterValue("")] ref string strFaxArea, [Optional, DefaultParameterValue("")] ref string strFaxNumber, [Optional, DefaultParameterValue("")] ref string strWebsite, [Optional, DefaultParameterValue("")] ref string strContactName, [Optional, DefaultParameterValue("")] ref string strContactEmail, [Optional, DefaultParameterValue("")] ref string strContactTelephoneCountry, [Optional, DefaultParameterValue("")] ref string strContactTelephoneArea, [Optional, DefaultParameterValue("")] ref string strContactTelephoneNumber, [Optional, DefaultParameterValue("")] ref string strContactMobileCountry, [Optional, DefaultParameterValue("")] ref string strContactMobileArea, [Optional, DefaultParameterValue("")] ref string strContactMobileNumber, [Optional, DefaultParameterValue("")] ref string strContactFaxCountry, [Optional, DefaultParameterValue("")] ref string strContactFaxArea, [Optional, DefaultParameterValue("")] ref string strContactFaxNumber, [Optional, DefaultParameterValue("")] ref string strTaxCode, [Optional, DefaultParameterValue("")] ref string strTaxNumber, [Optional, DefaultParameterValue(null)] ref string[] aryOverrideFields, [Optional, DefaultParameterValue(null)] ref string[] aryOverrideValues)
        {
            bool b_result = false;

            // AddNew gives an unsaved customer. Nothing is stored until Update runs after all
            // fields and overrides are set.
            Customer objCustomer = (Customer)SalesModuleFactory.Factory.Fetch().Customers.AddNew();
            if (SalesModuleFactory.Factory.Fetch().Ledger.GenerateAccountReference == false)
            {
                // The caller's reference is used only when the ledger doesn't generate one. With
                // generation on, strReference is ignored on input.
                objCustomer.Reference = strReference;
            }
            string strCountryField = "Code";
            string strCountryOperator = "=";
            // The country is looked up by its Code, and the same object is reused for the address
            // below.
            CountryCode objCountry = CountryGet(ref strCountryCode, ref strCountryField, ref strCountryOperator);
            objCustomer.CountryCode = objCountry;
            objCustomer.Name = strName;
            // An empty short name leaves whatever default Sage gives the new customer.
            if (!string.IsNullOrEmpty(strShortName))
            {
                objCustomer.ShortName = strShortName;
            }
            // The currency is set only when one is supplied. CurrencyGet matches on the currency's
            // Name field.
            if (!string.IsNullOrEmpty(strCurrency))
            {
                string strCurrencyField = "Name";
                string strCurrencyOperator = "=";
                objCustomer.CustomerAccount.Currency = CurrencyGet(ref strCurrency, ref strCurrencyField, ref strCurrencyOperator);
            }
            objCustomer.MainAddress.AddressLine1 = strAddress1;
            objCustomer.MainAddress.AddressLine2 = strAddress2;
            // With segmented addresses, city, county and country go to their own fields. Without
            // them, the city goes into AddressLine4, the county is not stored and the country is
            // set through CountryCode.
            if (SystemSettingFactory.Factory.Fetch().UseSegmentedAddress == true)
            {
                objCustomer.MainAddress.AddressLine3 = strAddress3;
                objCustomer.MainAddress.City = strCity;
                objCustomer.MainAddress.County = strCounty;
                objCustomer.MainAddress.AddressCountryCode = objCountry;
            }
            else
            {
                objCustomer.MainAddress.AddressLine3 = strAddress3;
                objCustomer.MainAddress.AddressLine4 = strCity;
                objCustomer.MainAddress.CountryCode = objCountry;
            }
            objCustomer.MainAddress.PostCode = strPostcode;
            objCustomer.MainTelephoneCountryCode = strTelephoneCountry;
            objCustomer.MainTelephoneAreaCode = strTelephoneArea;
            objCustomer.MainTelephoneSubscriberNumber = strTelephoneNumber;
            objCustomer.MainFaxCountryCode = strFaxCountry;
            objCustomer.MainFaxAreaCode = strFaxArea;
            objCustomer.MainFaxSubscriberNumber = strFaxNumber;
            objCustomer.MainWebSite = strWebsite;
            // InStr gives the 1-based position of the first space. Left keeps that many characters
            // and TrimEnd drops the space. For "Ann Lee", InStr is 4, so Left gives "Ann " and
            // then "Ann". Right takes 7 - 3 = 4 characters, giving " Lee" and then "Lee". With no
            // space, InStr is 0, so the first name is "" and the last name is the whole string.
            // strContactName must not be null, because its Length is read.
            string strFirstName = Strings.Left(strContactName, Strings.InStr(strContactName, " ", Microsoft.VisualBasic.CompareMethod.Text)).TrimEnd();
            string strLastName = Strings.Right(strContactName, strContactName.Length - strFirstName.Length).TrimStart();
            objCustomer.DefaultContact.FirstName = strFirstName;
            objCustomer.DefaultContact.LastName = strLastName;
            objCustomer.DefaultContact.DefaultEmail.Value = strContactEmail;
            // The company website is also stored on the default contact.
            objCustomer.DefaultContact.DefaultWebsite.Value = strWebsite;
            objCustomer.DefaultContact.DefaultTelephone.ValueCountryCode = strContactTelephoneCountry;
            objCustomer.DefaultContact.DefaultTelephone.ValueAreaCode = strContactTelephoneArea;
            objCustomer.DefaultContact.DefaultTelephone.ValueSubscriberNumber = strContactTelephoneNumber;
            objCustomer.DefaultContact.DefaultMobile.ValueCountryCode = strContactMobileCountry;
            objCustomer.DefaultContact.DefaultMobile.ValueAreaCode = strContactMobileArea;
            objCustomer.DefaultContact.DefaultMobile.ValueSubscriberNumber = strContactMobileNumber;
            objCustomer.DefaultContact.DefaultFax.ValueCountryCode = strContactFaxCountry;
            objCustomer.DefaultContact.DefaultFax.ValueAreaCode = strContactFaxArea;
            objCustomer.DefaultContact.DefaultFax.ValueSubscriberNumber = strContactFaxNumber;
            // A tax code is set only when supplied, looked up by its Code.
            if (!string.IsNullOrEmpty(strTaxCode))
            {
                string strTaxField = "Code";
                string strTaxOperator = "=";
                objCustomer.DefaultTaxCode = TaxCodeGet(ref strTaxCode, ref strTaxField, ref strTaxOperator);
            }
            try
            {
                // Ex10741Exception is caught and ignored, so a rejected registration number leaves
                // the field unset and creation goes on.
                objCustomer.TaxRegistrationCode = strTaxNumber;
            }
            catch (Sage.Accounting.Exceptions.Ex10741Exception)
            {
            }

            // External developer to add custom fields here by passing in configurable details - pass in Array of field names, pass in Array of Values - loop through array to set each field.
            CustomerOverrides(ref objCustomer, ref aryOverrideFields, ref aryOverrideValues);

            objCustomer.Update();
            // Reading Reference after Update returns the stored value, including one Sage
            // generated.
            strReference = objCustomer.Reference;

            b_result = true;
            return b_result;
        }

        /// <summary>
        /// aryOverrideValues is matched to aryOverrideFields by index and must be at least as long.
        /// For each non-empty entry, the text before the first '.' names a field in
        /// objCustomer.Fields, and the field's .NET type name picks how the text value is
        /// converted. Values that fail a numeric, date or boolean test are skipped without error.
        /// </summary>
        private void CustomerOverrides(ref Sage.Accounting.SalesLedger.Customer objCustomer, ref string[] aryOverrideFields, ref string[] aryOverrideValues)
        {
            if (!(aryOverrideFields is null))
            {
                int i_low = aryOverrideFields.GetLowerBound(0);
                int i_high = aryOverrideFields.GetUpperBound(0);
                for (int i_OF = i_low; i_OF <= i_high; i_OF++)
                {
                    if (!string.IsNullOrEmpty(aryOverrideFields[i_OF]))
                    {
                        string[] aryOverride = aryOverrideFields[i_OF].Split('.');
                        // The switch is on the field's type name, such as "System.String", not on
                        // the override's name.
                        switch (objCustomer.Fields[aryOverride[0]].Type.ToString() ?? "")
                        {
                            case "System.String": // Text
                                {
                                    objCustomer.Fields[aryOverride[0]].Value = aryOverrideValues[i_OF];
                                    break;
                                }
                            case "System.Int32":
                            case "System.Int64":
                                {
                                    // Conversions.ToInteger rounds half to even, so "2.5" stores 2
                                    // and "3.5" stores 4. Int64 fields also go through this path,
                                    // so a value outside the Int32 range throws OverflowException.
                                    if (Versioned.IsNumeric(aryOverrideValues[i_OF]))
                                    {
                                        objCustomer.Fields[aryOverride[0]].Value = Conversions.ToInteger(aryOverrideValues[i_OF]);
                                    }
                                    break;
                                }
                            case "System.Decimal":
                                {
                                    if (Versioned.IsNumeric(aryOverrideValues[i_OF]))
                                    {
                                        objCustomer.Fields[aryOverride[0]].Value = Conversions.ToDecimal(aryOverrideValues[i_OF]);
                                    }
                                    break;
                                }
                            case "System.DateTime":
                                {
                                    // Information.IsDate only validates the text. The string
                                    // itself is assigned, not a parsed DateTime.
                                    if (Information.IsDate(aryOverrideValues[i_OF]))
                                    {
                                        objCustomer.Fields[aryOverride[0]].Value = aryOverrideValues[i_OF];
                                    }
                                    break;
                                }
                            case "System.Boolean":
                                {
                                    bool b;
                                    // bool.TryParse accepts "true" or "false" in any case, but not
                                    // "1" or "yes", which are skipped.
                                    if (bool.TryParse(aryOverrideValues[i_OF], out b))
                                    {
                                        objCustomer.Fields[aryOverride[0]].Value = b;
                                    }

                                    break;
                                }
                            case "System.Object":
                                {
                                    // An object field needs exactly one '.' such as "X.Y", giving
                                    // an upper bound of 1. The late-bound calls then read
                                    // fieldObject.Fields["Y"] and set its Value to the raw string.
                                    switch (aryOverride.GetUpperBound(0))
                                    {
                                        case 1:
                                            {
                                                object fieldObject = objCustomer.Fields[aryOverride[0]].GetObject();
                                                object subField = NewLateBinding.LateGet(fieldObject, null, "Fields", new object[] { aryOverride[1] }, null, null, null);
                                                NewLateBinding.LateSet(subField, null, "Value", new object[] { aryOverrideValues[i_OF] }, null, null);
                                                break;
                                            }
                                        // A bare object field name, or one with two or more dots,
                                        // is rejected with the same message as an unknown type.
                                        default:
                                            throw new System.ApplicationException("The field '" + aryOverrideFields[i_OF] + "' (type " + objCustomer.Fields[aryOverride[0]].Type.ToString() + ") is not supported at this time.\r\n\r\nPlease modify the Configuration to not include this field and try again.");
                                    }

                                    break;
                                }

                            // Any other field type throws, which aborts the whole creation because
                            // CustomerCreate calls Update only after this method returns.
                            default:
                                {
                                    throw new System.ApplicationException("The field '" + aryOverrideFields[i_OF] + "' (type " + objCustomer.Fields[aryOverride[0]].Type.ToString() + ") is not supported at this time.\r\n\r\nPlease modify the Configuration to not include this field and try again.");
                                }
                        }
                    }
                }
            }
        }
    }
}
