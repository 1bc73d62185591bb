/*
 * Holds the application-wide settings and the table registry for a sales program: title, license
 * key, default color and start page, and pipe-separated lists of custom, worksheet and parent
 * tables. For seven table names it keeps one handler object each in a static field, created only
 * when first needed. IsObjectInitialized creates the handler on first request and reports whether
 * it is ready. ReferenceToTableObject returns whatever is stored without creating anything, and
 * CloseAppObject closes the handler and clears its field. The contact helpers go through
 * IsObjectInitialized before calling the contacts handler, while UpdateEmailedCustomers only uses
 * a notes handler that already exists.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace BaseCode6
{
	sealed partial class gApp
	{

		private static string _sectionKey = "gApp";
	////////////////////////////////////////////////////////////////////////////
	// The following function uses these attribute variables for initialization,
	// bump version, set design files, set table objects and data card size.
	////////////////////////////////////////////////////////////////////////////

	//General Application Variables
		internal static bool AppRequiresLicense = true;
		internal static bool AppAllowsCustomDesigns = false;

		private static string _keyFld = mData.FLD_KEYID;
		internal static string AppTitleCustom = "lorsaRix Sales v6";
		internal static string AppLicenseKey = "lorsaRix Sales v6-1";
		internal static string LicenseResultsMessage = "";
		internal static string AppDescription = "Sales Management System";

		/// <summary>
		/// The unchecked cast lets a hex literal above int.MaxValue become a negative int, which
		/// Color.FromArgb reads as packed alpha, red, green and blue bytes.
		/// </summary>
		internal static Color AppDefaultBackcolor = Color.FromArgb(unchecked((int)(0xFF94BEB8)));
		internal static string AppDefaultOpenPage = "<Show Toolbar>";
		internal static string AppWebAddress = "http://www.lorsaRix.example";
		internal static string AppEmailAddress = "support@lorsaRix.example";

		/// <summary>
		/// Pipe-separated names of the tables this application adds; each entry matches one of the
		/// _tbl name fields below, so renaming a table means changing both places.
		/// </summary>
		internal static string TABLES_CUSTOM = "Contacts|Contact_Notes|Tax_Categories|Sales_Tax_Rates|Invoices|Invoice_Items|Products";
		/// <summary>
		/// Worksheet tables start with the shared system list, and a pipe joins the application
		/// tables onto it.
		/// </summary>
		internal static string TABLES_WKSHEET = gBase.TABLES_SYSTEM + "|Sales_Tax_Rates|Contacts|Invoices";
		/// <summary>
		/// The parent tables are a subset of TABLES_CUSTOM, and AppParentTables returns this string
		/// unchanged.
		/// </summary>
		internal static string TABLES_PARENT = "Contacts|Invoices";

		internal static bool AppUseEmailer = true;

	//Globals
		internal static string AppAllTables
		{
			get
			{
				// The system list comes first, then the custom list, joined by one pipe; for
				// example, a system list "A|B" yields "A|B|Contacts|Contact_Notes|...|Products".
				return (gBase.TABLES_SYSTEM + "|" + TABLES_CUSTOM);
			}
		}

		internal static string AppParentTables
		{
			get
			{
				return (TABLES_PARENT);
			}
		}

		internal static bool CashRegisterEnabled
		{
			get
			{
				// Hard-wired off, so any code that tests this property never takes its register
				// path.
				return false;
			}
		}

	//============================================================================
	// Verify license requirements.
	//============================================================================
		internal static void VerifyLicenseRequirements()
		{
		}


	//############################################################################
	// Code Table Definitions
	//############################################################################

	//----------------------------------------------------------------------------
	// Table: Contacts
	//----------------------------------------------------------------------------
		private static objContacts _oContacts = null;
		/// <summary>
		/// These name fields are the keys every dispatch method below compares against, so they act
		/// as the registry's identifiers.
		/// </summary>
		internal static string _tblContacts = "Contacts";

	//----------------------------------------------------------------------------
	// Table: Contact_Notes
	//----------------------------------------------------------------------------
		private static objCtNotes _oContactNotes = null;
		internal static string _tblContactNotes = "Contact_Notes";

	//----------------------------------------------------------------------------
	// Table: Tax_Categories
	//----------------------------------------------------------------------------
		private static objDesign _oTaxCategories = null;
		/// <summary>
		/// Both tax tables use the generic objDesign handler, which, unlike the dedicated handler
		/// classes, is told its table name after construction.
		/// </summary>
		internal static string _tblTaxCategories = "Tax_Categories";

	//-----------------------------------------------------------------------------
	//Table: Sales_Tax_Rates
	//-----------------------------------------------------------------------------
		private static objDesign _oSalesTaxRates = null;
		internal static string _tblSalesTaxRates = "Sales_Tax_Rates";

		//-----------------------------------------------------------------------------
		//Table: Invoices
		//-----------------------------------------------------------------------------
		private static objInvoice _oInvoices = null;
		internal static string _tblInvoices = "Invoices";

		//-----------------------------------------------------------------------------
		//Table: Invoice Items
		//-----------------------------------------------------------------------------
		private static objInvoiceItms _oInvoiceItems = null;
		internal static string _tblInvoiceItems = "Invoice_Items";

		//-----------------------------------------------------------------------------
		//Table: Products
		//-----------------------------------------------------------------------------
		private static objProduct _oProducts = null;
		internal static string _tblProducts = "Products";


		//-----------------------------------------------------------------------------
		//Table: Ledgers
		//-----------------------------------------------------------------------------
		internal static string _tblLedgers = "";
		internal static string _tblOnlineSales = "";

	//============================================================================
	// Verify the reference to class used in this process
	// Check specific to this application object
	//============================================================================
		internal static bool IsObjectInitialized(ref bool WasInitialized, string tableName)
		{
			// Returns the handler's own IsInitialized result for the named table, creating the
			// handler first if its field is null. The ref flag reports whether the handler already
			// existed before this call.
			bool functionReturnValue = false;
			try
			{
				// Defaults to true and is only cleared when a handler is constructed below. A
				// first call for "Invoices" gives false, and a second call gives true with the
				// same object.
				WasInitialized = true;

				// CompareString with false does a binary, case-sensitive compare, so "contacts"
				// does not match "Contacts"; in this helper a null name compares equal to an empty
				// string.
				if (Operators.CompareString(tableName, _tblContacts, false) == 0)
				{
					if (_oContacts == null)
					{
						_oContacts = new objContacts();
						WasInitialized = false;
					}
					functionReturnValue = _oContacts.IsInitialized();
				}
				else if (Operators.CompareString(tableName, _tblContactNotes, false) == 0)
				{
					if (_oContactNotes == null)
					{
						_oContactNotes = new objCtNotes();
						WasInitialized = false;
					}
					functionReturnValue = _oContactNotes.IsInitialized();
				}
				else if (Operators.CompareString(tableName, _tblTaxCategories, false) == 0)
				{
					if (_oTaxCategories == null)
					{
						_oTaxCategories = new objDesign();
						// The generic handler needs its table name set before IsInitialized runs
						// on the next check.
						_oTaxCategories._tableName = _tblTaxCategories;
						WasInitialized = false;
					}
					functionReturnValue = _oTaxCategories.IsInitialized();
				}
				else if (Operators.CompareString(tableName, _tblSalesTaxRates, false) == 0)
				{
					if (_oSalesTaxRates == null)
					{
						_oSalesTaxRates = new objDesign();
						_oSalesTaxRates._tableName = _tblSalesTaxRates;
						WasInitialized = false;
					}
					functionReturnValue = _oSalesTaxRates.IsInitialized();
				}
				else if (Operators.CompareString(tableName, _tblInvoices, false) == 0)
				{
					if (_oInvoices == null)
					{
						_oInvoices = new objInvoice();
						WasInitialized = false;
					}
					functionReturnValue = _oInvoices.IsInitialized();
				}
				else if (Operators.CompareString(tableName, _tblInvoiceItems, false) == 0)
				{
					if (_oInvoiceItems == null)
					{
						_oInvoiceItems = new objInvoiceItms();
						WasInitialized = false;
					}
					functionReturnValue = _oInvoiceItems.IsInitialized();
				}
				else if (Operators.CompareString(tableName, _tblProducts, false) == 0)
				{
					if (_oProducts == null)
					{
						_oProducts = new objProduct();
						WasInitialized = false;
					}
					functionReturnValue = _oProducts.IsInitialized();
				}

				/////****** END OF EDIT THIS CODE SEGMENT ********\\\

				else
				{
					// An unknown table name shows a modal message box and returns false.
					MessageBox.Show("There is no design object defined for the table '" + tableName + "; this class has not been coded.", "No Object Definition", MessageBoxButtons.OK, MessageBoxIcon.Information);
					functionReturnValue = false;
				}
			}
			catch (Exception Exc)
			{
				// On an exception the result is false and the error is logged. A handler already
				// stored in its field stays there and is reused on the next call.
				functionReturnValue = false;
				gLogs.WriteToLog(ref Exc, true);
			}
			return functionReturnValue;
		}

	//============================================================================
	// Return a reference to a class for this process
	//============================================================================
		internal static objTbl ReferenceToTableObject(string tableName)
		{
			// Returns the stored handler as objTbl without creating it, so it is null for a name
			// never initialized, for a closed one, or for an unknown name. Callers that need a
			// live handler should go through IsObjectInitialized first.
			objTbl functionReturnValue = null;
			try
			{
				if (Operators.CompareString(tableName, _tblContacts, false) == 0)
				{
					functionReturnValue = _oContacts;
				}
				else if (Operators.CompareString(tableName, _tblContactNotes, false) == 0)
				{
					functionReturnValue = _oContactNotes;
				}
				else if (Operators.CompareString(tableName, _tblTaxCategories, false) == 0)
				{
					functionReturnValue = _oTaxCategories;
				}
				else if (Operators.CompareString(tableName, _tblSalesTaxRates, false) == 0)
				{
					functionReturnValue = _oSalesTaxRates;
				}
				else if (Operators.CompareString(tableName, _tblInvoices, false) == 0)
				{
					functionReturnValue = _oInvoices;
				}
				else if (Operators.CompareString(tableName, _tblInvoiceItems, false) == 0)
				{
					functionReturnValue = _oInvoiceItems;
				}
				else if (Operators.CompareString(tableName, _tblProducts, false) == 0)
				{
					functionReturnValue = _oProducts;
				}

				/////****** END OF EDIT THIS CODE SEGMENT ********\\\

				else
				{
					// Unknown names quietly yield null here, unlike IsObjectInitialized, which
					// shows a message.
					functionReturnValue = null;
				}
			}
			catch (Exception Exc)
			{
				gLogs.WriteToLog(ref Exc);
				functionReturnValue = null;
			}
			return functionReturnValue;
		}

	//============================================================================
	// Close an existing connection to a reference class
	//============================================================================
		internal static void CloseAppObject(string tableName)
		{
			// Closes the named handler and clears its field, so the next IsObjectInitialized call
			// builds a fresh handler and reports WasInitialized as false. Unknown names, and names
			// already closed, fall through with no effect.
			try
			{
				if (Operators.CompareString(tableName, _tblContacts, false) == 0)
				{
					if (_oContacts != null)
					{
						_oContacts.CloseObject();
						// The field is cleared only after CloseObject returns. If CloseObject
						// throws, the field keeps the handler and the exception is only logged.
						_oContacts = null;
					}
				}
				else if (Operators.CompareString(tableName, _tblContactNotes, false) == 0)
				{
					if (_oContactNotes != null)
					{
						_oContactNotes.CloseObject();
						_oContactNotes = null;
					}
				}
				else if (Operators.CompareString(tableName, _tblTaxCategories, false) == 0)
				{
					if (_oTaxCategories != null)
					{
						_oTaxCategories.CloseObject();
						_oTaxCategories = null;
					}
				}
				else if (Operators.CompareString(tableName, _tblSalesTaxRates, false) == 0)
				{
					if (_oSalesTaxRates != null)
					{
						_oSalesTaxRates.CloseObject();
						_oSalesTaxRates = null;
					}
				}
				else if (Operators.CompareString(tableName, _tblInvoices, false) == 0)
				{
					if (_oInvoices != null)
					{
						_oInvoices.CloseObject();
						_oInvoices = null;
					}
				}
				else if (Operators.CompareString(tableName, _tblInvoiceItems, false) == 0)
				{
					if (_oInvoiceItems != null)
					{
						_oInvoiceItems.CloseObject();
						_oInvoiceItems = null;
					}
				}
				else if (Operators.CompareString(tableName, _tblProducts, false) == 0)
				{
					if (_oProducts != null)
					{
						_oProducts.CloseObject();
						_oProducts = null;
					}
				}

				/////****** END OF EDIT THIS CODE SEGMENT ********\\\
			}
			catch (Exception Exc)
			{
				gLogs.WriteToLog(ref Exc, true);
			}
		}

	/////////////////////////////////////////////////////////////////////////
	// Change the field labels for a table
	/////////////////////////////////////////////////////////////////////////
		internal static void ChangeFieldLabels(ref string fieldLabels, string tableName)
		{
			string newValue = "";
			string setValue = "";
			try
			{
				if (Operators.CompareString(tableName, "", false) == 0)
				{
					newValue = "";
					setValue = "";
				}
				// Replace runs only when newValue is non-empty. This also keeps an empty setValue
				// from reaching String.Replace, which throws on an empty search string.
				if (newValue.Length > 0)
				{
					fieldLabels = fieldLabels.Replace(setValue, newValue);
				}
			}
			catch (Exception Exc)
			{
				gLogs.WriteToLog(ref Exc);
			}
		}

	//============================================================================
	// End of Program operations
	//============================================================================
		internal static void ApplicationClose()
		{
		}

	//============================================================================
	// Update the Contact Notes database with email information
	//============================================================================
		internal static void UpdateEmailedCustomers(ref string[] customerKeyIDs, ref string[] keyCodes, string emailSubject, string sourceTable)
		{
			// The notes handler is fetched without being created, so nothing is recorded unless
			// Contact_Notes has already been initialized elsewhere.
			objCtNotes _oCtNotes = (objCtNotes)ReferenceToTableObject(_tblContactNotes);
			try
			{
				if (_oCtNotes != null)
				{
					// Only the customer keys and the subject go on to the notes handler, which
					// does the actual database update.
					_oCtNotes.UpdateEmailedCustomers(ref customerKeyIDs, emailSubject);
				}
			}
			catch (Exception Exc)
			{
				gLogs.WriteToLog(ref Exc);
			}
		}

	//============================================================================
	// Look up contact information
	//============================================================================
		internal static bool LookupContactInfo(ref string companyKeyID, ref string companyName, ref string companyAddress, ref string phones, 
							ref string webSiteEmailAdd, ref string companyIDNo, string otherCompanyKey = "", string otherCompanyID = "")
		{
			bool functionReturnValue = false;
			try
			{
				//Initialize Object references
				bool bWasLkContactsInit = false;
				// This ensures a contacts handler exists before it is used. The result stays false
				// when the handler reports it is not ready, or when any step throws.
				if (IsObjectInitialized(ref bWasLkContactsInit, _tblContacts))
				{
					// _oContacts is non-null here because IsObjectInitialized assigns it whenever
					// the name matches _tblContacts. The ref arguments pass straight through, so
					// whatever the handler writes into them reaches the caller.
					functionReturnValue = _oContacts.LookupContactInfo(ref companyKeyID, ref companyName, ref companyAddress, 
																ref phones, ref webSiteEmailAdd, ref companyIDNo, otherCompanyKey, otherCompanyID);
				}
			}
			catch (Exception Exc)
			{
				gLogs.WriteToLog(ref Exc, true);
			}
			return functionReturnValue;
		}

	//============================================================================
	// Add contact entry
	//============================================================================
		internal static bool AddContact(string companyName, string firstName, string lastName, string midName, string streetAddress, 
							string cityName, string stateName, string zipCode, string countryName,
			                string phoneNo, string emailAddress, string contactType, string additionalNotes = "")
		{
			bool functionReturnValue = false;
			try
			{
				//Initialize Object references
				bool bWasContactsInit = false;
				// This follows the same guard as the lookup: a new or reused contacts handler must
				// report itself initialized before the insert is attempted.
				if (IsObjectInitialized(ref bWasContactsInit, _tblContacts))
				{
					// Every field is forwarded in the same order the handler expects, and
					// additionalNotes falls back to an empty string when omitted.
					functionReturnValue = _oContacts.AddContact(companyName, firstName, lastName, midName, streetAddress, cityName, stateName,
																zipCode, countryName, phoneNo, emailAddress, contactType, additionalNotes);
				}
			}
			catch (Exception Exc)
			{
				// A thrown error yields false after logging, so callers see a failed add the same
				// way as an uninitialized handler.
				functionReturnValue = false;
				gLogs.WriteToLog(ref Exc, true);
			}
			return functionReturnValue;
		}

	//============================================================================
	// Add to Ledger or update given an invoice
	//============================================================================
		internal static int UpdateLedgerItems(ref DataRow invRow, bool isNewRecord)
		{
			return 0;
		}
	//============================================================================
	// Add to Sales Information given invoice Item
	//============================================================================
		internal static void AddSalesInfoFromInvoiceItem(ref DataRow invRow)
		{
		}

	//============================================================================
	// Update Parent Shipping Name data table based on Parent Table Name
	//============================================================================
		internal static void UpdateParentNames(string parentTableName)
		{
			try
			{
				if (Operators.CompareString(parentTableName, gBase._tblSysSecurity, false) == 0)
				{
				}
			}
			catch (Exception Exc)
			{
				gLogs.WriteToLog(ref Exc, true);
			}
		}

	}
}
