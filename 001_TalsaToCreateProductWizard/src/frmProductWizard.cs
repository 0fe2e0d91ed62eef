/*
 * Runs a step-by-step wizard that creates stock items, one at a time from the form or in a batch
 * from the selected lines of the active quoting document. On load, frmLoad checks registration and
 * calls Initialise, which loads confMain and confDoc, fills the lookup combos and sets the input
 * length limits. Every later method reads those fields. Next and Back switch which panel is
 * visible, and the VisibleChanged handlers enable the navigation buttons to match. Finish and
 * Create All both go through CreateProduct, which opens its own connection, runs ValidateProduct
 * and disconnects in a finally block.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalsaTo_Create_Product_Wizard
{
	public partial class frmProductWizard
	{
		/// <summary>
		/// The Designer parks the hidden step panels off to the side of the client area, for
		/// example pan2 at 517,12. Next moves each panel to this left and top position (10,80),
		/// which is where pan1_Intro sits, before making it visible.
		/// </summary>
		private const int pcPanelLeft = 10;
		private const int pcPanelTop = 80;
		/// <summary>
		/// This separator joins each code to its description when Initialise fills the combos.
		/// CreateProduct passes the same separator to ConcatValueLeft to get the code back out of
		/// the selected text.
		/// </summary>
		private const string pcArrayKeyNameSep = " - ";
		/// <summary>
		/// Only the first character is used, as the Split delimiter for the override field and
		/// value options.
		/// </summary>
		private const string pcstrSplitCharacter = "|";
		/// <summary>
		/// The SageVersion option is read as a float and must be at least this value. For example,
		/// "5.5" fails the check and "6" or "7.1" passes.
		/// </summary>
		private const float pcCompatibleBuild = 6f;
		private const string pcCompatibleBuildMsg = "The version of Sage 200 configured does not support creation of Products.\r\n\r\nPlease contact your software reseller or Sage 200 partner to upgrade Sage 200.";
		/// <summary>
		/// This flag is set true only when Initialise succeeds. It controls whether FormClosing
		/// asks for confirmation, so paths that finish successfully clear it before calling Close
		/// to skip the prompt.
		/// </summary>
		private bool bShowCloseMsg;
		/// <summary>
		/// Both settings objects are created in Initialise. Any handler that reads them before
		/// Initialise has succeeded would find them null.
		/// </summary>
		private hit.Shared.Config.Settings confMain;
		private hit.Shared.Config.Settings confDoc;
		private hit.Shared.Response.UserMessaging um;
		/// <summary>
		/// Once the user accepts the missing-warehouse prompt in ValidateProduct, this flag stops
		/// the prompt from repeating. btnCreateAll_Click resets it in its finally block, so each
		/// batch asks at most once.
		/// </summary>
		private bool pbSuppressWarehouseWarning;
		/// <summary>
		/// Holds the company chosen in LoadCompanyFile. It is used in place of the SageCompany
		/// option when bSageCompanySelected is true.
		/// </summary>
		private string sAlternateCompany;
		private bool bSageCompanySelected;

		public frmProductWizard()
		{
			// The handlers are attached before InitializeComponent, so they are in place before
			// the Designer code builds the controls.
			Load += frmLoad;
			FormClosing += frmProductWizard_FormClosing;
			bShowCloseMsg = false;
			um = new hit.Shared.Response.UserMessaging();
			pbSuppressWarehouseWarning = false;
			sAlternateCompany = "";
			bSageCompanySelected = false;
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void btnCreateAll_Click(object sender, EventArgs e)
		{
			// The progress form is created up front, even if the user declines, so that the
			// finally block can always hide and close it.
			var frm = new frmProgress();
			string sMessage = "This will create a Product record in Sage 200 for all the selected Product/Service lines on the current active Document in QuoteWerks using the settings on the steps of this wizard. You should check that all settings are correct for the selected Product/Services before continuing.\r\n\r\nDo you want to continue?";
			if (um.YesNoMessage(ref sMessage) == MsgBoxResult.Yes)
			{
				try
				{
					// Setup QuoteWerks and Document for transfer
					Cursor = Cursors.WaitCursor;
					// iTotalRows counts every line visited across both loops. iTransferredLine
					// counts the selected lines attempted, and iTransferred counts the items
					// actually created.
					var iTotalRows = 0;
					var iTransferredLine = 0;
					var iTransferred = 0;
					var bProceed = true;
					var bNonStdCodes = false;
					var bLongCodes = false;
					var strNonStdCodes = "";
					int iValue;
					// iLine is shared by both loops. The check loop leaves it on the first
					// selected line, and the transfer loop starts from there.
					int iLine = 0;
					string sOption;
					string sSeparator;
					string sNewLine;
					hit.Document.Document doc = null;
					hit.QuoteWerks.Application qw = null;
					hit.QuoteWerks.Database db = null;
					sMessage = "Initialising...";
					frm.SetMessageText(ref sMessage);
					iValue = 0;
					frm.SetMainProcessMin(ref iValue);
					iValue = 7;
					// The main progress bar runs from 0 to 7. Each stage below moves it forward by
					// one, and the exit path sets it to the maximum.
					frm.SetMainProcessMax(ref iValue);
					iValue = frm.GetMainProcessMin();
					frm.SetMainProcessValue(ref iValue);
					frm.Show();
					sOption = "WizardOverrideFieldsProd";
					// Field names and unparsed values are two parallel lists split on "|". The
					// value at each index is paired with the field at the same index when both
					// arrays reach StockItemCreate.
					var aryOverrideFields = confMain.GetOption(ref sOption).Split(pcstrSplitCharacter[0]);
					sOption = "WizardOverrideValuesProd";
					var aryOverrideUnparsedValues = confMain.GetOption(ref sOption).Split(pcstrSplitCharacter[0]);
					int iLowerBound = aryOverrideUnparsedValues.GetLowerBound(0);
					int iUpperBound = aryOverrideUnparsedValues.GetUpperBound(0);
					// The parsed-values array has the same bounds as the unparsed values. It is
					// refilled for each selected line, because macros can resolve differently per
					// line.
					string[] aryOverrideValues = new string[iUpperBound + 1];
					// Clearing code and name here means validation can only pass after a selected
					// line's values have been loaded into them.
					txtCode.Text = "";
					txtName.Text = "";

					// Check version is OK
					if (bProceed)
					{
						sOption = "SageVersion";
						// Conversions.ToSingle throws if the option is not numeric. The outer
						// catch then reports it as a general creation error.
						bProceed = Conversions.ToSingle(confMain.GetOption(ref sOption)) >= pcCompatibleBuild;
						if (!bProceed)
						{
							sMessage = pcCompatibleBuildMsg;
							um.ErrorMessage(ref sMessage);
						}
					}

					// Setup QuoteWerks and reference active Doc
					if (bProceed)
					{
						iValue = 1;
						frm.IncrementMainProcess(ref iValue);
						qw = new hit.QuoteWerks.Application();
						sOption = "QWEdition";
						var sEdition = confMain.GetOption(ref sOption);
						sOption = "QWRehosted";
						var bRehost = Conversions.ToBoolean(confMain.GetOption(ref sOption));
						sOption = "QWServerName";
						var sServer = confMain.GetOption(ref sOption);
						sOption = "QWLogon";
						var sLogon = confMain.GetOption(ref sOption);
						sOption = "QWPassword";
						var sPassword = confMain.GetOption(ref sOption);
						sOption = "QWDatabaseName";
						var sDatabase = confMain.GetOption(ref sOption);
						sOption = "QWDatabaseOwner";
						var sOwner = confMain.GetOption(ref sOption);
						// -1 is passed by reference as the last Database constructor argument. Its
						// meaning is defined by that constructor.
						iValue = -1;
						db = new hit.QuoteWerks.Database(ref sEdition, bRehost, ref sServer, ref sLogon, ref sPassword, ref sDatabase, ref sOwner, ref iValue);
						sMessage = "Loading Document information...";
						frm.SetMessageText(ref sMessage);
						iValue = 1;
						frm.IncrementMainProcess(ref iValue);
						// LoadDocument reports its own errors and returns false, which stops all
						// later stages.
						bProceed = LoadDocument(ref qw, ref doc, ref this.confMain, ref this.confDoc);
					}

					// Check Product data
					if (bProceed)
					{
						sMessage = "Validating Product details...";
						frm.SetMessageText(ref sMessage);
						iValue = 1;
						frm.IncrementMainProcess(ref iValue);
						sOption = "WizardSuppressDescNonStd";
						// The non-standard character check runs unless the
						// WizardSuppressDescNonStd option is true. Any offending codes are
						// gathered into strNonStdCodes, joined by tabs and line breaks.
						if (!Conversions.ToBoolean(confMain.GetOption(ref sOption)))
						{
							sSeparator = "\t";
							sNewLine = "\r\n";
							bNonStdCodes = doc.HasNonStdChars(ref strNonStdCodes, ref sSeparator, ref sNewLine);
						}
						if (bNonStdCodes)
						{
							sMessage = "Product Codes with non-standard characters exist on the QuoteWerks Document:\r\n" + strNonStdCodes + "\r\nDo you want to continue?";
							if (um.YesNoMessage(ref sMessage) == MsgBoxResult.No)
							{
								bProceed = false;
							}
						}
						// The list is cleared so the length check below starts collecting from
						// empty.
						strNonStdCodes = "";
						sOption = "WizardSuppressTooLong";
						if (!Conversions.ToBoolean(confMain.GetOption(ref sOption)))
						{
							// The length limit passed in is txtCode.MaxLength, which Initialise
							// set from LenStockItemCode. Because the value is passed by reference,
							// it is written back into MaxLength afterwards.
							var length = txtCode.MaxLength;
							sSeparator = "\t";
							sNewLine = "\r\n";
							bLongCodes = doc.HasCodesLongerThan(ref length, ref strNonStdCodes, ref sSeparator, ref sNewLine);
							txtCode.MaxLength = length;
							// Short names are checked only when no code is too long, so the
							// message lists offenders from just one of the two checks.
							if (!bLongCodes)
							{
								length = txtName.MaxLength;
								sSeparator = "\t";
								sNewLine = "\r\n";
								bLongCodes = doc.HasShortNamesLongerThan(ref length, ref strNonStdCodes, ref sSeparator, ref sNewLine);
								txtName.MaxLength = length;
							}
						}
						if (bLongCodes)
						{
							strNonStdCodes = "Products with long Codes and/or Descriptions exist on the QuoteWerks Document:\r\n" + strNonStdCodes;
							// If the user already declined at the non-standard prompt, the
							// long-code list is shown for information only, without asking again.
							if (bProceed)
							{
								sMessage = strNonStdCodes + "\r\nDo you want to continue?";
								if (um.YesNoMessage(ref sMessage) == MsgBoxResult.No)
								{
									bProceed = false;
								}
							}
							else
							{
								um.InformationMessage(ref strNonStdCodes);
							}
						}
					}
					if (bProceed)
					{
						sMessage = "Checking Product details...";
						frm.SetMessageText(ref sMessage);
						iValue = 1;
						frm.IncrementMainProcess(ref iValue);
						int iCheckHigh = doc.LineItems.GetUpperBound(0);
						for (iLine = doc.LineItems.GetLowerBound(0); iLine <= iCheckHigh; ++iLine)
						{
							if (doc.get_LineItems(iLine).IsSelected)
							{
								// The first selected line's code and name are loaded so that
								// ValidateProduct can check the shared settings once before
								// anything is created.
								txtCode.Text = doc.get_LineItems(iLine).CodeSales;
								txtName.Text = doc.get_LineItems(iLine).ShortNameSales;
								break;
							}
							++iTotalRows;
						}
						if (iTotalRows > doc.LineItems.GetUpperBound(0))
						{
							bProceed = false;
							sMessage = "No Line Items are selected on the current QuoteWerks Document.\r\nThe Wizard has not created any Products in Sage.";
							um.InformationMessage(ref sMessage);
						}
						else
						{
							try
							{
								// ValidateProduct signals a rule failure with an
								// ApplicationException, shown as a normal error. Any other
								// exception is treated as fatal. Either one stops the batch before
								// any item is created.
								ValidateProduct();
							}
							catch (ApplicationException ex)
							{
								ProjectData.SetProjectError(ex);
								bProceed = false;
								sMessage = ex.Message + "\r\n\r\nThe wizard will now stop without creating any of the selected Products.";
								um.ErrorMessage(ref sMessage);
								ProjectData.ClearProjectError();
							}
							catch (Exception ex)
							{
								ProjectData.SetProjectError(ex);
								bProceed = false;
								sMessage = "Validating the Product settings failed with a fatal error.\r\nThe wizard will now stop without creating any of the selected Products.\r\n\r\n" + ex.Message;
								um.FatalErrorMessage(ref sMessage);
								ProjectData.ClearProjectError();
							}
						}
					}

					// Transfer data to Sage
					if (bProceed)
					{
						sMessage = "Initialising Product transfer...";
						frm.SetMessageText(ref sMessage);
						iValue = 1;
						frm.IncrementMainProcess(ref iValue);
						iValue = doc.LineItems.GetLowerBound(0);
						frm.SetSubProcessMin(ref iValue);
						iValue = doc.LineItems.GetUpperBound(0);
						frm.SetSubProcessMax(ref iValue);
						iValue = frm.GetSubProcessMin();
						frm.SetSubProcessValue(ref iValue);
						sMessage = "Transferring Products...";
						frm.SetMessageText(ref sMessage);
						iValue = 1;
						frm.IncrementMainProcess(ref iValue);
						int iHigh = doc.LineItems.GetUpperBound(0);
						for (; iLine <= iHigh; ++iLine)
						{
							if (doc.get_LineItems(iLine).IsSelected)
							{
								// Each selected line overwrites only the code and name. Every
								// other wizard setting is reused for every item in the batch.
								txtCode.Text = doc.get_LineItems(iLine).CodeSales;
								txtName.Text = doc.get_LineItems(iLine).ShortNameSales;

								// Replace any macros in the Override Fields with QuoteWerks data
								for (int j = iLowerBound; j <= iUpperBound; ++j)
								{
									// Each override value goes through three passes in turn:
									// application-wide macros, then macros for this line item,
									// then supplier macros resolved through the database.
									aryOverrideValues[j] = qw.ParseMacroString(ref aryOverrideUnparsedValues[j]);
									aryOverrideValues[j] = qw.ParseMacroStringItem(ref aryOverrideValues[j], ref iLine);
									hit.Document.LineItem item = doc.get_LineItems(iLine);
									string sVendorName = item.VendorName;
									string sParsed = db.ParseMacroStringSupplier(ref sVendorName, ref aryOverrideValues[j]);
									// ParseMacroStringSupplier receives the vendor name by
									// reference, so whatever it leaves there is stored back on the
									// line item.
									item.VendorName = sVendorName;
									aryOverrideValues[j] = sParsed;
								}
								try
								{
									CreateProduct(ref aryOverrideFields, ref aryOverrideValues);
									++iTransferred;
								}
								catch (ApplicationException ex)
								{
									ProjectData.SetProjectError(ex);
									sOption = "WizardSuppressCodeExists";
									if (!bool.Parse(confMain.GetOption(ref sOption)))
									{
										sMessage = "An error occurred creating the Product '" + doc.get_LineItems(iLine).CodeSales + "':\r\n" + ex.Message + "\r\n\r\nDo you want to continue?";
										if (um.YesNoMessage(ref sMessage) == MsgBoxResult.No)
										{
											// An exception thrown inside a catch block is not
											// handled by the sibling catch below. It goes to the
											// outer catch, which shows the error and ends the
											// batch.
											throw new Exception("User selected to exit.");
										}
									}
									ProjectData.ClearProjectError();
								}
								catch (Exception ex)
								{
									ProjectData.SetProjectError(ex);
									sMessage = "An error occurred creating the Product '" + doc.get_LineItems(iLine).CodeSales + "':\r\n" + ex.Message + "\r\n\r\nDo you want to continue?";
									if (um.YesNoMessage(ref sMessage) == MsgBoxResult.No)
									{
										throw new Exception("User selected to exit.");
									}
									ProjectData.ClearProjectError();
								}
								// This counter is incremented whether or not creation succeeded,
								// so it counts the selected lines attempted.
								++iTransferredLine;
							}
							frm.SetSubProcessValue(ref iLine);
							++iTotalRows;
						}
						sMessage = "The new Products were successfully created in Sage 200:\r\n\t" + iTotalRows + " line items on the Document.\r\n\t" + iTransferredLine + " line items selected.\r\n\t" + iTransferred + " Products created.\r\n\r\nWould you like to use these details to create more Products in Sage 200?";
						if (um.YesNoMessage(ref sMessage) == MsgBoxResult.No)
						{
							bShowCloseMsg = false;
							Close();
						}
						else
						{
							// Answering Yes keeps every setting except the code, which the user
							// must supply again.
							txtCode.Text = "";
						}
					}
					sMessage = "Exiting...";
					frm.SetMessageText(ref sMessage);
					iValue = frm.GetMainProcessMax();
					frm.SetMainProcessValue(ref iValue);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					sMessage = "An error occurred creating Products in Sage 200.\r\n\r\n" + ex.Message;
					um.ErrorMessage(ref sMessage);
					ProjectData.ClearProjectError();
				}
				finally
				{
					// The warning suppression is reset here, so the next batch or single creation
					// asks about a missing warehouse again.
					pbSuppressWarehouseWarning = false;
					Cursor = Cursors.Default;
					frm.Hide();
					frm.Close();
				}
			}
		}

		private bool LoadDocument(ref hit.QuoteWerks.Application QWApp, ref hit.Document.Document doc, ref hit.Shared.Config.Settings confMain, ref hit.Shared.Config.Settings confDoc)
		{
			// Returns false unless QWApp.LoadDocument succeeds. Exceptions are shown as fatal
			// messages instead of being rethrown, so the caller only sees the boolean.
			bool bReturn = false;
			string[] aryOverrides;
			string strDocType;
			string strDocStatus;
			string strBillTo;
			string strShipTo;
			string strCodeSales;
			string strDescSales;
			string strCodePurchase;
			string strDescPurchase;
			string strVendorCode;
			string sOption;
			string sMessage;

			try
			{
				sOption = "DocType";
				// The active document's type and status are the keys confDoc uses to choose its
				// address options.
				strDocType = QWApp.GetActiveDocValue(ref sOption);
				sOption = "DocStatus";
				strDocStatus = QWApp.GetActiveDocValue(ref sOption);
				sOption = "Address";
				// This three-key GetOption overload looks up a value for the given document type,
				// status and option name.
				strBillTo = confDoc.GetOption(ref strDocType, ref strDocStatus, ref sOption);
				sOption = "DeliveryAddress";
				strShipTo = confDoc.GetOption(ref strDocType, ref strDocStatus, ref sOption);
				sOption = "ProductCodeSales";
				strCodeSales = confMain.GetOption(ref sOption);
				sOption = "ProductDescriptionSales";
				strDescSales = confMain.GetOption(ref sOption);
				sOption = "ProductCodePurchase";
				strCodePurchase = confMain.GetOption(ref sOption);
				sOption = "ProductDescriptionPurchase";
				strDescPurchase = confMain.GetOption(ref sOption);
				sOption = "ProductVendorField";
				strVendorCode = confMain.GetOption(ref sOption);
				// A single empty override is passed here. The per-line overrides are applied
				// later, in CreateProduct.
				aryOverrides = new string[] { "" };

				// Load document
				sOption = "False";
				string strArg1 = "";
				string strArg2 = "";
				string strArg3 = "";
				string strArg4 = "";
				string strArg5 = "";
				bool bArg1 = true;
				bool bArg2 = false;
				// strBillTo is passed in two argument positions. The literal arguments before it
				// take their meaning from LoadDocument's own parameters.
				bReturn = QWApp.LoadDocument(ref doc, ref aryOverrides, ref sOption, confMain, "", "", ref strBillTo, ref strShipTo, ref strBillTo, ref strCodeSales, ref strDescSales, ref strCodePurchase, ref strDescPurchase, ref strVendorCode, ref strArg1, ref strArg2, ref strArg3, ref strArg4, ref strArg5, ref bArg1, ref bArg2);
			}
			catch (ApplicationException ex)
			{
				ProjectData.SetProjectError(ex);
				sMessage = "Error loading the Document to memory.\r\n\r\n" + ex.Message;
				um.FatalErrorMessage(ref sMessage);
				ProjectData.ClearProjectError();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				sMessage = "Fatal Error loading the Document to memory.\r\n\r\n" + ex.Message;
				um.FatalErrorMessage(ref sMessage);
				ProjectData.ClearProjectError();
			}
			return bReturn;
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			string sMessage;
			try
			{
				Cursor = Cursors.WaitCursor;
				sMessage = "SageVersion";
				// This is the same version gate as Create All, reusing sMessage to hold the option
				// name.
				var bProceed = Conversions.ToSingle(confMain.GetOption(ref sMessage)) >= pcCompatibleBuild;
				if (bProceed)
				{
					string[] aryOverrideFields = null;
					string[] aryOverrideValues = null;
					// Null overrides mean only the values entered on the form are used.
					// CreateProduct throws on rule failures, and those land in the
					// ApplicationException catch below.
					bProceed = CreateProduct(ref aryOverrideFields, ref aryOverrideValues);
				}
				else
				{
					sMessage = pcCompatibleBuildMsg;
					um.ErrorMessage(ref sMessage);
				}
				if (!bProceed)
				{
					sMessage = "Creating the new Product in Sage 200 failed.";
					um.ErrorMessage(ref sMessage);
					return;
				}
				sMessage = "The new Product was successfully created in Sage 200.\r\n\r\nWould you like to use these details and create another Product in Sage 200?";
				// Yes returns the user to the code and name step with every other detail kept and
				// only the code cleared. The panels are hidden before pan2 is shown, so exactly
				// one step is visible.
				if (um.YesNoMessage(ref sMessage) == MsgBoxResult.Yes)
				{
					txtCode.Text = "";
					pan1_Intro.Visible = false;
					pan3_Details.Visible = false;
					pan4_SalesDetails.Visible = false;
					pan5_PurchaseDetails.Visible = false;
					pan7_Complete.Visible = false;
					pan2_DescAndCode.Visible = true;
					return;
				}
				bShowCloseMsg = false;
				Close();
			}
			catch (ApplicationException ex)
			{
				ProjectData.SetProjectError(ex);
				sMessage = ex.Message;
				um.ErrorMessage(ref sMessage);
				ProjectData.ClearProjectError();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				sMessage = "Error occurred creating the Product in Sage 200.\r\n\r\n" + ex.Message;
				um.FatalErrorMessage(ref sMessage);
				ProjectData.ClearProjectError();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private void frmLoad(object sender, EventArgs e)
		{
			Splash frmSplash = null;
			string sMessage;
			try
			{
				frmSplash = new Splash();
				frmSplash.Show();
				frmSplash.Update();
				// The Designer title holds the placeholders {0}.{1:0}.{2:0}. For example, version
				// 2.1.5 gives a title ending "v2.1.5".
				Text = string.Format(Text, TalsaTo_Create_Product_Wizard.My.MyProject.Application.Info.Version.Major, TalsaTo_Create_Product_Wizard.My.MyProject.Application.Info.Version.Minor, TalsaTo_Create_Product_Wizard.My.MyProject.Application.Info.Version.Build);
				var qwApp = new hit.Shared.Registration.QWlicense();
				if (qwApp.IsRunning)
				{
					var strProgName = "CYRALIA";
					var bPreview = false;
					var strLicenseKey = qwApp.getLicenseKey();
					var strLoggedUser = qwApp.getLoggedUser();
					var intQWUserCount = qwApp.getQWUserCount();
					var strQWInstallPath = qwApp.getInstallPath();
					hit.Shared.Registration.Control objControl = new hit.Shared.Registration.Control(ref strProgName, ref bPreview, ref strLicenseKey, ref strLoggedUser, ref intQWUserCount, ref strQWInstallPath);
					// Initialise runs only when the registration status is below 10. Otherwise
					// bShowCloseMsg stays false, and the form reports an initialisation failure
					// and closes.
					if (objControl.getRegistrationStatus() < 10)
					{
						bShowCloseMsg = Initialise();
					}
				}
				else
				{
					// This throw is caught below, which shows a fatal message and closes the form.
					throw new Exception("Registration check failed, could not connect to QuoteWerks.");
				}
				if (!bShowCloseMsg)
				{
					sMessage = "Initialisation failed. The TalsaTo Create Product Wizard will now close.";
					um.ErrorMessage(ref sMessage);
					Close();
				}
				frmSplash.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var exApp = ex;
				sMessage = "An error occurred starting the TalsaTo Create Product Wizard.\r\n\r\n" + exApp.Message;
				um.FatalErrorMessage(ref sMessage);
				Close();
				ProjectData.ClearProjectError();
			}
		}

		private void frmProductWizard_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (bShowCloseMsg)
			{
				// The extra warning about lost details is added only when the user is past the
				// intro and code steps.
				bool bWarn = !(pan1_Intro.Visible || pan2_DescAndCode.Visible);
				string sMessage = Conversions.ToString("Are you sure you want to exit the TalsaTo Create Product Wizard?" + Interaction.IIf(bWarn, "\r\n\r\nAny details you have entered will be lost.", ""));
				if (um.YesNoMessage(ref sMessage) == MsgBoxResult.No)
				{
					e.Cancel = true;
				}
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// The checks run from the last step to the first, so the panel made visible by one
			// branch is never matched by a later branch. Each click therefore moves forward
			// exactly one step.
			if (pan5_PurchaseDetails.Visible)
			{
				pan5_PurchaseDetails.Visible = false;
				pan7_Complete.Left = pcPanelLeft;
				pan7_Complete.Top = pcPanelTop;
				pan7_Complete.Visible = true;
			}
			if (pan4_SalesDetails.Visible)
			{
				pan4_SalesDetails.Visible = false;
				pan5_PurchaseDetails.Left = pcPanelLeft;
				pan5_PurchaseDetails.Top = pcPanelTop;
				pan5_PurchaseDetails.Visible = true;
			}
			if (pan3_Details.Visible)
			{
				pan3_Details.Visible = false;
				pan4_SalesDetails.Left = pcPanelLeft;
				pan4_SalesDetails.Top = pcPanelTop;
				pan4_SalesDetails.Visible = true;
			}
			if (pan2_DescAndCode.Visible)
			{
				pan2_DescAndCode.Visible = false;
				pan3_Details.Left = pcPanelLeft;
				pan3_Details.Top = pcPanelTop;
				pan3_Details.Visible = true;
			}
			if (pan1_Intro.Visible)
			{
				pan1_Intro.Visible = false;
				pan2_DescAndCode.Left = pcPanelLeft;
				pan2_DescAndCode.Top = pcPanelTop;
				pan2_DescAndCode.Visible = true;
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			// Going backwards, the checks run from the first step to the last. A newly shown
			// earlier panel has already been tested, so each click moves back exactly one step.
			if (pan2_DescAndCode.Visible)
			{
				pan2_DescAndCode.Visible = false;
				pan1_Intro.Visible = true;
				btnBack.Enabled = false;
			}
			if (pan3_Details.Visible)
			{
				pan3_Details.Visible = false;
				pan2_DescAndCode.Visible = true;
			}
			if (pan4_SalesDetails.Visible)
			{
				pan4_SalesDetails.Visible = false;
				pan3_Details.Visible = true;
			}
			if (pan5_PurchaseDetails.Visible)
			{
				pan5_PurchaseDetails.Visible = false;
				pan4_SalesDetails.Visible = true;
			}
			if (pan7_Complete.Visible)
			{
				pan7_Complete.Visible = false;
				pan5_PurchaseDetails.Visible = true;
			}
		}

		private void pan1_Intro_VisibleChanged(object sender, EventArgs e)
		{
			// The sender's Visible property is read through late binding. Leaving the intro
			// enables Back and Finish, and showing the intro disables them.
			if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "Visible", new object[0], null, null, null)))
			{
				btnBack.Enabled = false;
				btnFinish.Enabled = false;
				return;
			}
			btnBack.Enabled = true;
			btnFinish.Enabled = true;
		}

		private void pan2_DescAndCode_VisibleChanged(object sender, EventArgs e)
		{
			// Showing the code step disables Back. Going forward from the intro, pan1's handler
			// first enables Back, and then this handler disables it again.
			if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "Visible", new object[0], null, null, null)))
			{
				btnBack.Enabled = false;
				return;
			}
			btnBack.Enabled = true;
		}

		private void pan7_Complete_VisibleChanged(object sender, EventArgs e)
		{
			if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "Visible", new object[0], null, null, null)))
			{
				// The completion step is the last one, so Next is disabled while it is visible and
				// re-enabled when it is hidden.
				btnNext.Enabled = false;
				return;
			}
			btnNext.Enabled = true;
		}

		private void txtCode_Leave(object sender, EventArgs e)
		{
			// The code is upper-cased when the text box loses focus, for example "ab12" becomes
			// "AB12". This runs through late binding on the sender.
			NewLateBinding.LateSet(sender, null, "Text", new object[]
			{
				Strings.UCase(Conversions.ToString(NewLateBinding.LateGet(sender, null, "Text", new object[0], null, null, null)))
			}, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private bool Initialise()
		{
			// Returns true only when both config files load, the connection succeeds and every
			// lookup has been filled. Any exception is reported as a logon or collation failure,
			// and the method returns false.
			bool bReturn = false;
			bool bConnected = false;
			hit.Cyralia.Functions connSage = null;
			string[] aryList = null;
			string sMessage;
			try
			{
				var bProceed = true;
				string sOption;
				if (bProceed)
				{
					// Each config path comes from the application settings. If that setting is
					// empty, it falls back to a fixed file name in the application directory.
					string sFileName = string.IsNullOrEmpty(TalsaTo_Create_Product_Wizard.My.MySettingsProperty.Settings.ConfigFileNameMain) ? TalsaTo_Create_Product_Wizard.My.MyProject.Application.Info.DirectoryPath + "\\cit_main.xml" : TalsaTo_Create_Product_Wizard.My.MySettingsProperty.Settings.ConfigFileNameMain;
					confMain = new hit.Shared.Config.Settings(ref sFileName);
					sFileName = string.IsNullOrEmpty(TalsaTo_Create_Product_Wizard.My.MySettingsProperty.Settings.ConfigFileNameDoc) ? TalsaTo_Create_Product_Wizard.My.MyProject.Application.Info.DirectoryPath + "\\cit_doc.xml" : TalsaTo_Create_Product_Wizard.My.MySettingsProperty.Settings.ConfigFileNameDoc;
					confDoc = new hit.Shared.Config.Settings(ref sFileName);
					bProceed = confMain.Initialised && confDoc.Initialised;
				}
				if (bProceed)
				{
					sOption = "SageCompanyUserSelect";
					// The option is compared case-insensitively, so "true" or "TRUE" also makes
					// the user choose a company file.
					if (string.Compare(confMain.GetOption(ref sOption), "True", true) == 0)
					{
						LoadCompanyFile(ref this.confMain, ref sAlternateCompany);
						bSageCompanySelected = true;
					}
					if (bSageCompanySelected)
					{
						sOption = "SageLogon";
						var sLogon = confMain.GetOption(ref sOption);
						sOption = "SagePassword";
						var sPassword = confMain.GetOption(ref sOption);
						connSage = new hit.Cyralia.Functions(ref sLogon, ref sPassword, ref sAlternateCompany);
					}
					else
					{
						sOption = "SageLogon";
						var sLogon = confMain.GetOption(ref sOption);
						sOption = "SagePassword";
						var sPassword = confMain.GetOption(ref sOption);
						sOption = "SageCompany";
						var sDatabase = confMain.GetOption(ref sOption);
						connSage = new hit.Cyralia.Functions(ref sLogon, ref sPassword, ref sDatabase);
					}
					bool bConnectOption = true;
					bProceed = connSage.Connect(ref bConnectOption);
					// bConnected is set after Connect returns, so the finally block disconnects
					// only a connection that was attempted without throwing.
					bConnected = true;
				}
				if (bProceed)
				{
					var gen = new hit.Shared.General.Functions();
					string sField;
					string sOperator;
					string sValue;
					string sSeparator;
					var aryCodes = new string[1];
					var aryDesc = new string[1];
					sField = "Code";
					sOperator = "=";
					sValue = null;
					// Each lookup fetches codes and descriptions into parallel arrays.
					// ConcatArrays joins them into aryList with " - ", so a code "G01" with the
					// description "Hardware" becomes "G01 - Hardware".
					connSage.ProductGroupGetCodes(ref aryCodes, ref aryDesc, ref sField, ref sOperator, ref sValue);
					sSeparator = pcArrayKeyNameSep;
					gen.ConcatArrays(ref aryList, ref aryCodes, ref aryDesc, ref sSeparator);
					cboProductGroup.Items.Clear();
					// An empty first entry is taken to mean no rows, and the combo is left empty.
					// Because the combos are Sorted, index 0 is the first item alphabetically.
					if (!string.IsNullOrEmpty(aryList[0]))
					{
						cboProductGroup.Items.AddRange(aryList);
						cboProductGroup.SelectedIndex = 0;
					}
					aryCodes = new string[1];
					aryDesc = new string[1];
					sField = "Name";
					sOperator = "=";
					sValue = null;
					connSage.TaxCodeGetCodes(ref aryCodes, ref aryDesc, ref sField, ref sOperator, ref sValue);
					sSeparator = pcArrayKeyNameSep;
					gen.ConcatArrays(ref aryList, ref aryCodes, ref aryDesc, ref sSeparator);
					cboTaxRate.Items.Clear();
					if (!string.IsNullOrEmpty(aryList[0]))
					{
						cboTaxRate.Items.AddRange(aryList);
						cboTaxRate.SelectedIndex = 0;
					}
					aryCodes = new string[1];
					aryDesc = new string[1];
					sField = "Name";
					sOperator = "=";
					sValue = null;
					connSage.WarehouseGetCodes(ref aryCodes, ref aryDesc, ref sField, ref sOperator, ref sValue);
					sSeparator = pcArrayKeyNameSep;
					gen.ConcatArrays(ref aryList, ref aryCodes, ref aryDesc, ref sSeparator);
					cboWarehouse.Items.Clear();
					if (!string.IsNullOrEmpty(aryList[0]))
					{
						// Warehouse and supplier are left with no selection, at index -1.
						// SetControlStates then keeps their dependent fields disabled until the
						// user picks one.
						cboWarehouse.Items.AddRange(aryList);
					}
					aryCodes = new string[1];
					aryDesc = new string[1];
					sField = "Name";
					sOperator = "=";
					sValue = null;
					connSage.SupplierGetCodes(ref aryCodes, ref aryDesc, ref sField, ref sOperator, ref sValue);
					sSeparator = pcArrayKeyNameSep;
					gen.ConcatArrays(ref aryList, ref aryCodes, ref aryDesc, ref sSeparator);
					cboSupplier.Items.Clear();
					if (!string.IsNullOrEmpty(aryList[0]))
					{
						cboSupplier.Items.AddRange(aryList);
					}
					aryCodes = new string[1];
					aryDesc = new string[1];
					sField = "Name";
					sOperator = "=";
					sValue = null;
					// Units of measure use only their codes, not joined descriptions.
					connSage.UnitGetCodes(ref aryCodes, ref aryDesc, ref sField, ref sOperator, ref sValue);
					cboUnitOfMeasure.Items.Clear();
					if (!string.IsNullOrEmpty(aryCodes[0]))
					{
						cboUnitOfMeasure.Items.AddRange(aryCodes);
					}
					// The lead-time unit list is sorted as Days, Months, Weeks, Years, so index 0
					// selects "Days".
					cboLeadTimeUnit.SelectedIndex = 0;
					// These limits are read back in Create All, where any document codes or names
					// longer than them are reported.
					txtCode.MaxLength = connSage.LenStockItemCode;
					txtName.MaxLength = connSage.LenCustomerName;
					SetControlStates();
					bReturn = bProceed;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				sMessage = "Logon to Sage 200 failed or an error occurred while collating the Sage 200 information. Please check the Sage 200 Logon settings using the TalsaTo Configuration utility and try again.\r\n\r\n" + ex.Message;
				um.FatalErrorMessage(ref sMessage);
				ProjectData.ClearProjectError();
			}
			finally
			{
				if (bConnected)
				{
					connSage.Disconnect();
				}
			}
			return bReturn;
		}

		private bool LoadCompanyFile(ref hit.Shared.Config.Settings confMain, ref string sAlternateCompany)
		{
			string sOption = "SageLogon";
			var sLogon = confMain.GetOption(ref sOption);
			sOption = "SagePassword";
			var sPassword = confMain.GetOption(ref sOption);
			// This two-argument constructor connects without a company so that the available
			// company accounts can be listed.
			hit.Cyralia.Functions connSage = new hit.Cyralia.Functions(ref sLogon, ref sPassword);
			bool bConnectOption = false;
			var bProceed = connSage.Connect(ref bConnectOption);
			if (bProceed)
			{
				var aryList = new string[1];
				connSage.CompanyGetAccounts(ref aryList);
				var aryHead = new[] { "Company File", " " };
				var frm = new frmSelector(aryList, aryHead, "Select Company File", "Please select the company file.", "&Ok", "&Cancel", false);
				frm.IsSupplierSelect = false;
				frm.AllowMultiSelect = false;
				frm.ShowDialog();
				// A cancelled dialog, or one closed with nothing selected, returns false after an
				// error message.
				bProceed = !frm.Cancelled;
				if (frm.NoneSelected || !bProceed)
				{
					string sMessage = "No company file selected, please check and try again.";
					um.ErrorMessage(ref sMessage);
					bProceed = false;
				}
				else
				{
					var arySelected = frm.isSelected;
					int iLow = 0;
					int iHigh = aryList.GetUpperBound(0);
					// Only the first ticked entry is taken, even though isSelected is indexed over
					// the whole list.
					for (int i = iLow; i <= iHigh; ++i)
					{
						if (arySelected[i])
						{
							sAlternateCompany = aryList[i];
							break;
						}
					}
				}
			}
			// The connection is closed on every path that returns, whether or not a company was
			// chosen.
			connSage.Disconnect();
			connSage = null;
			return bProceed;
		}

		/// <summary>
		/// Shared by the warehouse and supplier combos, so any change to either selection
		/// re-applies both sets of enable rules.
		/// </summary>
		private void ComboSelectedIndexChanged(object sender, EventArgs e)
		{
			SetControlStates();
		}

		private void SetControlStates()
		{
			// The stock-level and bin fields are enabled only while a warehouse is selected.
			if (cboWarehouse.SelectedIndex == -1)
			{
				lblWarehouseBin.Enabled = false;
				txtWarehouseBin.Enabled = false;
				lblMinimumLevel.Enabled = false;
				txtMinimumLevel.Enabled = false;
				lblMaximumLevel.Enabled = false;
				txtMaximumLevel.Enabled = false;
				lblReOrderLevel.Enabled = false;
				txtReOrderLevel.Enabled = false;
			}
			else
			{
				lblWarehouseBin.Enabled = true;
				txtWarehouseBin.Enabled = true;
				lblMinimumLevel.Enabled = true;
				txtMinimumLevel.Enabled = true;
				lblMaximumLevel.Enabled = true;
				txtMaximumLevel.Enabled = true;
				lblReOrderLevel.Enabled = true;
				txtReOrderLevel.Enabled = true;
			}
			if (cboSupplier.SelectedIndex == -1)
			{
				lblMinimumOrderQuantity.Enabled = false;
				txtMinimumOrderQuantity.Enabled = false;
				lblUsualOrderQuantity.Enabled = false;
				txtUsualOrderQuantity.Enabled = false;
				lblSupplierStockCode.Enabled = false;
				txtSupplierStockCode.Enabled = false;
				// Preferred Supplier is never enabled. It is checked exactly when a supplier is
				// selected, so its value follows the supplier choice.
				chkPreferredSupplier.Enabled = false;
				chkPreferredSupplier.Checked = false;
				lblLeadTime.Enabled = false;
				txtLeadTime.Enabled = false;
				cboLeadTimeUnit.Enabled = false;
				lblListPrice.Enabled = false;
				txtListPrice.Enabled = false;
				lblListPriceExpiry.Enabled = false;
				txtListPriceExpiry.Enabled = false;
			}
			else
			{
				lblMinimumOrderQuantity.Enabled = true;
				txtMinimumOrderQuantity.Enabled = true;
				lblUsualOrderQuantity.Enabled = true;
				txtUsualOrderQuantity.Enabled = true;
				lblSupplierStockCode.Enabled = true;
				txtSupplierStockCode.Enabled = true;
				chkPreferredSupplier.Enabled = false;
				chkPreferredSupplier.Checked = true;
				lblLeadTime.Enabled = true;
				txtLeadTime.Enabled = true;
				cboLeadTimeUnit.Enabled = true;
				lblListPrice.Enabled = true;
				txtListPrice.Enabled = true;
				lblListPriceExpiry.Enabled = true;
				txtListPriceExpiry.Enabled = true;
			}
		}

		/// <summary>
		/// Overrides default to null, as on the Finish path. Create All passes the parsed per-line
		/// arrays instead. Returns StockItemCreate's result, and throws ApplicationException for
		/// validation failures or an existing code.
		/// </summary>
		private bool CreateProduct([Optional][DefaultParameterValue(null)] ref string[] aryOverrideFields, [Optional][DefaultParameterValue(null)] ref string[] aryOverrideValues)
		{
			bool bConnected;
			bool bCreated = false;
			var gen = new hit.Shared.General.Functions();
			bConnected = false;
			hit.Cyralia.Functions connSage;
			string sOption;
			// The company selection matches Initialise, so items are created in the same company
			// whose lookups filled the combos.
			if (bSageCompanySelected)
			{
				sOption = "SageLogon";
				var sLogon = confMain.GetOption(ref sOption);
				sOption = "SagePassword";
				var sPassword = confMain.GetOption(ref sOption);
				connSage = new hit.Cyralia.Functions(ref sLogon, ref sPassword, ref sAlternateCompany);
			}
			else
			{
				sOption = "SageLogon";
				var sLogon = confMain.GetOption(ref sOption);
				sOption = "SagePassword";
				var sPassword = confMain.GetOption(ref sOption);
				sOption = "SageCompany";
				var sDatabase = confMain.GetOption(ref sOption);
				connSage = new hit.Cyralia.Functions(ref sLogon, ref sPassword, ref sDatabase);
			}
			bool bConnectOption = true;
			connSage.Connect(ref bConnectOption);
			bConnected = true;
			try
			{
				if (ValidateProduct())
				{
					string[] aryCodes = null;
					string[] aryNames = null;
					string sField = "Code";
					string sOperator = "=";
					string sCode = txtCode.Text;
					// The code is looked up with field "Code" and operator "=". A match aborts
					// creation of this item with a message naming the code.
					var bExists = connSage.StockItemGetCodes(ref aryCodes, ref aryNames, ref sField, ref sOperator, ref sCode);
					txtCode.Text = sCode;
					if (bExists)
					{
						throw new ApplicationException("A Stock Item already exists in Sage 200 with the code '" + txtCode.Text + "'.\r\n\r\nThis Stock Item will not be created in Sage 200.");
					}
					var sBOM = "";
					// BOM Component is checked by default, and the other two options are disabled
					// in the Designer. The label text of the checked button is what gets passed
					// on.
					if (radBOMComponent.Checked)
					{
						sBOM = radBOMComponent.Text;
					}
					else if (rabBOMBuildItem.Checked)
					{
						sBOM = rabBOMBuildItem.Text;
					}
					else if (radBOMPhantomItem.Checked)
					{
						sBOM = radBOMPhantomItem.Text;
					}
					string sSeparator;
					sCode = txtCode.Text;
					string sName = txtName.Text;
					string sProductGroup = cboProductGroup.Text;
					sSeparator = pcArrayKeyNameSep;
					// ConcatValueLeft receives the combo text and the same " - " separator used to
					// build the list. Its result is passed on as the group code.
					string sProductGroupCode = gen.ConcatValueLeft(ref sProductGroup, ref sSeparator);
					cboProductGroup.Text = sProductGroup;
					string sWarehouse = cboWarehouse.Text;
					sSeparator = pcArrayKeyNameSep;
					string sWarehouseCode = gen.ConcatValueLeft(ref sWarehouse, ref sSeparator);
					cboWarehouse.Text = sWarehouse;
					string sWarehouseBin = txtWarehouseBin.Text;
					// These conversions follow ValidateProduct's numeric checks. ToInteger rounds
					// a decimal entry, so a lead time of "2.5" becomes 2.
					float fReOrderLevel = Conversions.ToSingle(txtReOrderLevel.Text);
					float fMinimumLevel = Conversions.ToSingle(txtMinimumLevel.Text);
					float fMaximumLevel = Conversions.ToSingle(txtMaximumLevel.Text);
					string sSupplier = cboSupplier.Text;
					sSeparator = pcArrayKeyNameSep;
					string sSupplierCode = gen.ConcatValueLeft(ref sSupplier, ref sSeparator);
					cboSupplier.Text = sSupplier;
					string sSupplierStockCode = txtSupplierStockCode.Text;
					bool bPreferredSupplier = chkPreferredSupplier.Checked;
					int iLeadTime = Conversions.ToInteger(txtLeadTime.Text);
					string sLeadTimeUnit = cboLeadTimeUnit.Text;
					float fMinimumOrderQuantity = Conversions.ToSingle(txtMinimumOrderQuantity.Text);
					float fUsualOrderQuantity = Conversions.ToSingle(txtUsualOrderQuantity.Text);
					float fListPrice = Conversions.ToSingle(txtListPrice.Text);
					int iListPriceExpiry = Conversions.ToInteger(txtListPriceExpiry.Text);
					string sTaxRate = cboTaxRate.Text;
					sSeparator = pcArrayKeyNameSep;
					string sTaxRateCode = gen.ConcatValueLeft(ref sTaxRate, ref sSeparator);
					cboTaxRate.Text = sTaxRate;
					string sLabelPrintingOption = cboLabelPrintingOption.Text;
					string sUnitOfMeasure = cboUnitOfMeasure.Text;
					float fUnitOfMeasurePrecision = Conversions.ToSingle(txtUnitOfMeasurePrecision.Text);
					string sDescription = txtDescription.Text;
					bool bSalesOrders = chkSalesOrders.Checked;
					string sManufacturer = txtManufacturer.Text;
					string sManufacturerPartNumber = txtManufacturerPartNumber.Text;
					string sPickListComment = txtPickListComment.Text;
					string sDespatchNoteComment = txtDespatchNoteComment.Text;
					// Every argument is passed by reference. The lines that follow copy the values
					// back into the controls, so any change StockItemCreate makes to them appears
					// on the form.
					bCreated = connSage.StockItemCreate(ref sCode, ref sName, ref sProductGroupCode, ref sWarehouseCode, ref sWarehouseBin, ref fReOrderLevel, ref fMinimumLevel, ref fMaximumLevel, ref sSupplierCode, ref sSupplierStockCode, ref bPreferredSupplier, ref iLeadTime, ref sLeadTimeUnit, ref fMinimumOrderQuantity, ref fUsualOrderQuantity, ref fListPrice, ref iListPriceExpiry, ref sBOM, ref sTaxRateCode, ref sLabelPrintingOption, ref sUnitOfMeasure, ref fUnitOfMeasurePrecision, ref sDescription, ref bSalesOrders, ref sManufacturer, ref sManufacturerPartNumber, ref sPickListComment, ref sDespatchNoteComment, ref aryOverrideFields, ref aryOverrideValues);
					txtDespatchNoteComment.Text = sDespatchNoteComment;
					txtPickListComment.Text = sPickListComment;
					txtManufacturerPartNumber.Text = sManufacturerPartNumber;
					txtManufacturer.Text = sManufacturer;
					chkSalesOrders.Checked = bSalesOrders;
					txtDescription.Text = sDescription;
					// Numbers are written back through Conversions.ToString, so the default
					// "1.000" redisplays as "1" after a successful call.
					txtUnitOfMeasurePrecision.Text = Conversions.ToString(fUnitOfMeasurePrecision);
					cboUnitOfMeasure.Text = sUnitOfMeasure;
					cboLabelPrintingOption.Text = sLabelPrintingOption;
					txtListPriceExpiry.Text = Conversions.ToString(iListPriceExpiry);
					txtListPrice.Text = Conversions.ToString(fListPrice);
					txtUsualOrderQuantity.Text = Conversions.ToString(fUsualOrderQuantity);
					txtMinimumOrderQuantity.Text = Conversions.ToString(fMinimumOrderQuantity);
					cboLeadTimeUnit.Text = sLeadTimeUnit;
					txtLeadTime.Text = Conversions.ToString(iLeadTime);
					chkPreferredSupplier.Checked = bPreferredSupplier;
					txtSupplierStockCode.Text = sSupplierStockCode;
					txtMaximumLevel.Text = Conversions.ToString(fMaximumLevel);
					txtMinimumLevel.Text = Conversions.ToString(fMinimumLevel);
					txtReOrderLevel.Text = Conversions.ToString(fReOrderLevel);
					txtWarehouseBin.Text = sWarehouseBin;
					txtName.Text = sName;
					txtCode.Text = sCode;
				}
			}
			finally
			{
				if (bConnected)
				{
					connSage.Disconnect();
				}
			}
			return bCreated;
		}

		private bool ValidateProduct()
		{
			// Rule failures throw ApplicationException with a message meant for the user. The
			// method never returns false.
			if (string.IsNullOrEmpty(txtCode.Text))
			{
				throw new ApplicationException("A Code must be entered for the Product.");
			}
			if (string.IsNullOrEmpty(txtName.Text))
			{
				throw new ApplicationException("A Name must be entered for the Product.");
			}
			if (string.IsNullOrEmpty(cboProductGroup.Text))
			{
				throw new ApplicationException("A Product Group must be selected for the Product.");
			}
			// With no warehouse selected, the user is asked once per batch whether to continue
			// with the product flagged inactive. Answering No throws.
			if (!pbSuppressWarehouseWarning & string.IsNullOrEmpty(cboWarehouse.Text))
			{
				string sMessage = "A Warehouse Location has not been selected, so the Product will be flagged as 'Inactive'.\r\n\r\nDo you want to continue?";
				if (um.YesNoMessage(ref sMessage) == MsgBoxResult.No)
				{
					throw new ApplicationException("A Warehouse must be selected for the Product.");
				}
				pbSuppressWarehouseWarning = true;
			}
			else if (string.IsNullOrEmpty(txtWarehouseBin.Text))
			{
				txtWarehouseBin.Text = "Bin A";
			}
			// Versioned.IsNumeric checks that each text can be converted, so the Conversions calls
			// in CreateProduct do not fail on these fields.
			if (!Versioned.IsNumeric(txtMinimumLevel.Text))
			{
				throw new ApplicationException("Minimum Level must be numeric.");
			}
			if (!Versioned.IsNumeric(txtMaximumLevel.Text))
			{
				throw new ApplicationException("Maximum Level must be numeric.");
			}
			if (!Versioned.IsNumeric(txtReOrderLevel.Text))
			{
				throw new ApplicationException("Re-Order Level must be numeric.");
			}
			if (!Versioned.IsNumeric(txtMinimumOrderQuantity.Text))
			{
				throw new ApplicationException("Minimum Order Quantity must be numeric.");
			}
			if (!Versioned.IsNumeric(txtUsualOrderQuantity.Text))
			{
				throw new ApplicationException("Usual Order Quantity must be numeric.");
			}
			if (!Versioned.IsNumeric(txtLeadTime.Text))
			{
				throw new ApplicationException("Lead Time must be numeric.");
			}
			if (!Versioned.IsNumeric(txtListPrice.Text))
			{
				throw new ApplicationException("List Price must be numeric.");
			}
			if (!Versioned.IsNumeric(txtListPriceExpiry.Text))
			{
				throw new ApplicationException("List Price Expiry must be numeric.");
			}
			if (!Versioned.IsNumeric(txtUnitOfMeasurePrecision.Text))
			{
				throw new ApplicationException("Unit Of Measure Precision must be numeric.");
			}
			return true;
		}
	}
}
