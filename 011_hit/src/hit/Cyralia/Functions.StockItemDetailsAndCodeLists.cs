/*
 * Reads Sage 200 records (stock items, product groups, countries, currencies and nominal codes)
 * into parallel key and name arrays, returns single matching objects, and builds a supplier link
 * for a stock item. The public list methods follow one pattern: they optionally add a single
 * field, operator and value filter, run Find, then copy each record into newly sized arrays. They
 * return true only when the collection has a first record. The private lookups always apply their
 * filter and return the first match or null. FilterGet turns operator text into a library filter
 * operator, and each caught exception is passed to ErrorHandler with a message, leaving the result
 * false or null.
 */
using System;
using Sage.Accounting;
using Sage.Accounting.Stock;
using Sage.Common.Data;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using hit.Document;

namespace hit.Cyralia
{
	public partial class Functions : Connection
	{
		// Stock functions
		public bool StockItemGetCodes(ref string[] strKeys, ref string[] strNames, [Optional(), DefaultParameterValue("Code")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator, [Optional(), DefaultParameterValue(null)] ref string strFilterValue)
		{
			// Stays false unless the copy loop runs to the end, so an empty result and a caught
			// exception both give false.
			bool success = false;
			try
			{
				int i = 0;
				int h = 0;
				
				Sage.Accounting.Stock.StockItems objStockItems = default(Sage.Accounting.Stock.StockItems);
				Sage.Accounting.Stock.StockItem objStockItem = default(Sage.Accounting.Stock.StockItem);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);
				
				try
				{
					objStockItems = new Sage.Accounting.Stock.StockItems();

					// If there is a filter, apply it
					if (! (Information.IsNothing(strFilterValue)))
					{
						// A filter is added only when a value is given. With a null value no
						// filter is added and Find is not called, so the collection is read as it
						// was constructed.
						enmFilterOperator = FilterGet(ref strFilterOperator);
						objStockItems.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
						objStockItems.Find();
					}

					// When there is no first record, strKeys and strNames are left as the caller
					// passed them and the method returns false.
					if ((objStockItems.First != null))
					{
						h = 0;
						i = objStockItems.Count;
						
						// i - 1 + 1 equals i, so a count of 3 gives arrays of length 3. The loop
						// fills them at indexes 0 to 2 through the collection's indexer.
						strKeys = new string[i - 1 + 1];
						strNames = new string[i - 1 + 1];
						
						for (h = 0; h <= i - 1; h = h + 1)
						{
							objStockItem = objStockItems[h];
							
							strKeys[h] = objStockItem.Code;
							strNames[h] = objStockItem.Name;
						}
						
						success = true;
					}
				}
				catch (Exception excError)
				{
					string strMessage = "Fatal Error getting Stock Item Code information from Sage 200.";
					// If the failure happens inside the loop, the arrays have already been
					// replaced and are only partly filled, while the caller still gets false.
					ErrorHandler(strMessage, ref excError);
				}

			}
			finally
			{
			}
			return success;
		}
		
