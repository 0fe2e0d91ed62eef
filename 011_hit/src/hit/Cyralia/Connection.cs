/*
 * Wraps one Sage 200 accounting session. The constructors store a user name, password and company
 * name. Connect creates an Application, connects it and, when asked, makes the named company
 * active; Disconnect ends the session. Both methods send their failures through ErrorHandler,
 * which builds a message and throws ApplicationException unless IgnoreErrors is set, in which case
 * the method returns false. m_connected is the state the three share: Connect sets it only once a
 * company is active, Disconnect always clears it, and ErrorHandler reads it to decide whether to
 * name the company.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Sage.Accounting;
using Sage.Accounting.Common;

namespace hit.Cyralia
{
    [ComVisible(false)]
    public class Connection
    {
        /// <summary>
        /// When true, ErrorHandler returns without throwing, so Connect and Disconnect report
        /// failure only through a false result.
        /// </summary>
        private bool m_ignoreErrors;
        protected string m_username;
        protected string m_password;
        protected string m_company;
        /// <summary>
        /// Set to a new Application by Connect and back to null only when a Disconnect call on it
        /// completes.
        /// </summary>
        protected Sage.Accounting.Application m_app;
        /// <summary>
        /// True only while a company found by Connect is active, and it decides whether
        /// ErrorHandler prefixes the company name.
        /// </summary>
        protected bool m_connected;

        public Connection()
        {
            m_ignoreErrors = false;
            m_username = "";
            m_password = "";
            m_company = "";
            m_app = null;
            m_connected = false;
        }
        /// <summary>
        /// The ref arguments are only read, and their values, null included, are stored as given.
        /// </summary>
        public Connection(ref string strUsername, ref string strPassword)
        {
            m_ignoreErrors = false;
            m_username = "";
            m_password = "";
            m_company = "";
            m_app = null;
            m_connected = false;

            m_username = strUsername;
            m_password = strPassword;
        }
        public Connection(ref string strUsername, ref string strPassword, ref string strCompany)
        {
            m_ignoreErrors = false;
            m_username = "";
            m_password = "";
            m_company = "";
            m_app = null;
            m_connected = false;

            m_username = strUsername;
            m_password = strPassword;
            m_company = strCompany;
        }

        /// <summary>
        /// Being protected internal, only subclasses and code in this assembly can switch error
        /// suppression.
        /// </summary>
        protected internal bool IgnoreErrors
        {
            get
            {
              bool functionReturnValue = m_ignoreErrors;
              return functionReturnValue;
            }

            set { m_ignoreErrors = value; }
        }
        public string Username
        {
            get
            {
              string functionReturnValue = m_username;
              return functionReturnValue;
            }
        }
        public string Password
        {
            get
            {
              string functionReturnValue = m_password;
              return functionReturnValue;
            }
        }
        public string Company
        {
            get
            {
              string functionReturnValue = m_company;
              return functionReturnValue;
            }
        }

    /// <summary>
    /// Each Len property reads its application setting on every get rather than caching it in this
    /// class.
    /// </summary>
    public int LenCustomerAccount
        {
            get
            {
              int functionReturnValue = My.MySettingsProperty.Settings.LenCustomerAccount;
              return functionReturnValue;
            }

        }
    public int LenCustomerName
        {
            get
            {
              int functionReturnValue = My.MySettingsProperty.Settings.LenCustomerName;
              return functionReturnValue;
            }

        }
    public int LenCustomerShortName
        {
            get
            {
              int functionReturnValue = My.MySettingsProperty.Settings.LenCustomerShortName;
              return functionReturnValue;
            }

        }        
    public int LenSupplierName
        {
            get
            {
              int functionReturnValue = My.MySettingsProperty.Settings.LenSupplierName;
              return functionReturnValue;
            }
        }
    public int LenStockItemCode
        {
            get
            {
              int functionReturnValue = My.MySettingsProperty.Settings.LenStockItemCode;
              return functionReturnValue;
            }

        }
    public int LenStockItemName
        {
            get
            {
              int functionReturnValue = My.MySettingsProperty.Settings.LenStockItemName;
              return functionReturnValue;
            }

        }
        public string GetUniqueReference
        {
            get
            {
              string functionReturnValue = "?";
              return functionReturnValue;
            }

        }
        /// <summary>
        /// Calling this on a live session disconnects it first, so one instance holds at most one
        /// Application.
        /// </summary>
        public bool Connect([Optional] [DefaultParameterValue(true)] ref bool blnLoadCompany)
        {
            bool functionReturnValue = false;
            int intCounter;
            int intIndex;
            int intCompanyCount;
            Sage.Accounting.Company objCompany = null;
            try
            {
                functionReturnValue = false;
                // Without this, reconnecting would drop the old Application without calling its
                // Disconnect.
                if (m_app != null)
                {
                    Disconnect();
                }

                //// CREATE A NEW Sage 200 Accounting APPLICATION INSTANCE



                m_app = new Sage.Accounting.Application();
                //// LOGIN TO Sage 200
                m_app.Connect();

                // LOGIN TO THE SPECIFIED Sage 200 COMPANY
                if (blnLoadCompany == true)
                {
                    // The value -1 marks not found, and with zero companies the loop never runs,
                    // so the lookup fails.
                    intIndex = -1;
                    intCompanyCount = m_app.Companies.Count;
                    objCompany = null;
                    for (intCounter = 0; intCounter <= intCompanyCount - 1; ++intCounter)
                    {
                        objCompany = m_app.Companies[intCounter];
                        // The match ignores case and the first match in list order wins, so with
                        // names "Demo" at index 0 and "DEMO" at index 1, a company name of "demo"
                        // selects index 0.
                        if (string.Compare(objCompany.Name, m_company, true) == 0)
                        {
                            intIndex = intCounter;
                            break;
                        }
                    }
                    // objCompany is used only when a match broke the loop; otherwise it holds the
                    // last company inspected.
                    if (intIndex >= 0)
                    {
                        //// MAKE THIS THE ACTIVE Sage 200 COMPANY
                        m_app.ActiveCompany = objCompany;
                        // Only a successful company selection sets m_connected, so the
                        // "Current Company" prefix in ErrorHandler applies only after this
                        // point.
                        m_connected = true;
                    }
                    else
                    {
                        // The catch below wraps this exception: m_connected is still false, so the
                        // final message is the connect error text, a blank line, then this text.
                        throw new System.ApplicationException("The specified Company '" + m_company + "' could not be found or the user '" + m_username + "' may not have access rights to this Company.\r\n\r\nPlease check the Sage 200 User setup and TalsaTo Configuration and try again.");
                    }

                    // Reaching this line means the company was made active, so the result is true.
                    functionReturnValue = m_connected;
                }
                else
                {
                    // Without loading a company the result is true, but m_connected stays false;
                    // a later Disconnect still calls m_app.Disconnect for this session.
                    functionReturnValue = true;
                }
            }
            catch (System.Exception ex)
            {
                // Errors are suppressed only around this cleanup call, so a failing Disconnect
                // cannot replace the error being reported, then the flag is restored for
                // later calls.
                bool blnIgnoreErrors = m_ignoreErrors;
                m_ignoreErrors = true;
                Disconnect();
                m_ignoreErrors = blnIgnoreErrors;
                // ErrorHandler throws unless m_ignoreErrors is set, so in normal use a failed
                // connect surfaces as an ApplicationException rather than a false return.
                ErrorHandler("An error occurred connecting to the Sage 200 accounts.", ref ex);
                
            }

            return functionReturnValue;
        }

        // USED TO DISCONNECT FROM A Sage 200 COMPANY
        public bool Disconnect()
        {
            bool functionReturnValue = false;
            try
            {
                functionReturnValue = false;
                // m_app is null after a prior disconnect; a session signed in without a company
                // is still disconnected here.
                if (m_app != null)
                {
                    //// DISCONNECT FROM THE Sage 200 APPLICATION
                    m_app.Disconnect();
                    // If m_app.Disconnect throws, this line is skipped and m_app keeps the
                    // instance, so a later Connect or Disconnect calls Disconnect on it again.
                    m_app = null;
                }

                functionReturnValue = true;
            }
            catch (System.Exception ex)
            {
                ErrorHandler("An error occurred disconnecting from the Sage 200 accounts.", ref ex);
            }
            finally
            {
                // This runs after the catch, so ErrorHandler for a failed disconnect still sees
                // the old flag and names the company; the flag is then cleared even while that
                // exception propagates.
                m_connected = false;
            }

            return functionReturnValue;
        }

        //' THIS FUNCTION PERFORMS THE ERROR HANDLING
        public void ErrorHandler(string strError, ref System.Exception ex)
        {
            // With errors ignored nothing happens here, and the caller returns its default of
            // false.
            if (m_ignoreErrors == false)
            {
                if (m_connected == true)
                {
                    // For example, company "Demo", text "X" and exception message "M" give
                    // "\tCurrent Company: Demo", a blank line, "X", a blank line, then "M".
                    strError = "\tCurrent Company: " + m_company + "\r\n\r\n" + strError;
                }

                if (ex.InnerException == null)
                {
                    strError = strError + "\r\n\r\n" + ex.Message;
                }
                else
                {
                    // An inner exception is added through ToString, which includes its type and
                    // stack trace, while an outer exception with no inner one adds only its
                    // message.
                    strError = strError + "\r\n\r\n" + ex.InnerException.ToString();
                }

                // The caught exception is not attached as InnerException, so only its text
                // survives in the message.
                throw new System.ApplicationException(strError);
                
            }
        }
    }
}
