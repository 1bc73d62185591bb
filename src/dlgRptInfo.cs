/*
 * Edits the company details printed on designed reports through one modal form built in code.
 * UpdateReportInfo fills the controls from the stored settings and shows the form. OK runs
 * SaveInfo, which writes back only what differs and closes the form only when every write
 * succeeded. Logos picked with ChooseLogo are held as pending file paths until SaveInfo stores
 * them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// Company Information: the ten info texts and the comments (System_Settings CompanyInfo01..10
    /// and CompanyInfo99), the four logos (CompanyLogo01..04) and the "use today's date" setting that
    /// the designed reports print (ctrlRptPreview.LoadCompanyInfoData reads them back).
    /// </summary>
    internal class dlgRptInfo : baseDlg
    {
        private const int INFO_COUNT = 10;
        private const int LOGO_COUNT = 4;
        /// <summary>
        /// The arrays have one extra slot so that controls sit at their setting numbers 1..10 and
        /// 1..4; slot 0 stays empty.
        /// </summary>
        private readonly TextBox[] _txtInfo = new TextBox[INFO_COUNT + 1];
        private readonly TextBox _txtComments = new TextBox();
        private readonly PictureBox[] _picLogo = new PictureBox[LOGO_COUNT + 1];
        /// <summary>
        /// Pending logo file for each slot; empty means that logo is unchanged and is not saved.
        /// </summary>
        private readonly string[] _newLogoFile = new string[LOGO_COUNT + 1];
        private readonly CheckBox _chkUseDate = new CheckBox();

        public dlgRptInfo()
        {
            _myName = "dlgRptInfo.";
            _allowEnterToCloseForm = false;
            Text = "Company Information";
            Font = new Font("Arial", 9f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(760, 470);

            int y = 10;
            for (int i = 1; i <= INFO_COUNT; i++)
            {
                Controls.Add(new Label { Text = "Info Text " + i + ":", Location = new Point(10, y + 3), Size = new Size(80, 18), BackColor = Color.Transparent });
                _txtInfo[i] = new TextBox { Location = new Point(95, y), Size = new Size(380, 22) };
                Controls.Add(_txtInfo[i]);
                // Rows are 28 pixels apart, so the ten rows end at y = 290, where the comments box
                // starts, with the check box 70 lower at 360.
                y += 28;
            }
            Controls.Add(new Label { Text = "Comments:", Location = new Point(10, y + 3), Size = new Size(80, 18), BackColor = Color.Transparent });
            _txtComments.Location = new Point(95, y);
            _txtComments.Size = new Size(380, 60);
            _txtComments.Multiline = true;
            _txtComments.ScrollBars = ScrollBars.Vertical;
            Controls.Add(_txtComments);
            _chkUseDate.Text = "Print today's date on reports";
            _chkUseDate.Location = new Point(95, y + 70);
            _chkUseDate.Size = new Size(300, 22);
            _chkUseDate.BackColor = Color.Transparent;
            Controls.Add(_chkUseDate);

            for (int i = 1; i <= LOGO_COUNT; i++)
            {
                // A for loop has one shared i, so without this copy every Choose button would call
                // ChooseLogo(5) once the loop ends.
                int idx = i;
                // Two logos per row: logo 1 at (495, 10), 2 at (625, 10), 3 at (495, 180) and 4 at
                // (625, 180).
                int left = 495 + ((i - 1) % 2) * 130;
                int top = 10 + ((i - 1) / 2) * 170;
                Controls.Add(new Label { Text = "Logo " + i, Location = new Point(left, top), Size = new Size(120, 18), BackColor = Color.Transparent });
                _picLogo[i] = new PictureBox { Location = new Point(left, top + 20), Size = new Size(120, 110), BorderStyle = BorderStyle.FixedSingle, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
                Controls.Add(_picLogo[i]);
                var btn = new Button { Text = "Choose...", Location = new Point(left, top + 135), Size = new Size(120, 26) };
                btn.Click += (s, e) => ChooseLogo(idx);
                Controls.Add(btn);
                _newLogoFile[i] = "";
            }

            var btnOK = new Button { Text = "OK", Location = new Point(560, 430), Size = new Size(90, 28) };
            // When a save fails, the form stays open with the typed values, so the user can try
            // again or cancel.
            btnOK.Click += (s, e) => { if (SaveInfo()) { DialogResult = DialogResult.OK; Close(); } };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(660, 430), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }

        /// <summary>Shows the company information for editing and saves what the user changed.</summary>
        internal bool UpdateReportInfo(bool showMessages)
        {
            bool saved = false;
            try
            {
                for (int i = 1; i <= INFO_COUNT; i++)
                    _txtInfo[i].Text = gBase.CompanyInfoByIndex(i);
                _txtComments.Text = gBase.CompanyInfoByIndex(99);
                // The use-date setting is stored as "1" or "0"; any other stored value shows
                // unchecked.
                _chkUseDate.Checked = gBase.CompanyUseDate().Equals("1");
                for (int i = 1; i <= LOGO_COUNT; i++)
                    _picLogo[i].Image = LoadImage(gBase.CompanyLogoByIndex(i));
                // True only when OK closed the form, which means SaveInfo reported every write as
                // successful.
                saved = ShowDialog() == DialogResult.OK;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, showMessages, "");
            }
            return saved;
        }

        private static Image LoadImage(string filePath)
        {
            // A missing path, or a file that cannot be read as an image, gives null and leaves the
            // picture box empty.
            if (filePath.Length == 0 || !File.Exists(filePath))
                return null;
            // Image.FromStream needs its stream for the whole life of the image; copying it into a
            // new Bitmap lets the stream be disposed when the using block ends.
            try
            {
                // Read through a copy so the file is not kept locked.
                using (var ms = new MemoryStream(File.ReadAllBytes(filePath)))
                    return new Bitmap(Image.FromStream(ms));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void ChooseLogo(int idx)
        {
            string file = gDialogs.ShowOpenDialog("Choose Logo " + idx, "*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff");
            if (file.Length > 0 && File.Exists(file))
            {
                Image img = LoadImage(file);
                // A file that does not load keeps the old picture and the old pending file for
                // this slot.
                if (img != null)
                {
                    _picLogo[idx].Image = img;
                    _newLogoFile[idx] = file;
                }
                else
                {
                    MessageBox.Show("The file '" + file + "' is not an image.", "Not An Image", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private bool SaveInfo()
        {
            bool success = true;
            // The &= keeps going after a failed write, so every other change is still attempted,
            // and the result is false if any one write failed.
            for (int i = 1; i <= INFO_COUNT; i++)
            {
                // Each value is compared with the stored one and saved only when it changed.
                if (_txtInfo[i].Text != gBase.CompanyInfoByIndex(i))
                    success &= gBase.CompanyInfoByIndexSave(i, _txtInfo[i].Text);
            }
            if (_txtComments.Text != gBase.CompanyInfoByIndex(99))
                success &= gBase.CompanyInfoByIndexSave(99, _txtComments.Text);
            string useDate = _chkUseDate.Checked ? "1" : "0";
            if (useDate != gBase.CompanyUseDate())
                success &= gBase.CompanyUseDateSave(useDate);
            for (int i = 1; i <= LOGO_COUNT; i++)
            {
                // A logo is saved from the chosen file whenever one was picked, even when it is
                // the same file as before.
                if (_newLogoFile[i].Length > 0)
                    success &= gBase.CompanyLogoByIndexSave(i, _newLogoFile[i]);
            }
            return success;
        }
    }
}