		// StockItemGetDetails function
		public bool StockItemGetDetails(ref ProductLineItem[] objLineItems, [Optional(), DefaultParameterValue("Code")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator, [Optional(), DefaultParameterValue(null)] ref string strFilterValue)
		{
			bool success = false;
			try
			{
				int i = 0;
				int h = 0;
				
				Sage.Accounting.Stock.StockItems objStockItems = default(Sage.Accounting.Stock.StockItems);
				Sage.Accounting.Stock.StockItem objStockItem = default(Sage.Accounting.Stock.StockItem);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);
				
				try
				{
					objStockItems = new Sage.Accounting.Stock.StockItems();

					// If there is a filter, apply it
					if (! (Information.IsNothing(strFilterValue)))
					{
						// Same optional filtering as the code list: no filter value means no
						// filter and no Find.
						enmFilterOperator = FilterGet(ref strFilterOperator);
						objStockItems.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
						objStockItems.Find();
					}

					if ((objStockItems.First != null))
					{
						h = 0;
						i = objStockItems.Count;
						
						// One line item per record, at the same index as the record in the
						// collection.
						objLineItems = new hit.Document.ProductLineItem[i - 1 + 1];
						
						for (h = 0; h <= i - 1; h = h + 1)
						{
							objStockItem = objStockItems[h];
							
							// Cost and standard cost both come from StandardCost. Average buying
							// price is kept twice, once as text and once as a float, and the float
							// conversions keep about seven significant digits of the decimal
							// values.
							string strCode = objStockItem.Code;
							string strName = objStockItem.Name;
							string strDescription = objStockItem.Description;
							string strLineName = objStockItem.Name;
							string strLineDescription = objStockItem.Description;
							string strAverageBuyingPrice = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(objStockItem.AverageBuyingPrice);
							float sngCost = System.Convert.ToSingle(objStockItem.StandardCost);
							float sngFreeStockQuantity = System.Convert.ToSingle(objStockItem.FreeStockQuantity);
							float sngAverageBuyingPrice = System.Convert.ToSingle(objStockItem.AverageBuyingPrice);
							float sngStandardCost = System.Convert.ToSingle(objStockItem.StandardCost);
							// The values from here to the dates are fixed and passed unchanged to
							// every line item's constructor.
							float sngValue1 = 0f;
							float sngValue2 = 0f;
							hitLineAttribute enmLineAttribute = default(hitLineAttribute);
							bool blnFlag1 = true;
							float sngTaxRate = 17.5f;
							int intValue1 = -1;
							string strText1 = "";
							float sngValue3 = 0f;
							int intValue2 = -1;
							int intValue3 = -1;
							string strText2 = "";
							string strText3 = "";
							bool blnFlag2 = false;
							string strText4 = "";
							string strText5 = "";
							string strText6 = "";
							string strText7 = "";
							string strText8 = "";
							string strText9 = "";
							string strText10 = "";
							string strText11 = "";
							string strText12 = "";
							string strText13 = "";
							DateTime dtmDate1 = DateTime.MinValue;
							DateTime dtmDate2 = DateTime.MinValue;
							
							// h is passed by reference for both of the first two arguments. The
							// loop index is therefore the value the constructor receives, and any
							// change the constructor makes through those references would alter
							// which record the loop reads next.
							ProductLineItem objLineItem = new ProductLineItem(ref h, ref h, ref strCode, ref strName, ref strDescription, ref strLineName, ref strLineDescription, ref strAverageBuyingPrice, ref sngCost, ref sngFreeStockQuantity, ref sngAverageBuyingPrice, ref sngStandardCost, ref sngValue1, ref sngValue2, ref enmLineAttribute, ref blnFlag1, ref sngTaxRate, ref intValue1, ref strText1, ref sngValue3, ref intValue2, ref intValue3, ref strText2, ref strText3, ref blnFlag2, ref strText4, ref strText5, ref strText6, ref strText7, ref strText8, ref strText9, ref strText10, ref strText11, ref strText12, ref strText13, ref dtmDate1, ref dtmDate2);
							
							// Writes the possibly updated values back onto the stock item in this
							// order, so later assignments win. StandardCost ends as sngCost,
							// AverageBuyingPrice ends as the text value converted to decimal,
							// Description ends as strDescription and Name ends as strName.
							objStockItem.StandardCost = Convert.ToDecimal(sngStandardCost);
							objStockItem.AverageBuyingPrice = Convert.ToDecimal(sngAverageBuyingPrice);
							objStockItem.FreeStockQuantity = Convert.ToDecimal(sngFreeStockQuantity);
							objStockItem.StandardCost = Convert.ToDecimal(sngCost);
							objStockItem.AverageBuyingPrice = Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(strAverageBuyingPrice);
							objStockItem.Description = strLineDescription;
							objStockItem.Name = strLineName;
							objStockItem.Description = strDescription;
							objStockItem.Name = strName;
							objStockItem.Code = strCode;
							
							// Stored after the write-back, so each slot holds the line item built
							// for record h.
							objLineItems[h] = objLineItem;
						}
						
						success = true;
					}
				}
				catch (Exception excError)
				{
					string strMessage = "Fatal Error getting Stock Item Detail information from Sage 200.";
					// On failure, objLineItems may already be the new array with only its first
					// slots set.
					ErrorHandler(strMessage, ref excError);
				}

			}
			finally
			{
			}
			return success;
		}
		
