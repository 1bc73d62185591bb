using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6;

[DesignerGenerated]
internal class dlgClipper : Form
{
	private System.ComponentModel.IContainer components;

	[AccessedThroughProperty("ToolStrip1")]
	private ToolStrip _ToolStrip1;

	[AccessedThroughProperty("btnOK")]
	private ToolStripButton _btnOK;

	[AccessedThroughProperty("btnCancel")]
	private ToolStripButton _btnCancel;

	[AccessedThroughProperty("picImage")]
	private PictureBox _picImage;

	[AccessedThroughProperty("Panel1")]
	private Panel _Panel1;

	[AccessedThroughProperty("sepZoom")]
	private ToolStripSeparator _sepZoom;

	[AccessedThroughProperty("ToolStripLabel1")]
	private ToolStripLabel _ToolStripLabel1;

	[AccessedThroughProperty("cboZoom")]
	private ToolStripComboBox _cboZoom;

	[AccessedThroughProperty("picOriginal")]
	private PictureBox _picOriginal;

	[AccessedThroughProperty("sepCancel")]
	private ToolStripSeparator _sepCancel;

	private Rectangle _rectSelect;

	private Point _pntStart;

	private Image _myImage;

	private string _myFileName;

	private bool _saveAsFile;

	private bool _isClosing;

	private double _sizeRatio;

	private bool _isShowingDialog;

	internal virtual ToolStrip ToolStrip1
	{
		get
		{
			return _ToolStrip1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_ToolStrip1 = value;
		}
	}

	internal virtual ToolStripButton btnOK
	{
		get
		{
			return _btnOK;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler clickHandler = btnOK_Click;
			ToolStripButton btnOK = _btnOK;
			if (btnOK != null)
			{
				btnOK.Click -= clickHandler;
			}
			_btnOK = value;
			btnOK = _btnOK;
			if (btnOK != null)
			{
				btnOK.Click += clickHandler;
			}
		}
	}

	internal virtual ToolStripButton btnCancel
	{
		get
		{
			return _btnCancel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler clickHandler = btnCancel_Click;
			ToolStripButton btnCancel = _btnCancel;
			if (btnCancel != null)
			{
				btnCancel.Click -= clickHandler;
			}
			_btnCancel = value;
			btnCancel = _btnCancel;
			if (btnCancel != null)
			{
				btnCancel.Click += clickHandler;
			}
		}
	}

	internal virtual PictureBox picImage
	{
		get
		{
			return _picImage;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			MouseEventHandler mouseDownHandler = picImage_MouseDown;
			MouseEventHandler mouseMoveHandler = picImage_MouseMove;
			MouseEventHandler mouseUpHandler = picImage_MouseUp;
			PaintEventHandler paintHandler = picImage_Paint;
			PictureBox pictureBox = _picImage;
			if (pictureBox != null)
			{
				pictureBox.MouseDown -= mouseDownHandler;
				pictureBox.MouseMove -= mouseMoveHandler;
				pictureBox.MouseUp -= mouseUpHandler;
				pictureBox.Paint -= paintHandler;
			}
			_picImage = value;
			pictureBox = _picImage;
			if (pictureBox != null)
			{
				pictureBox.MouseDown += mouseDownHandler;
				pictureBox.MouseMove += mouseMoveHandler;
				pictureBox.MouseUp += mouseUpHandler;
				pictureBox.Paint += paintHandler;
			}
		}
	}

	internal virtual Panel Panel1
	{
		get
		{
			return _Panel1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_Panel1 = value;
		}
	}

	internal virtual ToolStripSeparator sepZoom
	{
		get
		{
			return _sepZoom;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepZoom = value;
		}
	}

	internal virtual ToolStripLabel ToolStripLabel1
	{
		get
		{
			return _ToolStripLabel1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_ToolStripLabel1 = value;
		}
	}

	internal virtual ToolStripComboBox cboZoom
	{
		get
		{
			return _cboZoom;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			EventHandler dropDownClosedHandler = cboZoom_DropDownClosed;
			ToolStripComboBox cboZoom = _cboZoom;
			if (cboZoom != null)
			{
				cboZoom.DropDownClosed -= dropDownClosedHandler;
			}
			_cboZoom = value;
			cboZoom = _cboZoom;
			if (cboZoom != null)
			{
				cboZoom.DropDownClosed += dropDownClosedHandler;
			}
		}
	}

	internal virtual PictureBox picOriginal
	{
		get
		{
			return _picOriginal;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_picOriginal = value;
		}
	}

	internal virtual ToolStripSeparator sepCancel
	{
		get
		{
			return _sepCancel;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_sepCancel = value;
		}
	}

