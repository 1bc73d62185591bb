/*
 * Extends the rich text box with two features: printing a range of its text onto a page, and
 * filtering keystrokes. Print fills a Win32 format-range block from the page's margin and page
 * bounds, then sends it to the control's own window to draw onto the printer's device context. The
 * key handler works with a flag set by IsEnabled. While enabled, it suppresses a Ctrl+letter press
 * only when Control was the key pressed just before it. While disabled, it suppresses every
 * keystroke.
 */
using System.Drawing.Printing;

namespace BaseCode6
{
    internal class CtrlRTFI : System.Windows.Forms.RichTextBox
    {
        #region Declarations
        /// <summary>
        /// Read by the key handler and set only through IsEnabled. It starts true, so keys pass
        /// until IsEnabled(false) is called.
        /// </summary>
        private bool _isEnabled;

        [System.Runtime.InteropServices.DllImport("USER32", EntryPoint = "SendMessageA", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, int msg, System.IntPtr wp, System.IntPtr lp);
        private struct CHARRANGE
        {
            internal int cpMin;
            internal int cpMax;
        }
        /// <summary>
        /// Field order matches the Win32 FORMATRANGE layout, because StructureToPtr copies the
        /// fields into native memory in declaration order.
        /// </summary>
        private struct FORMATRANGE
        {
            internal System.IntPtr hdc;
            internal System.IntPtr hdcTarget;
            internal RECT rc;
            internal RECT rcPage;
            internal CHARRANGE chrg;
        }
        private struct RECT
        {
            internal int Left;
            internal int Top;
            internal int Right;
            internal int Bottom;
        }

        /// <summary>
        /// Print bounds are in hundredths of an inch, while EM_FORMATRANGE expects twips (1440 per
        /// inch), so each value is multiplied by 1440/100. For example, a top margin of 100 (one
        /// inch) becomes 1440 twips.
        /// </summary>
        private const double AnInch = 14.4;
        private const int WM_USER = 0x0400;
        private const int EM_FORMATRANGE = WM_USER + 57;

        #endregion

        #region Public Methods
        public CtrlRTFI()
        {
            EnabledChanged += ctrlRTFI_EnabledChanged;
            KeyDown += DataRichText_KeyDown;

            _isEnabled = true;
        }

        /// <summary>
        /// Returns the index of the first character that did not fit on this page. A caller can
        /// feed that index back as charFrom for the next page, until it reaches charTo.
        /// </summary>
        internal int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            // Calculate the area to render and print

            RECT rectToPrint = default(RECT);
            rectToPrint.Top = System.Convert.ToInt32(e.MarginBounds.Top * AnInch);
            rectToPrint.Bottom = System.Convert.ToInt32(e.MarginBounds.Bottom * AnInch);
            rectToPrint.Left = System.Convert.ToInt32(e.MarginBounds.Left * AnInch);
            rectToPrint.Right = System.Convert.ToInt32(e.MarginBounds.Right * AnInch);

            // Calculate the size of the page

            RECT rectPage = default(RECT);
            rectPage.Top = System.Convert.ToInt32(e.PageBounds.Top * AnInch);
            rectPage.Bottom = System.Convert.ToInt32(e.PageBounds.Bottom * AnInch);
            rectPage.Left = System.Convert.ToInt32(e.PageBounds.Left * AnInch);
            rectPage.Right = System.Convert.ToInt32(e.PageBounds.Right * AnInch);

            // The device context stays taken from the Graphics object until ReleaseHdc below, so
            // the Graphics must not be drawn with in between. The same context serves as both the
            // render target and the measuring target.
            System.IntPtr hdc = e.Graphics.GetHdc();
            FORMATRANGE fmtRange = default(FORMATRANGE);
            fmtRange.chrg = new CHARRANGE
            {
                cpMin = charFrom,
                cpMax = charTo,
            };
            fmtRange.hdc = hdc;
            fmtRange.hdcTarget = hdc;
            fmtRange.rc = rectToPrint;
            fmtRange.rcPage = rectPage;

            System.IntPtr res = System.IntPtr.Zero;

            System.IntPtr wparam = System.IntPtr.Zero;
            // A nonzero wParam makes the control actually draw the range; zero would only measure
            // it.
            wparam = new System.IntPtr(1);

            System.IntPtr lparam = System.IntPtr.Zero;
            // The structure is copied to unmanaged memory because the message needs a pointer. It
            // is freed only after SendMessage returns, since the control reads it during the call.
            lparam = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(fmtRange));
            System.Runtime.InteropServices.Marshal.StructureToPtr(fmtRange, lparam, false);