		// Private function StockItemSupplierGet
		private StockItemSupplier StockItemSupplierGet(ref StockItem objStockItem, ref string strReference, ref string strSupplierStockCode, ref bool blnSupplierPreferred, ref string strLeadTimeUnit, ref int intLeadTime, ref float sngMinimumOrderQuantity, ref float sngUsualOrderQuantity, ref float strListPrice, ref int intListPriceExpiryMonths)
		{
			// Builds the supplier link in memory from the arguments. There is no catch here, so an
			// exception from the lookups or conversions goes straight to the caller.
			StockItemSupplier objStockItemSupplier = new StockItemSupplier();
			string strSupplierFilterField = "Reference";
			string strSupplierFilterOperator = "=";
			// Finds the supplier by an exact match on its Reference field. If SupplierGet finds
			// nothing, its result is assigned as it is.
			objStockItemSupplier.Supplier = SupplierGet(ref strReference, ref strSupplierFilterField, ref strSupplierFilterOperator);
			objStockItemSupplier.Item = objStockItem;
			objStockItemSupplier.SupplierStockCode = strSupplierStockCode;
			objStockItemSupplier.Preferred = blnSupplierPreferred;
			// Lead time unit text is mapped to the library's unit through LeadTimeUnitGet.
			objStockItemSupplier.LeadTimeUnit = LeadTimeUnitGet(ref strLeadTimeUnit);
			// The checked cast throws OverflowException for values outside -32768 to 32767. For
			// example, 40000 fails here instead of wrapping.
			objStockItemSupplier.LeadTime = checked((short) intLeadTime);
			objStockItemSupplier.MinimumOrderQuantity = Convert.ToDecimal(sngMinimumOrderQuantity);
			objStockItemSupplier.UsualOrderQuantity = Convert.ToDecimal(sngUsualOrderQuantity);
			// strListPrice is a float despite its name, and is converted to decimal like the
			// quantities.
			objStockItemSupplier.ListPrice = Convert.ToDecimal(strListPrice);
			// The change date is today at midnight, while the expiry date below keeps the current
			// time of day.
			objStockItemSupplier.DateListPriceChanged = DateTime.Today;
			// Expiry is counted from now. For example, 12 months on 15 March gives 15 March of the
			// next year, and 0 gives the current moment.
			objStockItemSupplier.ListPriceExpiryDate = DateTime.Now.AddMonths(intListPriceExpiryMonths);
			// Every link built here gets the same pricing source, whatever the arguments are.
			objStockItemSupplier.PricingSource = Sage.Accounting.Stock.PricingSourceEnum.PricingSourceHQPricingList;
			
			return objStockItemSupplier;
		}
		
		// Product Group functions
		public bool ProductGroupGetCodes(ref string[] strKeys, ref string[] strNames, [Optional(), DefaultParameterValue("Code")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator, [Optional(), DefaultParameterValue(null)] ref string strFilterValue)
		{
			bool success = false;
			try
			{
				int i = 0;
				int h = 0;
				
				Sage.Accounting.Stock.ProductGroups objProductGroups = default(Sage.Accounting.Stock.ProductGroups);
				Sage.Accounting.Stock.ProductGroup objProductGroup = default(Sage.Accounting.Stock.ProductGroup);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);
				
				try
				{
					// Product groups follow the same optional filter and copy pattern as stock
					// item codes.
					objProductGroups = new Sage.Accounting.Stock.ProductGroups();

					// If there is a filter, apply it
					if (! (Information.IsNothing(strFilterValue)))
					{
						enmFilterOperator = FilterGet(ref strFilterOperator);
						objProductGroups.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
						objProductGroups.Find();
					}

					if ((objProductGroups.First != null))
					{
						h = 0;
						i = objProductGroups.Count;
						
						strKeys = new string[i - 1 + 1];
						strNames = new string[i - 1 + 1];
						
						for (h = 0; h <= i - 1; h = h + 1)
						{
							objProductGroup = objProductGroups[h];
							
							strKeys[h] = objProductGroup.Code;
							// The display text for a product group comes from Description, not
							// Name.
							strNames[h] = objProductGroup.Description;
						}
						
						success = true;
					}
				}
				catch (Exception excError)
				{
					string strMessage = "Fatal Error getting Product Group Code information from Sage 200.";
					ErrorHandler(strMessage, ref excError);
				}

			}
			finally
			{
			}
			return success;
		}
		
