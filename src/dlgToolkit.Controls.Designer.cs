using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    internal partial class dlgToolkit : baseDlg
    {
        internal virtual Button btnExclude
        {
            get
            {
                return _btnExclude;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnExclude_Click;
                Button btnExclude = _btnExclude;
                if (btnExclude != null)
                {
                    btnExclude.Click -= value2;
                }
                _btnExclude = value;
                btnExclude = _btnExclude;
                if (btnExclude != null)
                {
                    btnExclude.Click += value2;
                }
            }
        }

        internal virtual Button btnClearFileTypes
        {
            get
            {
                return _btnClearFileTypes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnClearFileTypes_Click;
                Button btnClearFileTypes = _btnClearFileTypes;
                if (btnClearFileTypes != null)
                {
                    btnClearFileTypes.Click -= value2;
                }
                _btnClearFileTypes = value;
                btnClearFileTypes = _btnClearFileTypes;
                if (btnClearFileTypes != null)
                {
                    btnClearFileTypes.Click += value2;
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

        internal virtual TextBox txtTypes
        {
            get
            {
                return _txtTypes;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ShowTextEditor;
                TextBox txtTypes = _txtTypes;
                if (txtTypes != null)
                {
                    txtTypes.DoubleClick -= value2;
                }
                _txtTypes = value;
                txtTypes = _txtTypes;
                if (txtTypes != null)
                {
                    txtTypes.DoubleClick += value2;
                }
            }
        }

        internal virtual CheckBox chkExclude
        {
            get
            {
                return _chkExclude;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _chkExclude = value;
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

        internal virtual Label Label23
        {
            get
            {
                return _Label23;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label23 = value;
            }
        }

        internal virtual CheckBox chkExcludeFldrs
        {
            get
            {
                return _chkExcludeFldrs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = chkExcludeFldrs_CheckedChanged;
                CheckBox chkExcludeFldrs = _chkExcludeFldrs;
                if (chkExcludeFldrs != null)
                {
                    chkExcludeFldrs.CheckedChanged -= value2;
                }
                _chkExcludeFldrs = value;
                chkExcludeFldrs = _chkExcludeFldrs;
                if (chkExcludeFldrs != null)
                {
                    chkExcludeFldrs.CheckedChanged += value2;
                }
            }
        }

        internal virtual Button btnSearchFolder
        {
            get
            {
                return _btnSearchFolder;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnSearchFolder_Click;
                Button btnSearchFolder = _btnSearchFolder;
                if (btnSearchFolder != null)
                {
                    btnSearchFolder.Click -= value2;
                }
                _btnSearchFolder = value;
                btnSearchFolder = _btnSearchFolder;
                if (btnSearchFolder != null)
                {
                    btnSearchFolder.Click += value2;
                }
            }
        }

        internal virtual TextBox txtItems
        {
            get
            {
                return _txtItems;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ShowTextEditor;
                TextBox txtItems = _txtItems;
                if (txtItems != null)
                {
                    txtItems.DoubleClick -= value2;
                }
                _txtItems = value;
                txtItems = _txtItems;
                if (txtItems != null)
                {
                    txtItems.DoubleClick += value2;
                }
            }
        }

        internal virtual Button btnSearchFldrDel
        {
            get
            {
                return _btnSearchFldrDel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnSearchFldrDel_Click;
                Button btnSearchFldrDel = _btnSearchFldrDel;
                if (btnSearchFldrDel != null)
                {
                    btnSearchFldrDel.Click -= value2;
                }
                _btnSearchFldrDel = value;
                btnSearchFldrDel = _btnSearchFldrDel;
                if (btnSearchFldrDel != null)
                {
                    btnSearchFldrDel.Click += value2;
                }
            }
        }

        internal virtual Button btnSearchFldrAdd
        {
            get
            {
                return _btnSearchFldrAdd;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnSearchFldrAdd_Click;
                Button btnSearchFldrAdd = _btnSearchFldrAdd;
                if (btnSearchFldrAdd != null)
                {
                    btnSearchFldrAdd.Click -= value2;
                }
                _btnSearchFldrAdd = value;
                btnSearchFldrAdd = _btnSearchFldrAdd;
                if (btnSearchFldrAdd != null)
                {
                    btnSearchFldrAdd.Click += value2;
                }
            }
        }

        internal virtual Label Label25
        {
            get
            {
                return _Label25;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label25 = value;
            }
        }

        internal virtual TabPage TabPage6
        {
            get
            {
                return _TabPage6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabPage6 = value;
            }
        }

        internal virtual Label Label26
        {
            get
            {
                return _Label26;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label26 = value;
            }
        }

        internal virtual ListBox lstGenUtils
        {
            get
            {
                return _lstGenUtils;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnRunGenUtil_Click;
                ListBox lstGenUtils = _lstGenUtils;
                if (lstGenUtils != null)
                {
                    lstGenUtils.DoubleClick -= value2;
                }
                _lstGenUtils = value;
                lstGenUtils = _lstGenUtils;
                if (lstGenUtils != null)
                {
                    lstGenUtils.DoubleClick += value2;
                }
            }
        }

        internal virtual Button btnRunGenUtil
        {
            get
            {
                return _btnRunGenUtil;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnRunGenUtil_Click;
                Button btnRunGenUtil = _btnRunGenUtil;
                if (btnRunGenUtil != null)
                {
                    btnRunGenUtil.Click -= value2;
                }
                _btnRunGenUtil = value;
                btnRunGenUtil = _btnRunGenUtil;
                if (btnRunGenUtil != null)
                {
                    btnRunGenUtil.Click += value2;
                }
            }
        }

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
                EventHandler value2 = btnOK_Click;
                ToolStripButton btnOK = _btnOK;
                if (btnOK != null)
                {
                    btnOK.Click -= value2;
                }
                _btnOK = value;
                btnOK = _btnOK;
                if (btnOK != null)
                {
                    btnOK.Click += value2;
                }
            }
        }

        internal virtual TabPage TabPage2
        {
            get
            {
                return _TabPage2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabPage2 = value;
            }
        }

        internal virtual Button btnRelInclude
        {
            get
            {
                return _btnRelInclude;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnRelInclude_Click;
                Button btnRelInclude = _btnRelInclude;
                if (btnRelInclude != null)
                {
                    btnRelInclude.Click -= value2;
                }
                _btnRelInclude = value;
                btnRelInclude = _btnRelInclude;
                if (btnRelInclude != null)
                {
                    btnRelInclude.Click += value2;
                }
            }
        }

        internal virtual Label Label11
        {
            get
            {
                return _Label11;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label11 = value;
            }
        }

        internal virtual ListBox lstRelInclude
        {
            get
            {
                return _lstRelInclude;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = lstRelInclude_DoubleClick;
                ListBox lstRelInclude = _lstRelInclude;
                if (lstRelInclude != null)
                {
                    lstRelInclude.DoubleClick -= value2;
                }
                _lstRelInclude = value;
                lstRelInclude = _lstRelInclude;
                if (lstRelInclude != null)
                {
                    lstRelInclude.DoubleClick += value2;
                }
            }
        }

        internal virtual Button btnTableRel
        {
            get
            {
                return _btnTableRel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnTableRel_Click;
                Button btnTableRel = _btnTableRel;
                if (btnTableRel != null)
                {
                    btnTableRel.Click -= value2;
                }
                _btnTableRel = value;
                btnTableRel = _btnTableRel;
                if (btnTableRel != null)
                {
                    btnTableRel.Click += value2;
                }
            }
        }

        internal virtual Button btnRelExclude
        {
            get
            {
                return _btnRelExclude;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnRelExclude_Click;
                Button btnRelExclude = _btnRelExclude;
                if (btnRelExclude != null)
                {
                    btnRelExclude.Click -= value2;
                }
                _btnRelExclude = value;
                btnRelExclude = _btnRelExclude;
                if (btnRelExclude != null)
                {
                    btnRelExclude.Click += value2;
                }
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

        internal virtual ListBox lstRelExclude
        {
            get
            {
                return _lstRelExclude;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = lstRelExclude_DoubleClick;
                ListBox lstRelExclude = _lstRelExclude;
                if (lstRelExclude != null)
                {
                    lstRelExclude.DoubleClick -= value2;
                }
                _lstRelExclude = value;
                lstRelExclude = _lstRelExclude;
                if (lstRelExclude != null)
                {
                    lstRelExclude.DoubleClick += value2;
                }
            }
        }

        internal virtual Button btnTableRelClear
        {
            get
            {
                return _btnTableRelClear;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnTableRelClear_Click;
                Button btnTableRelClear = _btnTableRelClear;
                if (btnTableRelClear != null)
                {
                    btnTableRelClear.Click -= value2;
                }
                _btnTableRelClear = value;
                btnTableRelClear = _btnTableRelClear;
                if (btnTableRelClear != null)
                {
                    btnTableRelClear.Click += value2;
                }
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

        internal virtual Label lblClrSingle
        {
            get
            {
                return _lblClrSingle;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = LabelColor_DoubleClick;
                Label lblClrSingle = _lblClrSingle;
                if (lblClrSingle != null)
                {
                    lblClrSingle.DoubleClick -= value2;
                }
                _lblClrSingle = value;
                lblClrSingle = _lblClrSingle;
                if (lblClrSingle != null)
                {
                    lblClrSingle.DoubleClick += value2;
                }
            }
        }

        internal virtual Label lblClrChild
        {
            get
            {
                return _lblClrChild;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = LabelColor_DoubleClick;
                Label lblClrChild = _lblClrChild;
                if (lblClrChild != null)
                {
                    lblClrChild.DoubleClick -= value2;
                }
                _lblClrChild = value;
                lblClrChild = _lblClrChild;
                if (lblClrChild != null)
                {
                    lblClrChild.DoubleClick += value2;
                }
            }
        }

        internal virtual Label lblClrParent
        {
            get
            {
                return _lblClrParent;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = LabelColor_DoubleClick;
                Label lblClrParent = _lblClrParent;
                if (lblClrParent != null)
                {
                    lblClrParent.DoubleClick -= value2;
                }
                _lblClrParent = value;
                lblClrParent = _lblClrParent;
                if (lblClrParent != null)
                {
                    lblClrParent.DoubleClick += value2;
                }
            }
        }

        internal virtual Label lblClrSystem
        {
            get
            {
                return _lblClrSystem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = LabelColor_DoubleClick;
                Label lblClrSystem = _lblClrSystem;
                if (lblClrSystem != null)
                {
                    lblClrSystem.DoubleClick -= value2;
                }
                _lblClrSystem = value;
                lblClrSystem = _lblClrSystem;
                if (lblClrSystem != null)
                {
                    lblClrSystem.DoubleClick += value2;
                }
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

        public dlgToolkit()
        {
            _sectionKey = "VBToolkit";
            _lastFRProjectPath = "";
            _keyCS = "CodeSearch";
            _fldNamesCS = "Item_No|Source_Path|Source_File|Line_No|Search_Text|Line_of_Code";
            _fldTypesCS = "INT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
            _conn1 = "";
            _conn2 = "";
            _keySA = "AnalyzeSchema";
            _fldNamesSA = "Item_No|TableName|FieldName|FieldDisplay|FieldType|FieldLength|FieldFormat|FieldRequired|FieldVisible|FieldCalc|FieldControl|FieldButtons|FieldColWidth";
            _fldTypesSA = "INT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
            _keyTC = "CompareTables";
            _fldNamesTC = "Item_No|TableName|Database_1|FieldName1|FieldType1|FieldLength1|Database_2|FieldName2|FieldType2|FieldLength2";
            _fldTypesTC = "INT|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR|VARCHAR";
            _keyTblCt = "CountRecords";
            _fldNamesTblCt = "Item_No|Database_1|Database_2|Table_Name|Num_Records_1|Num_Records_2|Variance";
            _fldTypesTblCt = "INT|VARCHAR|VARCHAR|VARCHAR|INT|INT|INT";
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
    }
}
