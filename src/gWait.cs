/*
 * Shows one shared, always-on-top window with a marquee progress bar, and the window title carries
 * a status message. ShowProgressBar is the entry point: it builds the window once through
 * CreateProgressBarForm, places it by the user's location preference, sets the wait cursor and
 * shows the message. An empty message hides the window instead. Closing, double-clicking or
 * clicking the window only hides it. CloseProgressBar is the only way to really close it, by
 * raising _allowClose around its Close call. JustWait is a separate busy delay.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
	sealed class gWait
	{
		[CompilerGenerated]
		[AccessedThroughProperty("frm")]
		private static Form _frm;
		[CompilerGenerated]
		[AccessedThroughProperty("ProgressBar1")]
		private static ProgressBar _ProgressBar1;
		private static string _myName = "gWait.";
		/// <summary>
		/// True only inside CloseProgressBar; CloseThisForm cancels every other close attempt while
		/// it is false.
		/// </summary>
		private static bool _allowClose = false;
		/// <summary>
		/// Tells whether frm holds a built window; ShowProgressBar and HideForm test this flag
		/// rather than testing frm for null.
		/// </summary>
		private static bool _formIsCreated = false;

		private static Form frm
		{
			[CompilerGenerated]
			get
			{
				return _frm;
			}
			// Assigning the property moves the DoubleClick handler from the old form to the new
			// one, so setting it to null, as CloseProgressBar does, also unhooks the handler.
			[MethodImpl(MethodImplOptions.Synchronized)] [CompilerGenerated] set
			{
				EventHandler value2 = frm_DoubleClick;
				if (_frm != null)
				{
					_frm.DoubleClick -= value2;
				}
				_frm = value;
				if (_frm != null)
				{
					_frm.DoubleClick += value2;
				}
			}
		}

		private static ProgressBar ProgressBar1
		{
			[CompilerGenerated]
			get
			{
				return _ProgressBar1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)] [CompilerGenerated] set
			{
				EventHandler value2 = ProgressBar1_Click;
				if (_ProgressBar1 != null)
				{
					_ProgressBar1.Click -= value2;
				}
				_ProgressBar1 = value;
				if (_ProgressBar1 != null)
				{
					_ProgressBar1.Click += value2;
				}
			}
		}

		internal static void ShowProgressBar(string currentMessage = "")
		{
			try
			{
				// Repeating the current title does nothing, so calls made in a loop with the same
				// text do not re-show and repaint the window.
				if (_formIsCreated && Operators.CompareString(frm.Text, currentMessage, false) == 0)
				{
					return;
				}
				// An empty message is the hide signal that callers send when their work finishes.
				if (Operators.CompareString(currentMessage, "", false) == 0)
				{
					HideForm();
					return;
				}
				// A title containing "not responding" makes the window be closed, which resets
				// _formIsCreated, so CreateProgressBarForm builds a fresh form right after.
				if (_formIsCreated && frm.Text.ToLower().Contains("not responding"))
				{
					CloseProgressBar();
				}
				CreateProgressBarForm();
				if (currentMessage.Length > 0)
				{
					LocateForm();
					Wait();
					frm.Text = currentMessage;
					frm.Show();
					// Refresh paints the new title at once, so it is visible even if the caller
					// keeps this thread busy straight afterwards.
					frm.Refresh();
				}
				else
				{
					HideForm();
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				gLogs.WriteToLog(ref e);
				ProjectData.ClearProjectError();
			}
		}

		internal static void CloseProgressBar()
		{
			try
			{
				if (frm != null)
				{
					// Set before Close so CloseThisForm lets this close go through, then reset so
					// later user closes are again turned into hides.
					_allowClose = true;
					frm.Close();
					frm = null;
					_formIsCreated = false;
					_allowClose = false;
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				ProjectData.ClearProjectError();
			}
		}

		private static void HideForm()
		{
			try
			{
				if (_formIsCreated)
				{
					Wait(false);
					frm.Cursor = Cursors.Default;
					frm.Hide();
					// Resetting the title means a following real message normally differs from it
					// and is not skipped by the same-text check.
					frm.Text = "Please wait...";
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				gLogs.WriteToLog(ref e);
				ProjectData.ClearProjectError();
			}
		}

		private static void LocateForm()
		{
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			string prefProgBarLocation = gPrefs.PrefProgBarLocation;
			int y = 0;
			int x = 0;
			try
			{
				// Any unrecognised or empty preference falls to the default, the bottom-right
				// corner. For "Center Screen" with a 1920x1040 working area and the 350x60 form, x
				// = 960 - 175 = 785 and y = 520 - 30 = 490.
				switch (prefProgBarLocation)
				{
				case "Top Left":
					x = workingArea.Left + 10;
					y = workingArea.Top + 10;
					break;
				case "Top Middle":
					x = checked((int) Math.Round((double) workingArea.Width / 2.0 - (double) frm.Width / 2.0));
					y = workingArea.Top + 10;
					break;
				case "Top Right":
					x = checked(workingArea.Width - (frm.Width + 20));
					y = workingArea.Top + 10;
					break;
				case "Center Screen":
					x = checked((int) Math.Round((double) workingArea.Width / 2.0 - (double) frm.Width / 2.0));
					y = checked((int) Math.Round((double) workingArea.Height / 2.0 - (double) frm.Height / 2.0));
					break;
				case "Bottom Left":
					x = workingArea.Left + 10;
					y = checked(workingArea.Height - (frm.Height + 20));
					break;
				case "Bottom Middle":
					x = checked((int) Math.Round((double) workingArea.Width / 2.0 - (double) frm.Width / 2.0));
					y = checked(workingArea.Height - (frm.Height + 20));
					break;
				default:
					x = checked(workingArea.Width - (frm.Width + 20));
					y = checked(workingArea.Height - (frm.Height + 20));
					break;
				}
				frm.Location = new Point(x, y);
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				gLogs.WriteToLog(ref e);
				ProjectData.ClearProjectError();
			}
		}

		private static bool CreateProgressBarForm()
		{
			bool result = true;
			try
			{
				if (!_formIsCreated)
				{
					frm = new Form();
					// num is the form width; the bar is 15 pixels narrower so it fits inside the
					// border.
					int num = 350;
					frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
					frm.Font = new Font("Arial", 8f, FontStyle.Regular);
					frm.Size = new Size(num, 60);
					frm.WindowState = FormWindowState.Normal;
					frm.StartPosition = FormStartPosition.Manual;
					frm.ShowInTaskbar = false;
					frm.MaximizeBox = false;
					frm.MinimizeBox = false;
					frm.TopMost = true;
					frm.Text = "Please Wait...";
					ProgressBar1 = new ProgressBar();
					ProgressBar obj = ProgressBar1;
					obj.Size = new Size(checked(num - 15), 22);
					obj.Location = new Point(3, 1);
					// Marquee style animates continuously, so Minimum and Maximum show no real
					// progress; the bar only signals that work is going on.
					obj.Style = ProgressBarStyle.Marquee;
					obj.MarqueeAnimationSpeed = 10;
					obj.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
					obj.Minimum = 1;
					obj.Maximum = 100;
					obj.Visible = true;
					frm.Controls.Add(ProgressBar1);
					// With this handler, closing by the title-bar button hides the form instead of
					// closing it.
					frm.FormClosing += CloseThisForm;
					_formIsCreated = true;
				}
				else if (!frm.Visible)
				{
					frm.Show();
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				// On failure false is returned and the error is logged with the class prefix; if
				// building failed before the flag was set, the next call tries again.
				result = false;
				gLogs.WriteErrorLog(_myName + "CreateProgressBarForm:\r\n" + e.Message, e.ToString(), false);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private static void CloseThisForm(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Closes not made through CloseProgressBar are cancelled and turned into a hide,
				// so the single window stays reusable.
				if (!_allowClose)
				{
					e.Cancel = true;
					HideForm();
				}
			}
			catch (Exception e2)
			{
				ProjectData.SetProjectError(e2);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Double-clicking the form or clicking the bar hides the window; both handlers are wired
		/// through the frm and ProgressBar1 setters.
		/// </summary>
		private static void frm_DoubleClick(object sender, EventArgs e)
		{
			HideForm();
		}

		private static void ProgressBar1_Click(object sender, EventArgs e)
		{
			HideForm();
		}

		/// <summary>
		/// true puts the wait cursor over the form, and false restores the default cursor.
		/// </summary>
		private static void Wait(bool showWait = true)
		{
			Cursor cursor = Cursors.Default;
			try
			{
				if (showWait)
				{
					cursor = Cursors.WaitCursor;
				}
				frm.Cursor = cursor;
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				gLogs.WriteToLog(ref e);
				ProjectData.ClearProjectError();
			}
		}

		internal static void JustWait(int numberOfSeconds)
		{
			try
			{
				// Spins on the clock until numberOfSeconds have passed, keeping the calling thread
				// fully busy and handling no window messages meanwhile. With zero it still loops
				// until the clock moves past the start time.
				DateTime dateTime = DateAndTime.DateAdd(DateInterval.Second, numberOfSeconds, DateTime.Now);
				do
				{
				}
				while (DateTime.Compare(DateTime.Now, dateTime) <= 0);
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				ProjectData.ClearProjectError();
			}
		}
	}
}