            res = SendMessage(Handle, EM_FORMATRANGE, wparam, lparam);

            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(lparam);
            e.Graphics.ReleaseHdc(hdc);

            return res.ToInt32();
        }

        internal void IsEnabled(bool enableCtrl)
        {
            _isEnabled = enableCtrl;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Only turning the control on restores the vertical scroll bar; disabling it leaves the
        /// scroll bars as they were.
        /// </summary>
        private void ctrlRTFI_EnabledChanged(object sender, System.EventArgs e)
        {
            if (Enabled)
                ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
        }

        private void DataRichText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (_isEnabled)
            {
                // _ctrlKeyState becomes 10 when Control is pressed and stays 10 until the next key
                // down. For example, Ctrl then B is suppressed, but Ctrl, Shift, B is not, because
                // Shift falls into the default case and resets the state to 0.
                switch (e.KeyCode)
                {
                    case System.Windows.Forms.Keys.ControlKey:
                        _ctrlKeyState = 10;
                        break;
                    case System.Windows.Forms.Keys.B:
                        {
                            // CTRL + B - bold
                            if (_ctrlKeyState == 10)
                                e.SuppressKeyPress = true;

                            _ctrlKeyState = 0;
                            break;
                        }

                    // Like the commented cases, F, H, N and P are swallowed only right after
                    // Control, which stops the box from acting on those shortcuts.
                    case System.Windows.Forms.Keys.F:
                        {
                            if (_ctrlKeyState == 10)
                                e.SuppressKeyPress = true;

                            _ctrlKeyState = 0;
                            break;
                        }

                    case System.Windows.Forms.Keys.H:
                        {
                            if (_ctrlKeyState == 10)
                                e.SuppressKeyPress = true;

                            _ctrlKeyState = 0;
                            break;
                        }

                    case System.Windows.Forms.Keys.I:
                        {
                            // CTRL + I - italic
                            if (_ctrlKeyState == 10)
                                e.SuppressKeyPress = true;

                            _ctrlKeyState = 0;
                            break;
                        }

                    case System.Windows.Forms.Keys.N:
                        {
                            if (_ctrlKeyState == 10)
                                e.SuppressKeyPress = true;

                            _ctrlKeyState = 0;
                            break;
                        }

                    case System.Windows.Forms.Keys.P:
                        {
                            if (_ctrlKeyState == 10)
                                e.SuppressKeyPress = true;

                            _ctrlKeyState = 0;
                            break;
                        }

                    case System.Windows.Forms.Keys.U:
                        {
                            // CTRL + U - underlined
                            if (_ctrlKeyState == 10)
                                e.SuppressKeyPress = true;

                            _ctrlKeyState = 0;
                            break;
                        }

                    default:
                        e.SuppressKeyPress = false;
                        _ctrlKeyState = 0;
                        break;
                }
            }
            else
                e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Holds 10 right after a Control key down and 0 after any other key.
        /// </summary>
        private int _ctrlKeyState = 0;

        #endregion

        #region Component Initialization
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CtrlRTFI
            // 
            BackColor = System.Drawing.Color.White;
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            ForeColor = System.Drawing.Color.Black;
            ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            ResumeLayout(false);
        }
        #endregion
    }
}
