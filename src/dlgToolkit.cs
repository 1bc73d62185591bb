/*
 * Holds the toolkit dialog's child controls as properties over private backing fields, with every
 * setter locked on the dialog instance. Labels, text boxes, list boxes, check boxes, panels and
 * tab pages are simply stored. The buttons and the one combo box also move an event handler: each
 * assignment detaches the handler from the control being replaced and attaches it to the new one.
 * Each handler is an instance method of this dialog, so these setters are where a control gets
 * tied to its behaviour, and replacing a control through its property carries that tie along.
 * Getters take no lock and return whatever reference the field holds at that moment, null
 * included.
 */
namespace BaseCode6
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class dlgToolkit : baseDlg
    {
        /// <summary>
        /// The tab container is virtual, like every control property here, so a derived dialog can
        /// override how a control is read or replaced. Its setter only stores the reference, so
        /// assigning a different TabControl moves no pages and wires no events.
        /// </summary>
        internal virtual TabControl TabControl1
        {
            // Reads are not synchronized, so this getter can run while another thread is inside a
            // setter. A reference read is atomic, so it returns either the old or the new control,
            // never a mixture.
            get
            {
                return this._TabControl1;
            }
            // MethodImplOptions.Synchronized on an instance member makes the runtime lock this
            // dialog object for the whole setter. All synchronized setters of one dialog therefore
            // run one at a time, and any other code that locks on the dialog competes for the same
            // lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Null is accepted and stored as is, and later reads then return null.
                this._TabControl1 = value;
            }
        }

        /// <summary>
        /// Setting the page only swaps the reference; it does not add the page to TabControl1 or
        /// remove the old one from it.
        /// </summary>
        internal virtual TabPage TabPage1
        {
            get
            {
                return this._TabPage1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage1 = value;
            }
        }

        internal virtual Label Label3
        {
            get
            {
                return this._Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label3 = value;
            }
        }

        /// <summary>
        /// Unlike the button setters, this list box setter subscribes to nothing, so a replacement
        /// list box raises its events into no handler of this dialog unless they are attached some
        /// other way.
        /// </summary>
        internal virtual ListBox lstFRText
        {
            get
            {
                return this._lstFRText;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._lstFRText = value;
            }
        }

        internal virtual Label Label2
        {
            get
            {
                return this._Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label2 = value;
            }
        }

        /// <summary>
        /// The Click of this browse button is routed to btnFRBrowseFldr_Click. The setter below
        /// keeps that routing attached to the control that is currently stored and to no other.
        /// </summary>
        internal virtual Button btnFRBrowseFldr
        {
            get
            {
                return this._btnFRBrowseFldr;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate is built on each call, yet removal still works. Delegates compare
                // equal when they share target and method, so this EventHandler for this dialog's
                // btnFRBrowseFldr_Click matches the one added by the previous assignment.
                EventHandler handler = new EventHandler(this.btnFRBrowseFldr_Click);
                // Keeps hold of the control about to be replaced so it can be detached before the
                // field is overwritten; once the field changes, that reference would be lost.
                Button button = this._btnFRBrowseFldr;
                if (button != null)
                {
                    // Without this step the replaced button would keep calling into this dialog on
                    // every click. Removing a handler that was never added does nothing, so a
                    // first assignment passes through harmlessly.
                    button.Click -= handler;
                }
                // The field is stored before the new control is wired. A getter on another thread
                // can therefore briefly return the new button before its Click handler is
                // attached.
                this._btnFRBrowseFldr = value;
                button = this._btnFRBrowseFldr;
                if (button != null)
                {
                    // Worked example: assigning button A adds one handler to A. Assigning B
                    // removes it from A and adds it to B. Assigning B again removes and re-adds,
                    // leaving B with one subscription rather than two. Assigning null removes it
                    // from B and leaves the field null.
                    button.Click += handler;
                }
            }
        }

        internal virtual TextBox txtFRFolder
        {
            get
            {
                return this._txtFRFolder;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtFRFolder = value;
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return this._Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label1 = value;
            }
        }

        /// <summary>
        /// The run button is wired to btnFRRun_Click by the same detach-then-attach setter. The
        /// delegate created in the setter fixes which method handles the click, so renaming the
        /// handler method means changing that line too.
        /// </summary>
        internal virtual Button btnFRRun
        {
            get
            {
                return this._btnFRRun;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnFRRun_Click);
                Button button = this._btnFRRun;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFRRun = value;
                button = this._btnFRRun;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// The whole setter body for this delete button runs under the dialog lock. Its detach and
        /// attach for btnFRDelete_Click cannot interleave with any other synchronized setter on the
        /// same dialog.
        /// </summary>
        internal virtual Button btnFRDelete
        {
            get
            {
                return this._btnFRDelete;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnFRDelete_Click);
                Button button = this._btnFRDelete;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFRDelete = value;
                button = this._btnFRDelete;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// The null checks on both sides let this control be set for the first time, or cleared to
        /// null, without a NullReferenceException from the event accessors.
        /// </summary>
        internal virtual Button btnFRAddText
        {
            get
            {
                return this._btnFRAddText;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnFRAddText_Click);
                Button button = this._btnFRAddText;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFRAddText = value;
                button = this._btnFRAddText;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// The open, save, reformat and new project buttons each have their own handler method and
        /// backing field. They can be replaced one at a time, and replacing one leaves the others'
        /// subscriptions untouched.
        /// </summary>
        internal virtual Button btnFROpenProj
        {
            get
            {
                return this._btnFROpenProj;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnFROpenProj_Click);
                Button button = this._btnFROpenProj;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFROpenProj = value;
                button = this._btnFROpenProj;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// Save goes to btnFRSaveProject_Click. A button assigned to two of these properties would
        /// receive both handlers, since each setter manages only its own delegate.
        /// </summary>
        internal virtual Button btnFRSaveProject
        {
            get
            {
                return this._btnFRSaveProject;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnFRSaveProject_Click);
                Button button = this._btnFRSaveProject;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFRSaveProject = value;
                button = this._btnFRSaveProject;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// btnFRReformat_Click is attached only while the stored reference is non-null; clearing
        /// the property silences the old button's clicks for this dialog.
        /// </summary>
        internal virtual Button btnFRReformat
        {
            get
            {
                return this._btnFRReformat;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnFRReformat_Click);
                Button button = this._btnFRReformat;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFRReformat = value;
                button = this._btnFRReformat;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// This label is stored by reference only, so assigning a new label copies no text or
        /// layout from the old one.
        /// </summary>
        internal virtual Label lblProjectPath
        {
            get
            {
                return this._lblProjectPath;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._lblProjectPath = value;
            }
        }

        internal virtual Label Label4
        {
            get
            {
                return this._Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label4 = value;
            }
        }

        /// <summary>
        /// Same pattern as the other project buttons, with btnFRNewProject_Click as the single
        /// subscriber this setter maintains on whichever button is stored.
        /// </summary>
        internal virtual Button btnFRNewProject
        {
            get
            {
                return this._btnFRNewProject;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnFRNewProject_Click);
                Button button = this._btnFRNewProject;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFRNewProject = value;
                button = this._btnFRNewProject;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// This tab page setter has no side effects, so replacing the page leaves any controls
        /// placed on the old page where they are.
        /// </summary>
        internal virtual TabPage TabPage3
        {
            get
            {
                return this._TabPage3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage3 = value;
            }
        }

        /// <summary>
        /// The panel is stored only; assigning a new one does not reparent the text boxes or
        /// buttons held in the other properties.
        /// </summary>
        internal virtual Panel Panel2
        {
            get
            {
                return this._Panel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Panel2 = value;
            }
        }

        /// <summary>
        /// The suffix-2 controls have their own handlers (btnVerify2_Click, btnPwd2_Click,
        /// btnBrowse2_Click), separate from their suffix-1 counterparts, so the two sets are wired
        /// and replaced independently.
        /// </summary>
        internal virtual Button btnVerify2
        {
            get
            {
                return this._btnVerify2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnVerify2_Click);
                Button button = this._btnVerify2;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnVerify2 = value;
                button = this._btnVerify2;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Button btnPwd2
        {
            get
            {
                return this._btnPwd2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // This delegate targets btnPwd2_Click. Because the handler is an instance method,
                // it reaches the matching text boxes through these same properties at click time,
                // so it sees whatever controls are stored then.
                EventHandler handler = new EventHandler(this.btnPwd2_Click);
                Button button = this._btnPwd2;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnPwd2 = value;
                button = this._btnPwd2;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Label Label16
        {
            get
            {
                return this._Label16;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label16 = value;
            }
        }

        /// <summary>
        /// This plain text box gets no TextChanged or other subscription, so edits to it trigger
        /// nothing in this dialog by themselves.
        /// </summary>
        internal virtual TextBox txtPath2
        {
            get
            {
                return this._txtPath2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtPath2 = value;
            }
        }

        internal virtual Label Label12
        {
            get
            {
                return this._Label12;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label12 = value;
            }
        }

        internal virtual Button btnBrowse2
        {
            get
            {
                return this._btnBrowse2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Browse for the second group goes to btnBrowse2_Click, not btnBrowse1_Click.
                // Swapping the two buttons between properties would also swap which handler each
                // one fires.
                EventHandler handler = new EventHandler(this.btnBrowse2_Click);
                Button button = this._btnBrowse2;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnBrowse2 = value;
                button = this._btnBrowse2;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Label Label13
        {
            get
            {
                return this._Label13;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label13 = value;
            }
        }

        internal virtual TextBox txtPwd2
        {
            get
            {
                return this._txtPwd2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtPwd2 = value;
            }
        }

        internal virtual Label Label14
        {
            get
            {
                return this._Label14;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label14 = value;
            }
        }

        internal virtual TextBox txtLogin2
        {
            get
            {
                return this._txtLogin2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtLogin2 = value;
            }
        }

        internal virtual Label Label15
        {
            get
            {
                return this._Label15;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label15 = value;
            }
        }

        /// <summary>
        /// The combo box is the only control here wired to SelectedValueChanged rather than Click.
        /// cboDBUtility_SelectedValueChanged runs whenever the selected value changes, including
        /// changes made from code and not only by the user.
        /// </summary>
        internal virtual ComboBox cboDBUtility
        {
            get
            {
                return this._cboDBUtility;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The handler is typed as EventHandler because SelectedValueChanged uses the plain
                // EventHandler signature, the same as Button.Click.
                EventHandler handler = new EventHandler(this.cboDBUtility_SelectedValueChanged);
                ComboBox box = this._cboDBUtility;
                if (box != null)
                {
                    box.SelectedValueChanged -= handler;
                }
                // The order matches the buttons: unhook the old combo box, store the new one, then
                // hook it. Through this property, only the stored combo box raises
                // SelectedValueChanged into this dialog.
                this._cboDBUtility = value;
                box = this._cboDBUtility;
                if (box != null)
                {
                    box.SelectedValueChanged += handler;
                }
            }
        }

        internal virtual Panel Panel3
        {
            get
            {
                return this._Panel3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Panel3 = value;
            }
        }

        /// <summary>
        /// The first-group verify button is tied to btnVerify1_Click, kept apart from
        /// btnVerify2_Click in the same way the backing fields are kept apart.
        /// </summary>
        internal virtual Button btnVerify1
        {
            get
            {
                return this._btnVerify1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnVerify1_Click);
                Button button = this._btnVerify1;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnVerify1 = value;
                button = this._btnVerify1;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Button btnPwd1
        {
            get
            {
                return this._btnPwd1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnPwd1_Click);
                Button button = this._btnPwd1;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnPwd1 = value;
                button = this._btnPwd1;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Label Label7
        {
            get
            {
                return this._Label7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label7 = value;
            }
        }

        internal virtual Label Label5
        {
            get
            {
                return this._Label5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label5 = value;
            }
        }

        internal virtual Label Label6
        {
            get
            {
                return this._Label6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label6 = value;
            }
        }

        internal virtual Label Label8
        {
            get
            {
                return this._Label8;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label8 = value;
            }
        }

        internal virtual Label Label9
        {
            get
            {
                return this._Label9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label9 = value;
            }
        }

        internal virtual TextBox txtLogin1
        {
            get
            {
                return this._txtLogin1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtLogin1 = value;
            }
        }

        /// <summary>
        /// This text box is stored by reference; nothing in the setter reads, clears or carries
        /// over its text.
        /// </summary>
        internal virtual TextBox txtPwd1
        {
            get
            {
                return this._txtPwd1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtPwd1 = value;
            }
        }

        internal virtual TextBox txtPath1
        {
            get
            {
                return this._txtPath1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtPath1 = value;
            }
        }

        /// <summary>
        /// Browse for the first group is routed to btnBrowse1_Click by the same remove-store-add
        /// sequence under the dialog lock.
        /// </summary>
        internal virtual Button btnBrowse1
        {
            get
            {
                return this._btnBrowse1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnBrowse1_Click);
                Button button = this._btnBrowse1;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnBrowse1 = value;
                button = this._btnBrowse1;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Label Label10
        {
            get
            {
                return this._Label10;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label10 = value;
            }
        }

        /// <summary>
        /// btnDBUtility_Click is distinct from the combo box handler, so a change of selection and
        /// a click on this button are handled by separate methods.
        /// </summary>
        internal virtual Button btnDBUtility
        {
            get
            {
                return this._btnDBUtility;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnDBUtility_Click);
                Button button = this._btnDBUtility;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnDBUtility = value;
                button = this._btnDBUtility;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        /// <summary>
        /// Another side-effect-free tab page setter. Which tab shows is decided by the TabControl,
        /// not by this property.
        /// </summary>
        internal virtual TabPage TabPage4
        {
            get
            {
                return this._TabPage4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage4 = value;
            }
        }

        internal virtual Button btnFileReaderRun
        {
            get
            {
                return this._btnFileReaderRun;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The run button's delegate targets btnFileReaderRun_Click. Replacing the button
                // through this property moves that subscription in one locked step.
                EventHandler handler = new EventHandler(this.btnFileReaderRun_Click);
                Button button = this._btnFileReaderRun;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFileReaderRun = value;
                button = this._btnFileReaderRun;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Button btnFileReaderBrowse
        {
            get
            {
                return this._btnFileReaderBrowse;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The browse button for the file reader folder has its own handler,
                // btnFileReaderBrowse_Click, and does not share the browse handlers of the other
                // groups.
                EventHandler handler = new EventHandler(this.btnFileReaderBrowse_Click);
                Button button = this._btnFileReaderBrowse;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnFileReaderBrowse = value;
                button = this._btnFileReaderBrowse;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual TextBox txtFileReaderFolder
        {
            get
            {
                return this._txtFileReaderFolder;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtFileReaderFolder = value;
            }
        }

        internal virtual Label Label21
        {
            get
            {
                return this._Label21;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label21 = value;
            }
        }

        internal virtual TabPage TabPage5
        {
            get
            {
                return this._TabPage5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._TabPage5 = value;
            }
        }

        /// <summary>
        /// This run button is routed to btnStart_Click, a handler whose name does not follow the
        /// property name as the others do. Look for btnStart_Click when tracing what this button
        /// does.
        /// </summary>
        internal virtual Button btnCodeSearchRun
        {
            get
            {
                return this._btnCodeSearchRun;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnStart_Click);
                Button button = this._btnCodeSearchRun;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnCodeSearchRun = value;
                button = this._btnCodeSearchRun;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual TextBox txtFolder
        {
            get
            {
                return this._txtFolder;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtFolder = value;
            }
        }

        /// <summary>
        /// This list box holds no subscription, so adding or removing items in it raises nothing in
        /// this dialog by itself; consumers must read its Items directly.
        /// </summary>
        internal virtual ListBox lstExcludeFolders
        {
            get
            {
                return this._lstExcludeFolders;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._lstExcludeFolders = value;
            }
        }

        internal virtual Label Label20
        {
            get
            {
                return this._Label20;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label20 = value;
            }
        }

        /// <summary>
        /// The check boxes are stored only, and no CheckedChanged handler is attached here, so
        /// their state matters only where other code reads Checked.
        /// </summary>
        internal virtual CheckBox chkCase
        {
            get
            {
                return this._chkCase;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._chkCase = value;
            }
        }

        internal virtual CheckBox chkSpaces
        {
            get
            {
                return this._chkSpaces;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._chkSpaces = value;
            }
        }

        internal virtual CheckBox chkSubFldrs
        {
            get
            {
                return this._chkSubFldrs;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._chkSubFldrs = value;
            }
        }

        /// <summary>
        /// The four language buttons (btnASP, btnCSNet, btnVBNet, btnVB6) each get their own
        /// handler through an identical setter, so any one of them can be replaced without
        /// affecting the other three.
        /// </summary>
        internal virtual Button btnASP
        {
            get
            {
                return this._btnASP;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnASP_Click);
                Button button = this._btnASP;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnASP = value;
                button = this._btnASP;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Button btnCSNet
        {
            get
            {
                return this._btnCSNet;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The delegate for btnCSNet_Click is created fresh here and matched by equality on
                // removal, the same as every other wired control in this class.
                EventHandler handler = new EventHandler(this.btnCSNet_Click);
                Button button = this._btnCSNet;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnCSNet = value;
                button = this._btnCSNet;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Button btnVBNet
        {
            get
            {
                return this._btnVBNet;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(this.btnVBNet_Click);
                Button button = this._btnVBNet;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnVBNet = value;
                button = this._btnVBNet;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }

        internal virtual Button btnVB6
        {
            get
            {
                return this._btnVB6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // As with the other wired setters, the delegate's target is this dialog, so
                // btnVB6_Click runs against this instance and its current controls, not against
                // the dialog that was active when the button was created.
                EventHandler handler = new EventHandler(this.btnVB6_Click);
                Button button = this._btnVB6;
                if (button != null)
                {
                    button.Click -= handler;
                }
                this._btnVB6 = value;
                button = this._btnVB6;
                if (button != null)
                {
                    button.Click += handler;
                }
            }
        }
    }
}
