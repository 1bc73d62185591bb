/*
 * Runs a modal dialog that mass-emails the message currently selected in Outlook to the addresses
 * the user checks in a list. ShowEmailer copies four parallel lists into fields: address, name,
 * contact key and license key, matched by index. It then calls ReadSettings, which reads the
 * Outlook subject and fills the checked list box, and shows the form with ShowDialog. Send
 * validates the selection and subject, maps each checked address back to its contact key and
 * license key, hands them to the Outlook helper and records the emailed customers. Closing saves
 * the review-in-Outlook choice and window position and clears the address, name and contact-key
 * lists.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	[DesignerGenerated]
	internal partial class dlgEmailer : baseDlg
	{
		/// <summary>
		/// Backing fields for the designer properties; the properties for btnRefresh, btnSend,
		/// btnOK, btnAll, btnNone and lstEmails move their event handler from the old control to
		/// the new one whenever they are assigned.
		/// </summary>
		[AccessedThroughProperty("TableLayoutPanel1")]
		private TableLayoutPanel _TableLayoutPanel1;

		[AccessedThroughProperty("lblSubject")]
		private Label _lblSubject;

		[AccessedThroughProperty("chkOutlook")]
		private CheckBox _chkOutlook;

		[AccessedThroughProperty("txtSubject")]
		private TextBox _txtSubject;

		[AccessedThroughProperty("btnRefresh")]
		private Button _btnRefresh;

		[AccessedThroughProperty("btnSend")]
		private Button _btnSend;

		[AccessedThroughProperty("ToolStrip1")]
		private ToolStrip _ToolStrip1;

		[AccessedThroughProperty("btnOK")]
		private ToolStripButton _btnOK;

		[AccessedThroughProperty("sepAll")]
		private ToolStripSeparator _sepAll;

		[AccessedThroughProperty("btnAll")]
		private ToolStripButton _btnAll;

		[AccessedThroughProperty("sepNone")]
		private ToolStripSeparator _sepNone;

		[AccessedThroughProperty("btnNone")]
		private ToolStripButton _btnNone;

		[AccessedThroughProperty("lstEmails")]
		private CheckedListBox _lstEmails;

		[AccessedThroughProperty("sepCount")]
		private ToolStripSeparator _sepCount;

		[AccessedThroughProperty("lblCount")]
		private ToolStripLabel _lblCount;

		[AccessedThroughProperty("Label1")]
		private Label _Label1;

		[AccessedThroughProperty("ToolTip1")]
		private ToolTip _ToolTip1;

		[AccessedThroughProperty("Label2")]
		private Label _Label2;

		[AccessedThroughProperty("txtName")]
		private TextBox _txtName;

		/// <summary>
		/// Preferences section under which the DisplayInOutlook flag is read and saved.
		/// </summary>
		private string _sectionKey = "Emailer";

		/// <summary>
		/// Entry i of this list and of _nameList, _contactKeyList and _licenseKeyList describes the
		/// same contact, so the lookups below depend on all four keeping the same order and length.
		/// </summary>
		private ArrayList _emailList = new ArrayList();

		private ArrayList _nameList = new ArrayList();

		private ArrayList _contactKeyList = new ArrayList();

		private ArrayList _licenseKeyList = new ArrayList();

		/// <summary>
		/// Only passed on to gApp.UpdateEmailedCustomers after a successful send.
		/// </summary>
		private string _sourceTable = "";

		/// <summary>
		/// Passed to the Outlook mass-mail call; empty when the caller omits it.
		/// </summary>
		private string _versionNo = "";

		public dlgEmailer()
		{
			// Subscribing here means that closing the form by any route runs SaveSettings.
			FormClosing += fMain_FormClosing;
			InitializeComponent();
		}

		/// <summary>
		/// Fills the fields, prepares the form and shows it modally, returning once the dialog
		/// closes. Items are added to the existing field lists rather than replacing them.
		/// </summary>
		internal void ShowEmailer(ArrayList emailList, ArrayList nameList, ArrayList contactKeyList, ArrayList licenseKeyList, string sourceTable, string versionNo = "")
		{
			try
			{
				_sourceTable = sourceTable;
				_versionNo = versionNo;

				IEnumerator emailEnumerator = default;
				try
				{
					emailEnumerator = emailList.GetEnumerator();
					while (emailEnumerator.MoveNext())
					{
						// Each item is stored as its string form, so non-string values become
						// text.
						var email = Conversions.ToString(emailEnumerator.Current);
						_emailList.Add(email);
					}
				}
				finally
				{
					if (emailEnumerator is IDisposable disposable)
						disposable.Dispose();
				}

				IEnumerator nameEnumerator = default;
				try
				{
					nameEnumerator = nameList.GetEnumerator();
					while (nameEnumerator.MoveNext())
					{
						var name = Conversions.ToString(nameEnumerator.Current);
						_nameList.Add(name);
					}
				}
				finally
				{
					if (nameEnumerator is IDisposable disposable2)
						disposable2.Dispose();
				}

				IEnumerator contactKeyEnumerator = default;
				try
				{
					contactKeyEnumerator = contactKeyList.GetEnumerator();
					while (contactKeyEnumerator.MoveNext())
					{
						var key = Conversions.ToString(contactKeyEnumerator.Current);
						_contactKeyList.Add(key);
					}
				}
				finally
				{
					if (contactKeyEnumerator is IDisposable disposable3)
						disposable3.Dispose();
				}

				IEnumerator licenseKeyEnumerator = default;
				try
				{
					licenseKeyEnumerator = licenseKeyList.GetEnumerator();
					while (licenseKeyEnumerator.MoveNext())
					{
						var licKey = Conversions.ToString(licenseKeyEnumerator.Current);
						_licenseKeyList.Add(licKey);
					}
				}
				finally
				{
					if (licenseKeyEnumerator is IDisposable disposable4)
						disposable4.Dispose();
				}

				// Must follow the copies above, because ReadSettings builds the list box from
				// _emailList.
				ReadSettings();
				btnRefresh.Select();

				Form me = this;
				gForms.LocateMe(ref me, false);
				// lstEmails_MouseUp shows a contact name only once this flag is true.
				_isLoaded = true;

				// Blocks until the dialog closes, at which point FormClosing persists the
				// settings.
				ShowDialog();
			}
			catch (Exception ex)
			{
				// A failure before this point is logged, and the dialog is then not shown.
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		private void fMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveSettings();
		}

		private void ReadSettings()
		{
			var displayInOutlook = "";

			try
			{
				displayInOutlook = gPrefs.UserPrefRead(_sectionKey, "DisplayInOutlook");

				// Only the exact text "1" checks the box; a missing or different stored value
				// leaves it unchecked.
				chkOutlook.Checked = Operators.CompareString(displayInOutlook, "1", false) == 0;

				txtSubject.Text = GetOutlookSubject();

				var lstEmails = this.lstEmails;

				// The box is sorted, and the Contains test shows a duplicate address only once.
				// Because display order can differ from _emailList order, the lookups below match
				// by address text rather than by index.
				lstEmails.Items.Clear();

				lstEmails.Sorted = true;
				lstEmails.CheckOnClick = true;

				IEnumerator emailEnumerator = default;
				try
				{
					emailEnumerator = _emailList.GetEnumerator();
					while (emailEnumerator.MoveNext())
					{
						var email = Conversions.ToString(emailEnumerator.Current);
						if (!lstEmails.Items.Contains(email))
						{
							lstEmails.Items.Add(email);
						}
					}
				}
				finally
				{
					if (emailEnumerator is IDisposable disposable)
						disposable.Dispose();
				}

				ShowItemCount();
				EnableDisableButtons();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Subjects wrapped in angle brackets are treated as status messages rather than real
		/// subjects. When showStatusMsgs is true they are kept and shown in red; otherwise they
		/// become "". Returns null if the Outlook call throws.
		/// </summary>
		private string GetOutlookSubject(bool showStatusMsgs = true)
		{
			string result = null;

			try
			{
				ProjectData.ClearProjectError();

				var subject = gMSOutlook.SelectedMessageSubject(showStatusMsgs);

				txtSubject.ForeColor = System.Drawing.Color.Black;

				if (subject.StartsWith("<") & subject.EndsWith(">"))
				{
					if (showStatusMsgs)
						txtSubject.ForeColor = System.Drawing.Color.Red;
					else
						subject = "";
				}

				result = subject;
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}

			return result;
		}

		private void SaveSettings()
		{
			// Stored as "0" unless the box is checked.
			var displayInOutlook = "0";

			try
			{
				if (chkOutlook.Checked)
				{
					displayInOutlook = "1";
				}

				gPrefs.UserPrefSave(_sectionKey, "DisplayInOutlook", displayInOutlook, false);

				Form me = this;
				gForms.LocateMeSave(ref me);

				// Runs after the preference and position are stored.
				_emailList.Clear();
				_nameList.Clear();
				_contactKeyList.Clear();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			string[] toRecipients = null;
			string[] toLicenseKeys = null;
			string[] toContacts = null;
			string attachment = "";

			try
			{
				if (!ValidateInput())
					return;

				var lstEmails = this.lstEmails;

				// Count - 1 + 1 equals Count; for example, 3 checked items give arrays of length
				// 3, indexed 0 to 2.
				toRecipients = new string[lstEmails.CheckedItems.Count - 1 + 1];
				toLicenseKeys = new string[lstEmails.CheckedItems.Count - 1 + 1];
				toContacts = new string[lstEmails.CheckedItems.Count - 1 + 1];

				var lastIndex = lstEmails.CheckedItems.Count - 1;

				var loopTo = lastIndex;
				for (var i = 0; i <= loopTo; i++)
				{
					toRecipients[i] = lstEmails.CheckedItems[i].ToString();
					// The address maps to a contact key through the first matching _emailList
					// entry, and that key maps to a license key through the first matching
					// _contactKeyList entry; an unmatched address gives "" for both.
					toContacts[i] = ContactInfoByAddress(toRecipients[i], true);
					toLicenseKeys[i] = LicenseKeyByCustomerKey(toContacts[i]);
				}

				// attachment is passed by reference, so whatever the helper leaves in it is what
				// UpdateEmailedCustomers receives.
				var eMailsSent = gMSOutlook.MassEmailSelectedMessage(ref toRecipients, ref toLicenseKeys, ref attachment, _versionNo, chkOutlook.Checked);

				if (eMailsSent < 1)
				{
					MessageBox.Show("No Emails Sent; please check your 'Outgoing' or 'Sent' folders in Outlook to verify this result.", "Error?", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// When review in Outlook is checked, no confirmation box is shown here.
					if (!chkOutlook.Checked)
						MessageBox.Show(eMailsSent == 1 ? "One email has been sent." : eMailsSent + " emails have been or are being sent.", "Message Sent", MessageBoxButtons.OK, MessageBoxIcon.Information);

					// Customers are recorded only when the first recipient has a non-empty license
					// key.
					if (toLicenseKeys.Length != 0 && toLicenseKeys[0].Length > 0)
						gApp.UpdateEmailedCustomers(ref toContacts, ref toLicenseKeys, attachment, _sourceTable);
				}

				lstEmails = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
			finally
			{
				toRecipients = null;
				toContacts = null;
				toLicenseKeys = null;
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();
				txtSubject.Text = GetOutlookSubject();
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Returns true only when all of these hold: the list has items, at least one is checked,
		/// the current Outlook subject is not a status message, any subject change has been
		/// confirmed, and the final prompt is not answered No.
		/// </summary>
		private bool ValidateInput()
		{
			var result = false;

			try
			{
				if (lstEmails.Items.Count > 0)
				{
					if (lstEmails.CheckedItems.Count == 0)
					{
						MessageBox.Show("Please select at least one email address in the list.", "No Selections", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}

					var subject = GetOutlookSubject();
					if (subject.StartsWith("<") & subject.EndsWith(">"))
					{
						// Strips the brackets so the status text reads cleanly in the message box.
						subject = subject.TrimStart('<');
						subject = subject.TrimEnd('>');
						MessageBox.Show("Please correct the issue with Outlook: " + subject, "Not Ready to Send", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}

					// Compares the live Outlook subject with the one shown; answering Yes updates
					// the shown subject to the live one before the final prompt.
					if (Operators.CompareString(subject, txtSubject.Text, false) != 0)
					{
						if (MessageBox.Show("The Message Subject has changed; you now have:\r\n\r\n\"" + subject + "\"\r\n\r\n selected in Outlook.  Is that the correct message?", "Please Verify Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						{
							return false;
						}
						else
						{
							txtSubject.Text = subject;
						}
					}
				}
				else
				{
					MessageBox.Show("Please add at least one email address to the list.", "No Email Addresses", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}

				// An empty subject passes without a prompt. For a subject such as "Renewal" the
				// user is asked, and only No leaves result false.
				if (txtSubject.Text.Length <= 0 || MessageBox.Show("Is the Email Message with this subject:\r\n\r\n\"" + txtSubject.Text + "\"\r\n\r\n the correct message to send?", "Please Verify Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// With 2 of 5 items checked, for example, the label reads "Selected Addresses: 2 of 5".
		/// </summary>
		private void ShowItemCount()
		{
			try
			{
				ProjectData.ClearProjectError();

				var lstEmails = this.lstEmails;
				if (lstEmails.Items.Count > 0)
				{
					lblCount.Text = "Selected Addresses: " + lstEmails.CheckedItems.Count + " of " + lstEmails.Items.Count;
				}
				else
				{
					lblCount.Text = "No Addresses Selected";
				}

				lstEmails = null;
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Shows the name for the selected address in txtName and refreshes the count; when nothing
		/// is selected, txtName is cleared.
		/// </summary>
		private void lstEmails_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();

				var email = "";
				var name = "";

				if (_isLoaded)
				{
					var lstEmails = this.lstEmails;
					if (lstEmails.SelectedIndex > -1)
					{
						email = lstEmails.SelectedItem.ToString();

						name = ContactInfoByAddress(email);
					}

					lstEmails = null;
				}

				txtName.Text = name;

				ShowItemCount();
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Linear scan using a case-sensitive (binary) comparison, taking the first match.
		/// returnKey chooses the contact key instead of the name. An empty address or no match
		/// returns "".
		/// </summary>
		private string ContactInfoByAddress(string emailAddress, bool returnKey = false)
		{
			var result = "";

			try
			{
				if (emailAddress.Length > 0)
				{
					var lastIndex = _emailList.Count - 1;

					var loopTo = lastIndex;
					for (var i = 0; i <= loopTo; i++)
					{
						if (Operators.CompareString(_emailList[i].ToString(), emailAddress, false) == 0)
						{
							result = returnKey ? _contactKeyList[i].ToString() : _nameList[i].ToString();

							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}

			return result;
		}

		/// <summary>
		/// Same scan over contact keys; a duplicate contact key resolves to the first entry's
		/// license key, and an empty or unmatched key returns "".
		/// </summary>
		private string LicenseKeyByCustomerKey(string contactKey)
		{
			var result = "";

			try
			{
				if (contactKey.Length > 0)
				{
					var lastIndex = _contactKeyList.Count - 1;

					var loopTo = lastIndex;
					for (var i = 0; i <= loopTo; i++)
					{
						if (Operators.CompareString(_contactKeyList[i].ToString(), contactKey, false) == 0)
						{
							result = _licenseKeyList[i].ToString();

							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				gLogs.WriteToLog(ref ex);
				ProjectData.ClearProjectError();
			}

			return result;
		}

		private void btnAll_Click(object sender, EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();

				SelectItemsInCheckedListBox(true);
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		private void btnNone_Click(object sender, EventArgs e)
		{
			try
			{
				ProjectData.ClearProjectError();

				SelectItemsInCheckedListBox(false);
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Sets every item to the given check state, then refreshes the count; on an empty list
		/// only the count is refreshed.
		/// </summary>
		private void SelectItemsInCheckedListBox(bool selectAll)
		{
			try
			{
				ProjectData.ClearProjectError();

				var lstEmails = this.lstEmails;

				var lastIndex = lstEmails.Items.Count - 1;

				var loopTo = lastIndex;
				for (var i = 0; i <= loopTo; i++)
				{
					lstEmails.SetItemChecked(i, selectAll);
				}

				lstEmails = null;

				ShowItemCount();
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}
		}

		/// <summary>
		/// Called from ReadSettings after the list is filled; the select buttons and Send are
		/// enabled only when at least one address is present.
		/// </summary>
		private void EnableDisableButtons()
		{
			try
			{
				ProjectData.ClearProjectError();
				var hasItems = lstEmails.Items.Count > 0;
				btnAll.Enabled = hasItems;
				btnNone.Enabled = hasItems;
				btnSend.Enabled = hasItems;
			}
			catch (Exception ex) when (ex != null)
			{
				ProjectData.SetProjectError(ex);
			}
		}
	}
}