	public dlgClipper()
	{
		FormClosing += dlgClipper_FormClosing;
		KeyUp += me_KeyUp;
		_rectSelect = default(Rectangle);
		_myImage = null;
		_myFileName = "";
		_saveAsFile = false;
		_isClosing = false;
		_sizeRatio = 0.0;
		_isShowingDialog = false;
		InitializeComponent();
	}

	[DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	[DebuggerStepThrough]
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(dlgClipper));
		ToolStrip1 = new ToolStrip();
		btnOK = new ToolStripButton();
		btnCancel = new ToolStripButton();
		sepZoom = new ToolStripSeparator();
		ToolStripLabel1 = new ToolStripLabel();
		cboZoom = new ToolStripComboBox();
		picImage = new PictureBox();
		Panel1 = new Panel();
		picOriginal = new PictureBox();
		sepCancel = new ToolStripSeparator();
		ToolStrip1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)picImage).BeginInit();
		Panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)picOriginal).BeginInit();
		SuspendLayout();
		ToolStrip1.Items.AddRange(new ToolStripItem[6] { btnOK, sepCancel, btnCancel, sepZoom, ToolStripLabel1, cboZoom });
		ToolStrip1.Location = new Point(0, 0);
		ToolStrip1.Name = "ToolStrip1";
		ToolStrip1.Size = new Size(784, 25);
		ToolStrip1.TabIndex = 7;
		ToolStrip1.Text = "ToolStrip1";
		btnOK.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		btnOK.Image = (Image)componentResourceManager.GetObject("btnOK.Image");
		btnOK.ImageTransparentColor = Color.Magenta;
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(77, 22);
		btnOK.Text = "Continue";
		btnCancel.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		btnCancel.ImageTransparentColor = Color.Magenta;
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(50, 22);
		btnCancel.Text = "Cancel";
		sepZoom.Name = "sepZoom";
		sepZoom.Size = new Size(6, 25);
		ToolStripLabel1.Font = new Font("Arial", 9f);
		ToolStripLabel1.Name = "ToolStripLabel1";
		ToolStripLabel1.Size = new Size(39, 22);
		ToolStripLabel1.Text = "Zoom";
		cboZoom.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		cboZoom.AutoCompleteSource = AutoCompleteSource.ListItems;
		cboZoom.BackColor = Color.White;
		cboZoom.DropDownStyle = ComboBoxStyle.DropDownList;
		cboZoom.Font = new Font("Arial", 9f);
		cboZoom.ForeColor = Color.Black;
		cboZoom.Name = "cboZoom";
		cboZoom.Size = new Size(121, 25);
		picImage.BackColor = Color.Transparent;
		picImage.BackgroundImageLayout = ImageLayout.None;
		picImage.Cursor = Cursors.Cross;
		picImage.Location = new Point(3, 3);
		picImage.Name = "picImage";
		picImage.Size = new Size(754, 408);
		picImage.TabIndex = 8;
		picImage.TabStop = false;
		Panel1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
		Panel1.AutoScroll = true;
		Panel1.Controls.Add(picOriginal);
		Panel1.Controls.Add(picImage);
		Panel1.Location = new Point(12, 28);
		Panel1.Name = "Panel1";
		Panel1.Size = new Size(760, 422);
		Panel1.TabIndex = 9;
		picOriginal.BackColor = Color.Transparent;
		picOriginal.BackgroundImageLayout = ImageLayout.None;
		picOriginal.Cursor = Cursors.Cross;
		picOriginal.Location = new Point(-12, 3);
		picOriginal.Name = "picOriginal";
		picOriginal.Size = new Size(78, 56);
		picOriginal.TabIndex = 10;
		picOriginal.TabStop = false;
		picOriginal.Visible = false;
		sepCancel.Name = "sepCancel";
		sepCancel.Size = new Size(6, 25);
		AutoScaleDimensions = new SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		BackColor = Color.White;
		ClientSize = new Size(784, 462);
		Controls.Add(Panel1);
		Controls.Add(ToolStrip1);
		Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
		Name = "dlgClipper";
		StartPosition = FormStartPosition.Manual;
		Text = "Image Clipper";
		ToolStrip1.ResumeLayout(false);
		ToolStrip1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)picImage).EndInit();
		Panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)picOriginal).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	internal bool ShowClipper(ref string imageFileName)
	{
		bool result = false;
		try
		{
			checked
			{
				Rectangle bounds = Screen.PrimaryScreen.Bounds;
				Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.CopyFromScreen(0, 0, 0, 0, bitmap.Size);
				}
				cboZoom.Visible = false;
				sepZoom.Visible = false;
				picImage.BackgroundImage = bitmap;
				StartPosition = FormStartPosition.Manual;
				FormBorderStyle = FormBorderStyle.None;
				WindowState = FormWindowState.Maximized;
				base.Cursor = Cursors.Default;
				picImage.Location = new Point(0, 0);
				picImage.Size = new Size(base.Width, base.Height);
				picImage.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
				picImage.Cursor = Cursors.Cross;
				ShowIcon = false;
				ShowInTaskbar = false;
				MaximizeBox = false;
				MinimizeBox = false;
				AutoScroll = false;
				DoubleBuffered = true;
				ToolStrip1.Visible = false;
				_saveAsFile = imageFileName.Length > 0;
				_isShowingDialog = false;
				if (ShowDialog() == DialogResult.OK)
				{
					imageFileName = _myFileName;
					result = File.Exists(_myFileName);
				}
				bitmap.Dispose();
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			result = false;
			gLogs.WriteErrorLog("ShowClipper:\r\n" + ex.Message, ex.ToString());
			ProjectData.ClearProjectError();
		}
		return result;
	}

	internal bool ShowImageOnClipper(string imageFileName)
	{
		bool result = false;
		int zoomPercent = 0;
		checked
		{
			try
			{
				ToolStrip1.Visible = true;
				_isShowingDialog = true;
				sepZoom.Visible = true;
				ToolStripComboBox toolStripComboBox = cboZoom;
				toolStripComboBox.Visible = true;
				toolStripComboBox.Items.Clear();
				toolStripComboBox.Sorted = false;
				zoomPercent = 100;
				do
				{
					toolStripComboBox.Items.Add(zoomPercent + "%");
					zoomPercent += -10;
				}
				while (zoomPercent >= 10);
				toolStripComboBox.Text = "100%";
				toolStripComboBox = null;
				PictureBox pictureBox = picImage;
				pictureBox.BackgroundImageLayout = ImageLayout.None;
				pictureBox.BackgroundImage = Image.FromFile(imageFileName);
				pictureBox.Width = pictureBox.BackgroundImage.Width;
				pictureBox.Height = pictureBox.BackgroundImage.Height;
				pictureBox.Cursor = Cursors.Cross;
				picOriginal.BackgroundImage = pictureBox.BackgroundImage;
				pictureBox = null;
				FormBorderStyle = FormBorderStyle.Sizable;
				WindowState = FormWindowState.Normal;
				StartPosition = FormStartPosition.CenterScreen;
				base.Cursor = Cursors.Default;
				ShowIcon = true;
				ShowInTaskbar = true;
				MaximizeBox = true;
				MinimizeBox = true;
				DoubleBuffered = true;
				_saveAsFile = false;
				Form thisForm = this;
				gForms.LocateMe(ref thisForm, false, "", false, false);
				if (ShowDialog() == DialogResult.OK)
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				gLogs.WriteErrorLog("ShowClipper:\r\n" + ex.Message, ex.ToString());
				ProjectData.ClearProjectError();
			}
			return result;
		}
	}

	private void dlgClipper_FormClosing(object sender, FormClosingEventArgs e)
	{
		int num = 0;
		try
		{
			ProjectData.ClearProjectError();
			num = -2;
			if (_myImage != null)
			{
				_myImage.Dispose();
			}
			if (picOriginal.BackgroundImage != null)
			{
				picOriginal.BackgroundImage.Dispose();
			}
			if (picImage.BackgroundImage != null)
			{
				picImage.BackgroundImage.Dispose();
			}
			if (_isShowingDialog)
			{
				Form thisForm = this;
				gForms.LocateMeSave(ref thisForm, "");
			}
		}
		catch (Exception ex) when ((ex is Exception && num != 0) ? true : false)
		{
			ProjectData.SetProjectError(ex);
			ProjectData.ClearProjectError();
		}
	}

	private void me_KeyUp(object sender, KeyEventArgs e)
	{
		int num = 0;
		checked
		{
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
				if (e.KeyData == Keys.Escape)
				{
					DialogResult = DialogResult.Cancel;
				}
			}
			catch (Exception ex) when ((ex is Exception && num != 0) ? true : false)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}
	}

	private void picImage_MouseDown(object sender, MouseEventArgs e)
	{
		try
		{
			checked
			{
				if (e.Button == MouseButtons.Left)
				{
					if (_myImage != null)
					{
						_myImage.Dispose();
					}
					_pntStart = e.Location;
					_rectSelect = new Rectangle(e.Location, new Size(0, 0));
					picImage.Invalidate();
				}
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex);
			ProjectData.ClearProjectError();
		}
	}

	private void picImage_MouseMove(object sender, MouseEventArgs e)
	{
		int num = 0;
		checked
		{
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
				if (e.Button == MouseButtons.Left)
				{
					int x = Math.Min(e.X, _pntStart.X);
					int y = Math.Min(e.Y, _pntStart.Y);
					int right = Math.Max(e.X, _pntStart.X);
					int bottom = Math.Max(e.Y, _pntStart.Y);
					_rectSelect = new Rectangle(x, y, right - x, bottom - y);
					picImage.Invalidate();
				}
			}
			catch (Exception ex) when ((ex is Exception && num != 0) ? true : false)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}
	}

	private void picImage_MouseUp(object sender, MouseEventArgs e)
	{
		try
		{
			if (e.Button != MouseButtons.Left || !((_rectSelect.Width > 0) & (_rectSelect.Height > 0)))
			{
				return;
			}
			_myImage = new Bitmap(_rectSelect.Width, _rectSelect.Height);
			using (Graphics graphics = Graphics.FromImage(_myImage))
			{
				graphics.DrawImage(picImage.BackgroundImage, new Rectangle(0, 0, _myImage.Width, _myImage.Height), _rectSelect, GraphicsUnit.Pixel);
			}
			if (_myImage != null)
			{
				if (_saveAsFile)
				{
					_myFileName = gFiles.CreateTempDirTempFile(".bmp");
					_myImage.Save(_myFileName);
					DialogResult = DialogResult.OK;
				}
				else
				{
					Clipboard.SetImage(_myImage);
				}
				_rectSelect = default(Rectangle);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteToLog(ref ex);
			ProjectData.ClearProjectError();
		}
	}

	private void picImage_Paint(object sender, PaintEventArgs e)
	{
		try
		{
			checked
			{
				Brush brush = new SolidBrush(Color.FromArgb(120, Color.White));
				int x = _rectSelect.X;
				int right = _rectSelect.X + _rectSelect.Width;
				int y = _rectSelect.Y;
				int bottom = _rectSelect.Y + _rectSelect.Height;
				e.Graphics.FillRectangle(brush, new Rectangle(0, 0, x, picImage.Height));
				e.Graphics.FillRectangle(brush, new Rectangle(right, 0, picImage.Width - right, picImage.Height));
				e.Graphics.FillRectangle(brush, new Rectangle(x, 0, right - x, y));
				e.Graphics.FillRectangle(brush, new Rectangle(x, bottom, right - x, picImage.Height - bottom));
				Pen pen = new Pen(Color.LimeGreen, 2f);
				pen.DashStyle = DashStyle.Dot;
				e.Graphics.DrawRectangle(pen, _rectSelect);
			}
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			gLogs.WriteErrorLog("Error on Paint Event:\r\n" + ex.Message, ex.ToString());
			ProjectData.ClearProjectError();
		}
	}

	private void cboZoom_DropDownClosed(object sender, EventArgs e)
	{
		int num = 0;
		checked
		{
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
				string zoomText = cboZoom.Text;
				if (zoomText.Length > 0)
				{
					double zoom = Conversions.ToDouble(zoomText.Replace("%", ""));
					if (zoom == 100.0)
					{
						picImage.BackgroundImage = picOriginal.BackgroundImage;
					}
					else
					{
						zoom /= 100.0;
						picImage.BackgroundImage = null;
						picImage.BackgroundImage = PictureBoxZoom(picOriginal.BackgroundImage, zoom);
					}
				}
			}
			catch (Exception ex) when ((ex is Exception && num != 0) ? true : false)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}
	}

	private Image PictureBoxZoom(Image img, double percentge)
	{
		int num = 0;
		Image result = null;
		checked
		{
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
				Bitmap bitmap = new Bitmap(img, (int)Math.Round((double)img.Width * percentge), (int)Math.Round((double)img.Height * percentge));
				Graphics.FromImage(bitmap).InterpolationMode = InterpolationMode.HighQualityBicubic;
				result = bitmap;
			}
			catch (Exception ex) when ((ex is Exception && num != 0) ? true : false)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}
		return result;
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		int num = 0;
		checked
		{
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
				if (ValidateInput())
				{
					_isClosing = true;
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex) when ((ex is Exception && num != 0) ? true : false)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		int num = 0;
		checked
		{
			try
			{
				ProjectData.ClearProjectError();
				num = -2;
				_isClosing = true;
				DialogResult = DialogResult.Cancel;
			}
			catch (Exception ex) when ((ex is Exception && num != 0) ? true : false)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}
	}

	private bool ValidateInput()
	{
		bool result = false;
		try
		{
			result = true;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			result = false;
			gLogs.WriteErrorLog("ValidateInput Failed:\r\n" + ex.Message, ex.ToString());
			ProjectData.ClearProjectError();
		}
		return result;
	}
}