		private ProductGroup ProductGroupGet(ref string strFilterValue, [Optional(), DefaultParameterValue("Code")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator)
		{
			ProductGroup functionReturnValue = default(ProductGroup);
			try
			{
				// Starts at null so that both a missing match and a caught exception return null.
				functionReturnValue = null;
				
				Sage.Accounting.Stock.ProductGroups objProductGroups = default(Sage.Accounting.Stock.ProductGroups);
				Sage.Accounting.Stock.ProductGroup objProductGroup = default(Sage.Accounting.Stock.ProductGroup);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);
				
				objProductGroups = new Sage.Accounting.Stock.ProductGroups();
				
				// Unlike the list methods, the filter is always applied here, even when
				// strFilterValue is null.
				enmFilterOperator = FilterGet(ref strFilterOperator);
				
				objProductGroups.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
				objProductGroups.Find();
				// Only the first match is used, and any further matches are ignored.
				objProductGroup = objProductGroups.First;
				if ((objProductGroup != null))
				{
					functionReturnValue = objProductGroup;
				}
			}
			catch (Exception excError)
			{
				// The message names the filter field and value so that the failing lookup can be
				// identified.
				string strMessage = "Fatal Error getting a Product Group from Sage 200 for Product Group " + strFilterField + " '" + strFilterValue + "'.";
				ErrorHandler(strMessage, ref excError);
			}

			return functionReturnValue;
		}
		
		public bool CountryGetCodes(ref string[] strKeys, ref string[] strNames, [Optional(), DefaultParameterValue("Code")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator, [Optional(), DefaultParameterValue(null)] ref string strFilterValue)
		{
			
			bool success = false;

			try
			{
			Sage.Accounting.SystemManager.CountryCodesFactory FactFactory = Sage.Accounting.SystemManager.CountryCodesFactory.Factory;
			// Countries come from a collection created by the library factory rather than
			// constructed directly.
			Sage.Accounting.SystemManager.CountryCodes objCountries = FactFactory.CreateNew();
			Sage.Accounting.SystemManager.CountryCode objCountry2 = default(Sage.Accounting.SystemManager.CountryCode);
			Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);

				// If there is a filter, apply it
				if (! (Information.IsNothing(strFilterValue)))
				{
					enmFilterOperator = FilterGet(ref strFilterOperator);
					objCountries.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
					objCountries.Find();
				}

				// With no first record, the arrays stay as the caller passed them and false is
				// returned.
				if ((objCountries.First != null))
				{
					int h = 0;
					int i = objCountries.Count;
					
					strKeys = new string[i - 1 + 1];
					strNames = new string[i - 1 + 1];
					
					for (h = 0; h <= i - 1; h = h + 1)
					{
						objCountry2 = objCountries[h];
						
						strKeys[h] = objCountry2.Code;
						// Country keys are Code and names are Name.
						strNames[h] = objCountry2.Name;
					}
					
					success = true;
				}
			}
			catch (Exception excError)
			{
				string strMessage = "Fatal Error getting Country Code information from Sage 200.";
				ErrorHandler(strMessage, ref excError);
			}

		
			return success;
		}
		
