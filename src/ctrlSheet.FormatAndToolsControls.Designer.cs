namespace BaseCode6
{
    partial class ctrlSheet : global::System.Windows.Forms.UserControl
    {
        internal virtual global::System.Windows.Forms.ToolStripMenuItem miSSN
        {
            get
            {
                return _miSSN;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miSSN_Click;
                var otherToolStripMenuItem = _miSSN;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miSSN = value;
                otherToolStripMenuItem = _miSSN;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miEIN
        {
            get
            {
                return _miEIN;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miEIN_Click;
                var otherToolStripMenuItem = _miEIN;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miEIN = value;
                otherToolStripMenuItem = _miEIN;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miFormatPhoneDash
        {
            get
            {
                return _miFormatPhoneDash;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miFormatPhoneDash_Click;
                var otherToolStripMenuItem = _miFormatPhoneDash;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miFormatPhoneDash = value;
                otherToolStripMenuItem = _miFormatPhoneDash;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miFormatPhoneParen
        {
            get
            {
                return _miFormatPhoneParen;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miFormatPhoneParen_Click;
                var otherToolStripMenuItem = _miFormatPhoneParen;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miFormatPhoneParen = value;
                otherToolStripMenuItem = _miFormatPhoneParen;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator6
        {
            get
            {
                return _ToolStripSeparator6;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator6 = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miFormatZipCode
        {
            get
            {
                return _miFormatZipCode;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miFormatZipCode_Click;
                var otherToolStripMenuItem = _miFormatZipCode;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miFormatZipCode = value;
                otherToolStripMenuItem = _miFormatZipCode;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator ToolStripSeparator13
        {
            get
            {
                return _ToolStripSeparator13;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator13 = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miShowAllFields
        {
            get
            {
                return _miShowAllFields;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miShowAllFields_Click;
                var otherToolStripMenuItem = _miShowAllFields;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miShowAllFields = value;
                otherToolStripMenuItem = _miShowAllFields;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miDeduplicate
        {
            get
            {
                return _miDeduplicate;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miDeduplicate_Click;
                var otherToolStripMenuItem = _miDeduplicate;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miDeduplicate = value;
                otherToolStripMenuItem = _miDeduplicate;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miOrderColsList
        {
            get
            {
                return _miOrderColsList;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miOrderColsList_Click;
                var otherToolStripMenuItem = _miOrderColsList;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miOrderColsList = value;
                otherToolStripMenuItem = _miOrderColsList;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.StatusStrip statBar
        {
            get
            {
                return _statBar;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _statBar = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripStatusLabel lblFilter
        {
            get
            {
                return _lblFilter;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblFilter = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripStatusLabel lblPath
        {
            get
            {
                return _lblPath;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblPath = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepFindReplace
        {
            get
            {
                return _sepFindReplace;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepFindReplace = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miFindReplace
        {
            get
            {
                return _miFindReplace;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miFindReplace_Click;
                var otherToolStripMenuItem = _miFindReplace;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miFindReplace = value;
                otherToolStripMenuItem = _miFindReplace;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miColGoTo
        {
            get
            {
                return _miColGoTo;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miColGoTo_Click;
                var otherToolStripMenuItem = _miColGoTo;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miColGoTo = value;
                otherToolStripMenuItem = _miColGoTo;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnGoToColumn
        {
            get
            {
                return _btnGoToColumn;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnGoToColumn_Click;
                var otherToolStripButton = _btnGoToColumn;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnGoToColumn = value;
                otherToolStripButton = _btnGoToColumn;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepToggleActive
        {
            get
            {
                return _sepToggleActive;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepToggleActive = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miToggleActive
        {
            get
            {
                return _miToggleActive;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miToggleActive_Click;
                var otherToolStripMenuItem = _miToggleActive;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miToggleActive = value;
                otherToolStripMenuItem = _miToggleActive;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnPrint
        {
            get
            {
                return _btnPrint;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnPrint_Click;
                var otherToolStripButton = _btnPrint;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnPrint = value;
                otherToolStripButton = _btnPrint;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnExcel
        {
            get
            {
                return _btnExcel;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnExcel_Click;
                var otherToolStripButton = _btnExcel;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnExcel = value;
                otherToolStripButton = _btnExcel;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepExcel
        {
            get
            {
                return _sepExcel;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepExcel = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnUp
        {
            get
            {
                return _btnUp;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnUp_Click;
                var otherToolStripButton = _btnUp;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnUp = value;
                otherToolStripButton = _btnUp;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnDown
        {
            get
            {
                return _btnDown;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnDown_Click;
                var otherToolStripButton = _btnDown;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnDown = value;
                otherToolStripButton = _btnDown;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepUpDown
        {
            get
            {
                return _sepUpDown;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepUpDown = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripDropDownButton btnRenumber
        {
            get
            {
                return _btnRenumber;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnRenumber = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miRenum1
        {
            get
            {
                return _miRenum1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miRenum1_Click_1;
                var otherToolStripMenuItem = _miRenum1;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miRenum1 = value;
                otherToolStripMenuItem = _miRenum1;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miRenum3
        {
            get
            {
                return _miRenum3;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miRenum3_Click;
                var otherToolStripMenuItem = _miRenum3;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miRenum3 = value;
                otherToolStripMenuItem = _miRenum3;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miRenum5
        {
            get
            {
                return _miRenum5;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miRenum5_Click;
                var otherToolStripMenuItem = _miRenum5;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miRenum5 = value;
                otherToolStripMenuItem = _miRenum5;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepRenumC
        {
            get
            {
                return _sepRenumC;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepRenumC = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miRenumCustom
        {
            get
            {
                return _miRenumCustom;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miRenumCustom_Click;
                var otherToolStripMenuItem = _miRenumCustom;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miRenumCustom = value;
                otherToolStripMenuItem = _miRenumCustom;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripDropDownButton btnTools
        {
            get
            {
                return _btnTools;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnTools = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepTools
        {
            get
            {
                return _sepTools;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepTools = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripDropDownButton btnNewOpts
        {
            get
            {
                return _btnNewOpts;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnNewOpts = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miNewItem
        {
            get
            {
                return _miNewItem;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnNew_Click;
                var otherToolStripMenuItem = _miNewItem;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miNewItem = value;
                otherToolStripMenuItem = _miNewItem;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepNewItem
        {
            get
            {
                return _sepNewItem;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepNewItem = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miSheetAll
        {
            get
            {
                return _miSheetAll;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miSheetAll_Click;
                var otherToolStripMenuItem = _miSheetAll;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miSheetAll = value;
                otherToolStripMenuItem = _miSheetAll;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepSheet
        {
            get
            {
                return _sepSheet;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepSheet = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnXSheet
        {
            get
            {
                return _btnXSheet;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnXSheet_Click;
                var otherToolStripButton = _btnXSheet;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnXSheet = value;
                otherToolStripButton = _btnXSheet;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepXSheet
        {
            get
            {
                return _sepXSheet;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepXSheet = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepWordWrap
        {
            get
            {
                return _sepWordWrap;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepWordWrap = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepSearch
        {
            get
            {
                return _sepSearch;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepSearch = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepRowDown
        {
            get
            {
                return _sepRowDown;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepRowDown = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepRenumber
        {
            get
            {
                return _sepRenumber;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepRenumber = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepGoTo
        {
            get
            {
                return _sepGoTo;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepGoTo = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepEdit
        {
            get
            {
                return _sepEdit;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepEdit = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripDropDownButton btnEmails
        {
            get
            {
                return _btnEmails;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _btnEmails = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miEmailCopyToText
        {
            get
            {
                return _miEmailCopyToText;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miEmailCopyToText_Click;
                var otherToolStripMenuItem = _miEmailCopyToText;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miEmailCopyToText = value;
                otherToolStripMenuItem = _miEmailCopyToText;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miEmailCopyToSS
        {
            get
            {
                return _miEmailCopyToSS;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miEmailCopyToSS_Click;
                var otherToolStripMenuItem = _miEmailCopyToSS;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miEmailCopyToSS = value;
                otherToolStripMenuItem = _miEmailCopyToSS;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepEmailCopy
        {
            get
            {
                return _sepEmailCopy;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepEmailCopy = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem miEmailCopyClipboard
        {
            get
            {
                return _miEmailCopyClipboard;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = miEmailCopyClipboard_Click;
                var otherToolStripMenuItem = _miEmailCopyClipboard;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click -= E;
                _miEmailCopyClipboard = value;
                otherToolStripMenuItem = _miEmailCopyClipboard;
                if (otherToolStripMenuItem is not null)
                    otherToolStripMenuItem.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepEmails
        {
            get
            {
                return _sepEmails;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepEmails = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripSeparator sepPgView
        {
            get
            {
                return _sepPgView;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _sepPgView = value;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnPageView
        {
            get
            {
                return _btnPageView;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnPageView_Click;
                var otherToolStripButton = _btnPageView;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnPageView = value;
                otherToolStripButton = _btnPageView;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripButton btnStayOnTop
        {
            get
            {
                return _btnStayOnTop;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                global::System.EventHandler E = btnStayOnTop_Click;
                var otherToolStripButton = _btnStayOnTop;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click -= E;
                _btnStayOnTop = value;
                otherToolStripButton = _btnStayOnTop;
                if (otherToolStripButton is not null)
                    otherToolStripButton.Click += E;
            }
        }
    }
}
