using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// The base form of the program's dialogs: the state flags they share, Enter to close, and
    /// the same left-to-right gradient background that fEdit paints.
    /// </summary>
    internal class baseDlg : Form
    {
        internal string _myName = "";
        internal bool _isClosing;
        internal bool _isLoaded;
        internal bool _hasChanges;
        internal bool _allowEnterToCloseForm = true;
        internal bool _OKToClose;
        internal bool _allowEdit = true;
        internal bool _retValue;
        internal Color _backcolorDark = Color.Silver;
        internal Color _backcolorLight = Color.White;

        public baseDlg()
        {
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterParent;
            KeyDown += baseDlg_KeyDown;
            Paint += baseDlg_Paint;
            Resize += (s, e) => { if (!_isClosing) Invalidate(); };
        }

        /// <summary>Enter closes the dialog with OK unless the dialog turned that off.</summary>
        private void baseDlg_KeyDown(object sender, KeyEventArgs e)
        {
            Control active = ActiveControl;
            // Walks down nested containers to the focused control, so a multiline box inside a
            // panel or user control keeps its Enter.
            while (active is ContainerControl cc && cc.ActiveControl != null)
                active = cc.ActiveControl;
            if (e.KeyCode == Keys.Enter && _allowEnterToCloseForm && !(active is TextBoxBase tb && tb.Multiline))
            {
                e.Handled = true;
                _OKToClose = true;
                DialogResult = DialogResult.OK;
                // A modal dialog closes by setting DialogResult alone; a modeless one has to be
                // closed here.
                if (!Modal)
                    Close();
            }
        }

        private void baseDlg_Paint(object sender, PaintEventArgs e)
        {
            if (_isClosing || ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;
            try
            {
                // The gradient spans the form's outer width, so its lightest end falls just past
                // the client edge.
                using (var b = new LinearGradientBrush(new Point(0, 0), new Point(Width, 0), _backcolorDark, _backcolorLight))
                    e.Graphics.FillRectangle(b, ClientRectangle);
            }
            catch (Exception)
            {
            }
        }
    }
}
