using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace BaseCode6
{
	internal partial class dlgPrint : baseDlg
	{
		internal virtual ComboBox cboCalTextFlds
		{
			get
			{
				return _cboCalTextFlds;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboCalTextFlds = value;
			}
		}
		internal virtual Button btnCalGridFont
		{
			get
			{
				return _btnCalGridFont;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnCalGridFont_Click;
				Button btnCalGridFont = _btnCalGridFont;
				if (btnCalGridFont != null)
				{
					btnCalGridFont.Click -= eventHandler;
				}
				_btnCalGridFont = value;
				btnCalGridFont = _btnCalGridFont;
				if (btnCalGridFont != null)
				{
					btnCalGridFont.Click += eventHandler;
				}
			}
		}
		internal virtual TextBox txtCalTitle3
		{
			get
			{
				return _txtCalTitle3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtCalTitle3 = value;
			}
		}
		internal virtual ComboBox cboCalDateFlds
		{
			get
			{
				return _cboCalDateFlds;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboCalDateFlds = value;
			}
		}
		internal virtual TextBox txtCalF1
		{
			get
			{
				return _txtCalF1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtCalF1 = value;
			}
		}
		internal virtual Label Label16
		{
			get
			{
				return _Label16;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label16 = value;
			}
		}
		internal virtual Label Label17
		{
			get
			{
				return _Label17;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label17 = value;
			}
		}
		internal virtual Label Label18
		{
			get
			{
				return _Label18;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label18 = value;
			}
		}
		internal virtual RadioButton rBtnL
		{
			get
			{
				return _rBtnL;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_rBtnL = value;
			}
		}
		internal virtual TextBox txtCalTitle1
		{
			get
			{
				return _txtCalTitle1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtCalTitle1 = value;
			}
		}
		internal virtual RadioButton rBtnP
		{
			get
			{
				return _rBtnP;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_rBtnP = value;
			}
		}
		internal virtual TextBox txtCalTitle2
		{
			get
			{
				return _txtCalTitle2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtCalTitle2 = value;
			}
		}
		internal virtual Button btnCalTitleFont
		{
			get
			{
				return _btnCalTitleFont;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnCalTitleFont_Click;
				Button btnCalTitleFont = _btnCalTitleFont;
				if (btnCalTitleFont != null)
				{
					btnCalTitleFont.Click -= eventHandler;
				}
				_btnCalTitleFont = value;
				btnCalTitleFont = _btnCalTitleFont;
				if (btnCalTitleFont != null)
				{
					btnCalTitleFont.Click += eventHandler;
				}
			}
		}
		internal virtual ComboBox cboCalF1
		{
			get
			{
				return _cboCalF1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = cboCalF1_SelectedIndexChanged;
				ComboBox cboCalF = _cboCalF1;
				if (cboCalF != null)
				{
					cboCalF.SelectedIndexChanged -= eventHandler;
				}
				_cboCalF1 = value;
				cboCalF = _cboCalF1;
				if (cboCalF != null)
				{
					cboCalF.SelectedIndexChanged += eventHandler;
				}
			}
		}
		internal virtual ComboBox cboCalF2
		{
			get
			{
				return _cboCalF2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = cboCalF2_SelectedIndexChanged;
				ComboBox cboCalF = _cboCalF2;
				if (cboCalF != null)
				{
					cboCalF.SelectedIndexChanged -= eventHandler;
				}
				_cboCalF2 = value;
				cboCalF = _cboCalF2;
				if (cboCalF != null)
				{
					cboCalF.SelectedIndexChanged += eventHandler;
				}
			}
		}
		internal virtual TextBox txtCalF3
		{
			get
			{
				return _txtCalF3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtCalF3 = value;
			}
		}
		internal virtual ToolStripSeparator sepRpt
		{
			get
			{
				return _sepRpt;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_sepRpt = value;
			}
		}
		internal virtual Label lblFullReports
		{
			get
			{
				return _lblFullReports;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lblFullReports = value;
			}
		}
		internal virtual ToolStripDropDownButton btnSimpleRpt
		{
			get
			{
				return _btnSimpleRpt;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_btnSimpleRpt = value;
			}
		}
		internal virtual ToolStripMenuItem miTxtRptCurRecord
		{
			get
			{
				return _miTxtRptCurRecord;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_miTxtRptCurRecord = value;
			}
		}
		internal virtual ToolStripMenuItem miTxtRptAll
		{
			get
			{
				return _miTxtRptAll;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_miTxtRptAll = value;
			}
		}
		internal virtual TableLayoutPanel TableLayoutPanel4
		{
			get
			{
				return _TableLayoutPanel4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TableLayoutPanel4 = value;
			}
		}
		internal virtual Label Label3
		{
			get
			{
				return _Label3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label3 = value;
			}
		}
		internal virtual Button btnRptMailbox
		{
			get
			{
				return _btnRptMailbox;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnRptMailbox_Click;
				Button btnRptMailbox = _btnRptMailbox;
				if (btnRptMailbox != null)
				{
					btnRptMailbox.Click -= eventHandler;
				}
				_btnRptMailbox = value;
				btnRptMailbox = _btnRptMailbox;
				if (btnRptMailbox != null)
				{
					btnRptMailbox.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnRptPreview
		{
			get
			{
				return _btnRptPreview;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnRptPreview_Click;
				Button btnRptPreview = _btnRptPreview;
				if (btnRptPreview != null)
				{
					btnRptPreview.Click -= eventHandler;
				}
				_btnRptPreview = value;
				btnRptPreview = _btnRptPreview;
				if (btnRptPreview != null)
				{
					btnRptPreview.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnRptPrint
		{
			get
			{
				return _btnRptPrint;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnRptPrint_Click;
				Button btnRptPrint = _btnRptPrint;
				if (btnRptPrint != null)
				{
					btnRptPrint.Click -= eventHandler;
				}
				_btnRptPrint = value;
				btnRptPrint = _btnRptPrint;
				if (btnRptPrint != null)
				{
					btnRptPrint.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnLblPrint
		{
			get
			{
				return _btnLblPrint;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnLblPrint_Click;
				Button btnLblPrint = _btnLblPrint;
				if (btnLblPrint != null)
				{
					btnLblPrint.Click -= eventHandler;
				}
				_btnLblPrint = value;
				btnLblPrint = _btnLblPrint;
				if (btnLblPrint != null)
				{
					btnLblPrint.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnLblPreview
		{
			get
			{
				return _btnLblPreview;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnLblPreview_Click;
				Button btnLblPreview = _btnLblPreview;
				if (btnLblPreview != null)
				{
					btnLblPreview.Click -= eventHandler;
				}
				_btnLblPreview = value;
				btnLblPreview = _btnLblPreview;
				if (btnLblPreview != null)
				{
					btnLblPreview.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnCalPreview
		{
			get
			{
				return _btnCalPreview;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnCalPreview_Click;
				Button btnCalPreview = _btnCalPreview;
				if (btnCalPreview != null)
				{
					btnCalPreview.Click -= eventHandler;
				}
				_btnCalPreview = value;
				btnCalPreview = _btnCalPreview;
				if (btnCalPreview != null)
				{
					btnCalPreview.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnCalPrint
		{
			get
			{
				return _btnCalPrint;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnCalPrint_Click;
				Button btnCalPrint = _btnCalPrint;
				if (btnCalPrint != null)
				{
					btnCalPrint.Click -= eventHandler;
				}
				_btnCalPrint = value;
				btnCalPrint = _btnCalPrint;
				if (btnCalPrint != null)
				{
					btnCalPrint.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnChtView
		{
			get
			{
				return _btnChtView;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnChtView_Click;
				Button btnChtView = _btnChtView;
				if (btnChtView != null)
				{
					btnChtView.Click -= eventHandler;
				}
				_btnChtView = value;
				btnChtView = _btnChtView;
				if (btnChtView != null)
				{
					btnChtView.Click += eventHandler;
				}
			}
		}
		internal virtual CheckBox chkChtSortByDisplayFld
		{
			get
			{
				return _chkChtSortByDisplayFld;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_chkChtSortByDisplayFld = value;
			}
		}
		internal virtual ComboBox cboChtType
		{
			get
			{
				return _cboChtType;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboChtType = value;
			}
		}
		internal virtual Label Label7
		{
			get
			{
				return _Label7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label7 = value;
			}
		}
		internal virtual Label Label19
		{
			get
			{
				return _Label19;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label19 = value;
			}
		}
		internal virtual Label Label20
		{
			get
			{
				return _Label20;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label20 = value;
			}
		}
		internal virtual TabPage TabPage3
		{
			get
			{
				return _TabPage3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TabPage3 = value;
			}
		}
		internal virtual TableLayoutPanel TableLayoutPanel5
		{
			get
			{
				return _TableLayoutPanel5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TableLayoutPanel5 = value;
			}
		}
		internal virtual Button btnViewDel
		{
			get
			{
				return _btnViewDel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnViewDel_Click;
				Button btnViewDel = _btnViewDel;
				if (btnViewDel != null)
				{
					btnViewDel.Click -= eventHandler;
				}
				_btnViewDel = value;
				btnViewDel = _btnViewDel;
				if (btnViewDel != null)
				{
					btnViewDel.Click += eventHandler;
				}
			}
		}
		internal virtual ComboBox cboViewList
		{
			get
			{
				return _cboViewList;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = cboViewList_DropDownClosed;
				ComboBox cboViewList = _cboViewList;
				if (cboViewList != null)
				{
					cboViewList.DropDownClosed -= eventHandler;
				}
				_cboViewList = value;
				cboViewList = _cboViewList;
				if (cboViewList != null)
				{
					cboViewList.DropDownClosed += eventHandler;
				}
			}
		}
		internal virtual Label Label24
		{
			get
			{
				return _Label24;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label24 = value;
			}
		}
		internal virtual Button btnViewDisplay
		{
			get
			{
				return _btnViewDisplay;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnViewDisplay_Click;
				Button btnViewDisplay = _btnViewDisplay;
				if (btnViewDisplay != null)
				{
					btnViewDisplay.Click -= eventHandler;
				}
				_btnViewDisplay = value;
				btnViewDisplay = _btnViewDisplay;
				if (btnViewDisplay != null)
				{
					btnViewDisplay.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnViewSave
		{
			get
			{
				return _btnViewSave;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnViewSave_Click;
				Button btnViewSave = _btnViewSave;
				if (btnViewSave != null)
				{
					btnViewSave.Click -= eventHandler;
				}
				_btnViewSave = value;
				btnViewSave = _btnViewSave;
				if (btnViewSave != null)
				{
					btnViewSave.Click += eventHandler;
				}
			}
		}
		internal virtual TextBox txtViewQry
		{
			get
			{
				return _txtViewQry;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtViewQry = value;
			}
		}
		internal virtual Button btnViewEdit
		{
			get
			{
				return _btnViewEdit;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnViewEdit_Click;
				Button btnViewEdit = _btnViewEdit;
				if (btnViewEdit != null)
				{
					btnViewEdit.Click -= eventHandler;
				}
				_btnViewEdit = value;
				btnViewEdit = _btnViewEdit;
				if (btnViewEdit != null)
				{
					btnViewEdit.Click += eventHandler;
				}
			}
		}
		internal virtual Label Label5
		{
			get
			{
				return _Label5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label5 = value;
			}
		}
		internal virtual Label Label21
		{
			get
			{
				return _Label21;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label21 = value;
			}
		}
		internal virtual TextBox txtViewCalc
		{
			get
			{
				return _txtViewCalc;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtViewCalc = value;
			}
		}
		internal virtual TextBox txtViewGrp
		{
			get
			{
				return _txtViewGrp;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtViewGrp = value;
			}
		}
		internal virtual CheckedListBox lstReports
		{
			get
			{
				return _lstReports;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_lstReports = value;
			}
		}
		internal virtual TableLayoutPanel TableLayoutPanel3
		{
			get
			{
				return _TableLayoutPanel3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TableLayoutPanel3 = value;
			}
		}
		internal virtual ComboBox cboChtColors
		{
			get
			{
				return _cboChtColors;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_cboChtColors = value;
			}
		}
		internal virtual Label Label22
		{
			get
			{
				return _Label22;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label22 = value;
			}
		}
		internal virtual TabPage TabPage4
		{
			get
			{
				return _TabPage4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_TabPage4 = value;
			}
		}
		internal virtual TableLayoutPanel tblPanelScripts
		{
			get
			{
				return _tblPanelScripts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_tblPanelScripts = value;
			}
		}
		internal virtual Button btnScriptDelete
		{
			get
			{
				return _btnScriptDelete;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnScriptDelete_Click;
				Button btnScriptDelete = _btnScriptDelete;
				if (btnScriptDelete != null)
				{
					btnScriptDelete.Click -= eventHandler;
				}
				_btnScriptDelete = value;
				btnScriptDelete = _btnScriptDelete;
				if (btnScriptDelete != null)
				{
					btnScriptDelete.Click += eventHandler;
				}
			}
		}
		internal virtual Label Label6
		{
			get
			{
				return _Label6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_Label6 = value;
			}
		}
		internal virtual Button btnRunScript
		{
			get
			{
				return _btnRunScript;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnRunScript_Click;
				Button btnRunScript = _btnRunScript;
				if (btnRunScript != null)
				{
					btnRunScript.Click -= eventHandler;
				}
				_btnRunScript = value;
				btnRunScript = _btnRunScript;
				if (btnRunScript != null)
				{
					btnRunScript.Click += eventHandler;
				}
			}
		}
		internal virtual Button btnSaveScript
		{
			get
			{
				return _btnSaveScript;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnSaveScript_Click;
				Button btnSaveScript = _btnSaveScript;
				if (btnSaveScript != null)
				{
					btnSaveScript.Click -= eventHandler;
				}
				_btnSaveScript = value;
				btnSaveScript = _btnSaveScript;
				if (btnSaveScript != null)
				{
					btnSaveScript.Click += eventHandler;
				}
			}
		}
		internal virtual ComboBox cboScripts
		{
			get
			{
				return _cboScripts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = cboScripts_DropDownClosed;
				ComboBox cboScripts = _cboScripts;
				if (cboScripts != null)
				{
					cboScripts.DropDownClosed -= eventHandler;
				}
				_cboScripts = value;
				cboScripts = _cboScripts;
				if (cboScripts != null)
				{
					cboScripts.DropDownClosed += eventHandler;
				}
			}
		}
		internal virtual TextBox txtScripts
		{
			get
			{
				return _txtScripts;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_txtScripts = value;
			}
		}
		internal virtual Button btnEditScript
		{
			get
			{
				return _btnEditScript;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = btnEditScript_Click;
				Button btnEditScript = _btnEditScript;
				if (btnEditScript != null)
				{
					btnEditScript.Click -= eventHandler;
				}
				_btnEditScript = value;
				btnEditScript = _btnEditScript;
				if (btnEditScript != null)
				{
					btnEditScript.Click += eventHandler;
				}
			}
		}
	}
}