		private Sage.Accounting.SystemManager.CountryCode CountryGet(ref string strFilterValue, [Optional(), DefaultParameterValue("Code")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator)
		{
			Sage.Accounting.SystemManager.CountryCode functionReturnValue = default(Sage.Accounting.SystemManager.CountryCode);
			try
			{
				functionReturnValue = null;
				Sage.Accounting.SystemManager.CountryCodesFactory FactFactory = Sage.Accounting.SystemManager.CountryCodesFactory.Factory;
				Sage.Accounting.SystemManager.CountryCodes objCountries = FactFactory.CreateNew();
				Sage.Accounting.SystemManager.CountryCode objCountry = default(Sage.Accounting.SystemManager.CountryCode);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);
				// Always filters, then takes the first match or leaves null.
				enmFilterOperator = FilterGet(ref strFilterOperator);
				objCountries.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
				objCountries.Find();
				objCountry = objCountries.First;
				if ((objCountry != null))
				{
					functionReturnValue = objCountry;
				}
			}
			catch (Exception excError)
			{
				// Any exception leaves the result null after it is reported.
				string strMessage = "Fatal Error getting a Country Code from Sage 200 for Country " + strFilterField + " '" + strFilterValue + "'.";
				ErrorHandler(strMessage, ref excError);
			}

			return functionReturnValue;
		}
		
		/// <summary>
		/// By default this filters on Name, not Code.
		/// </summary>
		public bool CurrencyGetCodes(ref string[] strKeys, ref string[] strNames, [Optional(), DefaultParameterValue("Name")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator, [Optional(), DefaultParameterValue(null)] ref string strFilterValue)
		{
			bool success = false;
			try
			{
				Sage.Accounting.SystemManager.FinancialCurrenciesFactory FactFactory = Sage.Accounting.SystemManager.FinancialCurrenciesFactory.Factory;
				Sage.Accounting.SystemManager.FinancialCurrencies objCurrencies = FactFactory.CreateNew();
				Sage.Accounting.SystemManager.FinancialCurrency objCurrency2 = default(Sage.Accounting.SystemManager.FinancialCurrency);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);

				// If there is a filter, apply it
				if (! (Information.IsNothing(strFilterValue)))
				{
					enmFilterOperator = FilterGet(ref strFilterOperator);
					objCurrencies.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
					objCurrencies.Find();
				}

				if ((objCurrencies.First != null))
				{
					int h = 0;
					int i = objCurrencies.Count;
					
					strKeys = new string[i - 1 + 1];
					strNames = new string[i - 1 + 1];
					
					for (h = 0; h <= i - 1; h = h + 1)
					{
						objCurrency2 = objCurrencies[h];
						
						// The key is the currency's ISO code, read through CurrencyISOCode, so a
						// currency whose ISO code object is null raises an exception here and the
						// call returns false.
						strKeys[h] = objCurrency2.CurrencyISOCode.Code;
						strNames[h] = objCurrency2.Name;
					}
					
					// True only after every currency has been copied into both arrays.
					success = true;
				}
			}
			catch (Exception excError)
			{
				string strMessage = "Fatal Error getting Currency Code information from Sage 200.";
				ErrorHandler(strMessage, ref excError);
			}
			return success;
		}
		
		private Sage.Accounting.SystemManager.FinancialCurrency CurrencyGet(ref string strFilterValue, [Optional(), DefaultParameterValue("Name")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator)
		{
			Sage.Accounting.SystemManager.FinancialCurrency functionReturnValue = default(Sage.Accounting.SystemManager.FinancialCurrency);
			try
			{
				// Null unless a first match is found below.
				functionReturnValue = null;
				
				Sage.Accounting.SystemManager.FinancialCurrenciesFactory FactFactory = Sage.Accounting.SystemManager.FinancialCurrenciesFactory.Factory;
				Sage.Accounting.SystemManager.FinancialCurrencies objCurrencies = default(Sage.Accounting.SystemManager.FinancialCurrencies);
				Sage.Accounting.SystemManager.FinancialCurrency objCurrency = default(Sage.Accounting.SystemManager.FinancialCurrency);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);
				
				enmFilterOperator = FilterGet(ref strFilterOperator);
				
				// The collection is created after the operator is resolved. A failure in FilterGet
				// therefore reaches the catch before any query is built.
				objCurrencies = FactFactory.CreateNew();
				objCurrencies.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
				objCurrencies.Find();
				// Only the first of several matching currencies is returned.
				objCurrency = objCurrencies.First;
				if ((objCurrency != null))
				{
					functionReturnValue = objCurrency;
				}
			}
			catch (Exception excError)
			{
				string strMessage = "Fatal Error getting a Currency from Sage 200 for Currency " + strFilterField + " '" + strFilterValue + "'.";
				ErrorHandler(strMessage, ref excError);
			}

			return functionReturnValue;
		}
		
