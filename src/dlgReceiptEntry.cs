using System;
using System.Data;
using System.Windows.Forms;

namespace BaseCode6
{
	/// <summary>
	/// Quick entry of receipts for many open invoices at once (Invoices option "Quick Entry
	/// Receipts", through objInvoiceItms.AddReceipts).
	/// </summary>
	public partial class dlgReceiptEntry
	{
		private DataTable _itemsTbl = null;

		public dlgReceiptEntry()
		{
			InitializeComponent();
			cmdAccept.Click += cmdAccept_Click;
		}

		/// <summary>
		/// Shows every invoice of invTbl; on Accept adds one row to itemsTbl for each payment
		/// entered (KeyID|Item_Date|Item_Description|Invoices_KeyID|Amount_Received|
		/// Transaction_Type|Ledgers_ID|Ledgers_KeyID). Returns true when at least one was entered.
		/// </summary>
		internal bool ShowQuickEntryDialog(ref DataTable invTbl, ref DataTable itemsTbl)
		{
			bool result = false;
			try
			{
				string paymentTypes = "";
				objInvoiceItms items = gApp.ReferenceToTableObject(gApp._tblInvoiceItems) as objInvoiceItms;
				if (items != null)
				{
					paymentTypes = items._paymentTypes;
				}
				_itemsTbl = itemsTbl;
				ctrlQuickEntry1.LoadInvoices(invTbl, paymentTypes);
				Form frm = this;
				gForms.LocateMe(ref frm, false);
				if (ShowDialog() == DialogResult.OK)
				{
					result = itemsTbl.Rows.Count > 0;
				}
				frm = this;
				gForms.LocateMeSave(ref frm);
			}
			catch (Exception ex)
			{
				result = false;
				gLogs.WriteToLog(ref ex, true, "");
			}
			return result;
		}

		private void cmdAccept_Click(object sender, EventArgs e)
		{
			try
			{
				_itemsTbl.Rows.Clear();
				int count = ctrlQuickEntry1.ReadEntries(_itemsTbl);
				if (count == 0)
				{
					MessageBox.Show("Please enter the amount received on at least one invoice.", "No Amounts Entered", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else if (count > 0)
				{
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				gLogs.WriteToLog(ref ex, true, "");
			}
		}
	}
}