		public bool NominalGetCodes(ref string[] strKeys, ref string[] strNames, [Optional(), DefaultParameterValue("Reference")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator, [Optional(), DefaultParameterValue(null)] ref string strFilterValue)
		{
			
			bool success = false;

			try
			{
			// Nominal codes are read from the collection exposed by the nominal module that the
			// factory fetches.
			Sage.Accounting.NominalLedger.NominalCodes objNominalCodes = Sage.Accounting.NominalLedger.NominalModuleFactory.Factory.Fetch().NominalCodes;
				Sage.Accounting.NominalLedger.NominalCode objNominalCode = default(Sage.Accounting.NominalLedger.NominalCode);
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);

				// If there is a filter, apply it
				if (! (Information.IsNothing(strFilterValue)))
				{
					enmFilterOperator = FilterGet(ref strFilterOperator);
					objNominalCodes.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
					objNominalCodes.Find();
				}

				// With no first record, the arrays stay as the caller passed them and false is
				// returned.
				if ((objNominalCodes.First != null))
				{
					int h = 0;
					int i = objNominalCodes.Count;
					
					strKeys = new string[i - 1 + 1];
					strNames = new string[i - 1 + 1];
					
					for (h = 0; h <= i - 1; h = h + 1)
					{
						objNominalCode = objNominalCodes[h];
						
						// Nominal keys are Reference, the same field that the default filter uses.
						strKeys[h] = objNominalCode.Reference;
						strNames[h] = objNominalCode.Name;
					}
					
					success = true;
				}
			}
			catch (Exception excError)
			{
				string strMessage = "Fatal Error getting Nominal Code information from Sage 200.";
				ErrorHandler(strMessage, ref excError);
			}

			return success;
		}
		
		/// <summary>
		/// The default filter field here is Code, while the list method defaults to Reference, so
		/// callers relying on the defaults query different fields.
		/// </summary>
		private Sage.Accounting.NominalLedger.NominalCode NominalCodeGet(ref string strFilterValue, [Optional(), DefaultParameterValue("Code")] ref string strFilterField, [Optional(), DefaultParameterValue("=")] ref string strFilterOperator)
		{
			Sage.Accounting.NominalLedger.NominalCode functionReturnValue = null;
			try
			{
				Sage.Common.Data.FilterOperator enmFilterOperator = default(Sage.Common.Data.FilterOperator);
				Sage.Accounting.NominalLedger.NominalCode objNominalCode = default(Sage.Accounting.NominalLedger.NominalCode);
				Sage.Accounting.NominalLedger.NominalCodes objNominalCodes = Sage.Accounting.NominalLedger.NominalModuleFactory.Factory.Fetch().NominalCodes;
				enmFilterOperator = FilterGet(ref strFilterOperator);
				objNominalCodes.Query.Filters.Add(new Sage.ObjectStore.Filter(strFilterField, enmFilterOperator, strFilterValue));
				// Find runs after the filter is added, and First then gives the single result or
				// null.
				objNominalCodes.Find();
				objNominalCode = objNominalCodes.First;
				if ((objNominalCode != null))
				{
					functionReturnValue = objNominalCode;
				}
			}
			catch (Exception excError)
			{
				string strMessage = "Fatal Error getting a Nominal Code from Sage 200 for Nominal Code " + strFilterField + " '" + strFilterValue + "'.";
				// Reports the failure with the field and value and returns null.
				ErrorHandler(strMessage, ref excError);
			}

			return functionReturnValue;
		}
	}
}
