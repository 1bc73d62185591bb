/*
 * Shows a borderless note window that edits one text note tied to a parent record key and table
 * name, and hands storage of the text to whoever subscribes to its save event. ShowStickyNote is
 * the entry point: it first saves any pending edit, then binds the note to a new key and table,
 * positions the window once through gForms.LocateMe, and shows it owned by the parent control. The
 * text box handlers set _isChanged, and SaveData clears it. Edits are saved when the pointer
 * leaves the form, when the close picture box is clicked, or when the note is shown again for
 * another record. Dragging the move picture box relocates the window using mouse offsets kept in
 * fields, and closing the form passes its location to gForms.LocateMeSave under a name built from
 * the table name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BaseCode6
{
    /// <summary>
    /// Each designer control is reached through a property whose setter moves event handlers from
    /// the old control to the new one, so assigning a control in InitializeComponent also wires its
    /// events.
    /// </summary>
    [DesignerGenerated()]
    internal class dlgStickyNote : Form
    {

        // F O R M   O V E R R I D E S 
#region Windows Form Designer generated code
        private IContainer components;

        /// <summary>
        /// Disposes the component container only on an explicit Dispose(true) and only if it
        /// exists; base.Dispose runs in finally so the form's own resources are released even if
        /// that throws.
        /// </summary>
        [DebuggerNonUserCode()]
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

        /// <summary>
        /// Builds the text box and three picture boxes and sets the form's initial layout;
        /// assigning them through the properties attaches their handlers, and
        /// BeginInit/SuspendLayout hold layout work until every property is set.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dlgStickyNote));
            txtNote = new TextBox();
            btnMove = new PictureBox();
            btnClose = new PictureBox();
            btnView = new PictureBox();
            ((ISupportInitialize)btnMove).BeginInit();
            ((ISupportInitialize)btnClose).BeginInit();
            ((ISupportInitialize)btnView).BeginInit();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            txtNote.AcceptsReturn = true;
            txtNote.BackColor = Color.FromArgb(255, 255, 128);
            txtNote.BorderStyle = BorderStyle.None;
            txtNote.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtNote.ForeColor = Color.Black;
            txtNote.Location = new Point(15, 52);
            txtNote.Multiline = true;
            txtNote.Name = "txtNote";
            txtNote.ScrollBars = ScrollBars.Vertical;
            txtNote.Size = new Size(198, 119);
            txtNote.TabIndex = 0;
            // 
            // btnMove
            // 
            btnMove.BackColor = Color.Transparent;
            btnMove.BackgroundImageLayout = ImageLayout.Zoom;
            btnMove.Cursor = Cursors.SizeAll;
            btnMove.Location = new Point(151, 12);
            btnMove.Name = "btnMove";
            btnMove.Size = new Size(27, 25);
            btnMove.TabIndex = 11;
            btnMove.TabStop = false;
            // 
            // btnClose
            // 
            btnClose.BackColor = Color.Transparent;
            btnClose.BackgroundImageLayout = ImageLayout.Zoom;
            btnClose.Cursor = Cursors.Hand;
            btnClose.Location = new Point(189, 12);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(27, 25);
            btnClose.TabIndex = 73;
            btnClose.TabStop = false;
            // 
            // btnView
            // 
            btnView.BackColor = Color.Transparent;
            btnView.BackgroundImageLayout = ImageLayout.Zoom;
            btnView.Cursor = Cursors.Hand;
            btnView.Location = new Point(10, 10);
            btnView.Name = "btnView";
            btnView.Size = new Size(55, 29);
            btnView.TabIndex = 74;
            btnView.TabStop = false;
            // 
            // dlgStickyNote
            // 
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Control;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(228, 188);
            this.ControlBox = false;
            this.Controls.Add(btnView);
            this.Controls.Add(btnClose);
            this.Controls.Add(txtNote);
            this.Controls.Add(btnMove);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 9f);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "dlgStickyNote";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Sticky Note";
            ((ISupportInitialize)btnMove).EndInit();
            ((ISupportInitialize)btnClose).EndInit();
            ((ISupportInitialize)btnView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
#endregion 
        /// <summary>
        /// The form-level handlers and field defaults are set before InitializeComponent builds the
        /// controls.
        /// </summary>
        public dlgStickyNote()
        {
            this.FormClosing += Me_FormClosing;
            this.MouseEnter += Me_MouseEnter;
            this.MouseLeave += dlgStickyNote_MouseLeave;
            // False makes the first ShowStickyNote call run the one-time positioning step.
            _isInitialized = false;
            _keyID = "";
            _isChanged = false;
            _formName = "";
            _parentTableName = "";
            _lastNote = "";
            _isLoaded = false;
            _allowEdit = true;
            _blnMoving = false;
            this.InitializeComponent();
        }
        // OTHER DECLARATIONS 
        private bool _isInitialized;
        /// <summary>
        /// Key of the parent record, passed to save subscribers as parentKeyID.
        /// </summary>
        private string _keyID;
        private bool _isChanged; // Indicates changes made.
        /// <summary>
        /// Table name plus "_Note", for example "Orders" gives "Orders_Note"; used as the name
        /// under which the window position is restored and saved.
        /// </summary>
        private string _formName;
        private string _parentTableName;
        /// <summary>
        /// Text as of the last SaveData call; btnOK_Click compares the box against it.
        /// </summary>
        private string _lastNote;
        private bool _isLoaded;
        private bool _allowEdit;
        /// <summary>
        /// True from a left MouseDown until a left MouseUp on btnMove, and gates Me_MouseMove.
        /// </summary>
        private bool _blnMoving;
        /// <summary>
        /// Pointer position at drag start, in btnMove client coordinates, since the mouse handlers
        /// are attached to btnMove.
        /// </summary>
        private int _mouseX;
        private int _mouseY;
        // E V E N T S 
        // Event raised when the note has closed.
        internal delegate void _StickyNotesCloseEventHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _StickyNotesCloseEventHandler _StickyNotesCloseEvent;

        /// <summary>
        /// Add and remove use a lock-free retry loop so concurrent subscribers cannot overwrite
        /// each other's changes to the delegate list.
        /// </summary>
        internal event _StickyNotesCloseEventHandler _StickyNotesClose
        {
            add
            {
                // This local deliberately shadows the field and holds the snapshot the loop
                // compares against.
                _StickyNotesCloseEventHandler _StickyNotesCloseEvent = default;
                var _StickyNotesCloseEvent_delegate = this._StickyNotesCloseEvent;
                do
                {
                    _StickyNotesCloseEvent = _StickyNotesCloseEvent_delegate;
                    var value_delegate = (_StickyNotesCloseEventHandler)System.Delegate.Combine(_StickyNotesCloseEvent, value);
                    // CompareExchange installs the combined delegate only if the field still
                    // equals the snapshot; otherwise it returns the newer value and the loop
                    // retries with it.
                    _StickyNotesCloseEvent_delegate = global::System.Threading.Interlocked.CompareExchange(ref this._StickyNotesCloseEvent, value_delegate, _StickyNotesCloseEvent);
                }
                while (!ReferenceEquals(_StickyNotesCloseEvent, _StickyNotesCloseEvent_delegate));
            }
            remove
            {
                _StickyNotesCloseEventHandler _StickyNotesCloseEvent = default;
                var _StickyNotesCloseEvent_delegate = this._StickyNotesCloseEvent;
                do
                {
                    _StickyNotesCloseEvent = _StickyNotesCloseEvent_delegate;
                    var value_delegate = (_StickyNotesCloseEventHandler)System.Delegate.Remove(_StickyNotesCloseEvent, value);
                    _StickyNotesCloseEvent_delegate = global::System.Threading.Interlocked.CompareExchange(ref this._StickyNotesCloseEvent, value_delegate, _StickyNotesCloseEvent);
                }
                while (!ReferenceEquals(_StickyNotesCloseEvent, _StickyNotesCloseEvent_delegate));
            }
        }
        // Event raised when the ViewAll button is clicked.
        internal delegate void _StickyNotesViewAllEventHandler(string tableName);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _StickyNotesViewAllEventHandler _StickyNotesViewAllEvent;

        /// <summary>
        /// Raised by btnView_Click with the parent table name only, not the record key.
        /// </summary>
        internal event _StickyNotesViewAllEventHandler _StickyNotesViewAll
        {
            add
            {
                _StickyNotesViewAllEventHandler _StickyNotesViewAllEvent = default;
                var _StickyNotesViewAllEvent_delegate = this._StickyNotesViewAllEvent;
                do
                {
                    _StickyNotesViewAllEvent = _StickyNotesViewAllEvent_delegate;
                    var value_delegate = (_StickyNotesViewAllEventHandler)System.Delegate.Combine(_StickyNotesViewAllEvent, value);
                    _StickyNotesViewAllEvent_delegate = global::System.Threading.Interlocked.CompareExchange(ref this._StickyNotesViewAllEvent, value_delegate, _StickyNotesViewAllEvent);
                }
                while (!ReferenceEquals(_StickyNotesViewAllEvent, _StickyNotesViewAllEvent_delegate));
            }
            remove
            {
                _StickyNotesViewAllEventHandler _StickyNotesViewAllEvent = default;
                var _StickyNotesViewAllEvent_delegate = this._StickyNotesViewAllEvent;
                do
                {
                    _StickyNotesViewAllEvent = _StickyNotesViewAllEvent_delegate;
                    var value_delegate = (_StickyNotesViewAllEventHandler)System.Delegate.Remove(_StickyNotesViewAllEvent, value);
                    _StickyNotesViewAllEvent_delegate = global::System.Threading.Interlocked.CompareExchange(ref this._StickyNotesViewAllEvent, value_delegate, _StickyNotesViewAllEvent);
                }
                while (!ReferenceEquals(_StickyNotesViewAllEvent, _StickyNotesViewAllEvent_delegate));
            }
        }
        // Event raised when a save operation is requested.
        internal delegate void _StickyNoteSaveEventHandler(string parentKeyID, string noteMessage, string tableName);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private _StickyNoteSaveEventHandler _StickyNoteSaveEvent;

        /// <summary>
        /// The only path by which note text leaves this form; subscribers receive key, text and
        /// table name.
        /// </summary>
        internal event _StickyNoteSaveEventHandler _StickyNoteSave
        {
            add
            {
                _StickyNoteSaveEventHandler _StickyNoteSaveEvent = default;
                var _StickyNoteSaveEvent_delegate = this._StickyNoteSaveEvent;
                do
                {
                    _StickyNoteSaveEvent = _StickyNoteSaveEvent_delegate;
                    var value_delegate = (_StickyNoteSaveEventHandler)System.Delegate.Combine(_StickyNoteSaveEvent, value);
                    _StickyNoteSaveEvent_delegate = global::System.Threading.Interlocked.CompareExchange(ref this._StickyNoteSaveEvent, value_delegate, _StickyNoteSaveEvent);
                }
                while (!ReferenceEquals(_StickyNoteSaveEvent, _StickyNoteSaveEvent_delegate));
            }
            remove
            {
                _StickyNoteSaveEventHandler _StickyNoteSaveEvent = default;
                var _StickyNoteSaveEvent_delegate = this._StickyNoteSaveEvent;
                do
                {
                    _StickyNoteSaveEvent = _StickyNoteSaveEvent_delegate;
                    var value_delegate = (_StickyNoteSaveEventHandler)System.Delegate.Remove(_StickyNoteSaveEvent, value);
                    _StickyNoteSaveEvent_delegate = global::System.Threading.Interlocked.CompareExchange(ref this._StickyNoteSaveEvent, value_delegate, _StickyNoteSaveEvent);
                }
                while (!ReferenceEquals(_StickyNoteSaveEvent, _StickyNoteSaveEvent_delegate));
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TextBox _txtNote;

        /// <summary>
        /// The Synchronized setter locks on the form instance while it detaches KeyPress and
        /// TextChanged from the old box and attaches them to the new one, so only the current box
        /// reports edits.
        /// </summary>
        internal virtual TextBox txtNote
        {
            get
            {
                return _txtNote;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler value_KeyPress = txtNote_KeyPress;
                EventHandler value_TextChanged = txtNote_TextChanged;
                TextBox withEventsField__txtNote = _txtNote;
                if (withEventsField__txtNote != null)
                {
                    withEventsField__txtNote.KeyPress -= value_KeyPress;
                    withEventsField__txtNote.TextChanged -= value_TextChanged;
                }

                _txtNote = value;
                withEventsField__txtNote = _txtNote;
                if (withEventsField__txtNote != null)
                {
                    withEventsField__txtNote.KeyPress += value_KeyPress;
                    withEventsField__txtNote.TextChanged += value_TextChanged;
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PictureBox _btnMove;

        /// <summary>
        /// Click and all three drag handlers are bound to this picture box, not to the form, so
        /// dragging works only when it starts on btnMove.
        /// </summary>
        internal virtual PictureBox btnMove
        {
            get
            {
                return _btnMove;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnMove_Click;
                MouseEventHandler value_MouseDown = Me_MouseDown;
                MouseEventHandler value_MouseUp = Me_MouseUp;
                MouseEventHandler value_MouseMove = Me_MouseMove;
                PictureBox withEventsField__btnMove = _btnMove;
                if (withEventsField__btnMove != null)
                {
                    withEventsField__btnMove.Click -= value_Click;
                    withEventsField__btnMove.MouseDown -= value_MouseDown;
                    withEventsField__btnMove.MouseUp -= value_MouseUp;
                    withEventsField__btnMove.MouseMove -= value_MouseMove;
                }

                _btnMove = value;
                withEventsField__btnMove = _btnMove;
                if (withEventsField__btnMove != null)
                {
                    withEventsField__btnMove.Click += value_Click;
                    withEventsField__btnMove.MouseDown += value_MouseDown;
                    withEventsField__btnMove.MouseUp += value_MouseUp;
                    withEventsField__btnMove.MouseMove += value_MouseMove;
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PictureBox _btnClose;

        internal virtual PictureBox btnClose
        {
            get
            {
                return _btnClose;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The close picture box is wired to btnOK_Click, which saves and then raises the
                // close event.
                EventHandler value_Click = btnOK_Click;
                PictureBox withEventsField__btnClose = _btnClose;
                if (withEventsField__btnClose != null)
                {
                    withEventsField__btnClose.Click -= value_Click;
                }

                _btnClose = value;
                withEventsField__btnClose = _btnClose;
                if (withEventsField__btnClose != null)
                {
                    withEventsField__btnClose.Click += value_Click;
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PictureBox _btnView;

        internal virtual PictureBox btnView
        {
            get
            {
                return _btnView;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnView_Click;
                PictureBox withEventsField__btnView = _btnView;
                if (withEventsField__btnView != null)
                {
                    withEventsField__btnView.Click -= value_Click;
                }

                _btnView = value;
                withEventsField__btnView = _btnView;
                if (withEventsField__btnView != null)
                {
                    withEventsField__btnView.Click += value_Click;
                }
            }
        }


        // F U N C T I O N S   /   S U B S


        // Shows form.
        internal void ShowStickyNote(ref Control parentCtrl, string parentKeyID, string noteMessage, string parentTableName, bool allowEdit)
        {
            // Order matters: pending text is saved under the old key before the key, table and
            // text are replaced, and the changed flag is cleared only after the new text has been
            // set.
            try
            {
                // Make sure it's double buffered.
                this.DoubleBuffered = true;
                this.BackColor = Color.FromArgb(99, 150, 41);
                // With TransparencyKey equal to BackColor, pixels of exactly this green become
                // see-through, so the background image's shape forms the visible window once the
                // border is removed.
                this.TransparencyKey = this.BackColor;
                this.FormBorderStyle = FormBorderStyle.None;
                // Save any changes.
                if (_isChanged)
                {
                    // Without this, switching records would drop unsaved edits or store them under
                    // the new key.
                    SaveData();
                }
                _isLoaded = false;
                // The name is rebuilt each call, so the name used on closing is that of the most
                // recent table.
                _formName = parentTableName + "_Note";
                _parentTableName = parentTableName;
                _keyID = parentKeyID;
                _allowEdit = allowEdit;
                // First time setup.
                if (!_isInitialized)
                {
                    btnClose.Text = "Close";
                    Form frmForm = this;
                    // Runs only once per form instance; later calls for other tables keep the
                    // current position instead of looking it up again.
                    gForms.LocateMe(ref frmForm, false, _formName, false, false);
                    _isInitialized = true;
                }
                // Setup the note text.
                var _with1 = this.txtNote;
                _with1.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
                _with1.ForeColor = System.Drawing.Color.Black;
                // A read-only note is drawn red on bisque so it stands apart from the editable
                // yellow style.
                if (_allowEdit == false)
                {
                    _with1.BackColor = System.Drawing.Color.Bisque;
                    _with1.ForeColor = System.Drawing.Color.Red;
                }
                txtNote.ReadOnly = !_allowEdit;
                _with1.Text = noteMessage;
                // Place the cursor at the end of the text
                txtNote.SelectionLength = 0;
                // Puts the caret after the last character; a 12-character note gives
                // SelectionStart 12.
                txtNote.SelectionStart = txtNote.Text.Length;
                // Show note and then position, unless it's already visible.
                if (!this.Visible)
                {
                    // Show is called only while hidden; an already visible note just receives the
                    // new contents in place.
                    Show(parentCtrl);
                }
                _isChanged = false;
                _isLoaded = true;
            }
            catch (Exception ex)
            {
                // Errors are logged through gLogs.WriteToLog and not rethrown; a failure partway
                // leaves _isLoaded false and _isChanged possibly still true.
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }


        // Sets changed flag.
        private void txtNote_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires for character keys before the text changes, so the flag is set even
            // when a key leaves the text unchanged.
            _isChanged = true;
        }

        // Sets change flags.
        private void txtNote_TextChanged(object sender, EventArgs e)
        {
            // Also fires on code assignments to Text, which is why callers clear the flag after
            // loading.
            _isChanged = true;
        }

        // Saves data.
        private void SaveData()
        {
            try
            {
                // Updated before the event so a later close compares against the text just handed
                // out.
                _lastNote = txtNote.Text;
                // With no subscriber nothing is stored but the flag is still cleared; if a
                // subscriber throws, the flag stays set and the next mouse-leave or close tries
                // again.
                _StickyNoteSaveEvent?.Invoke(_keyID, txtNote.Text, _parentTableName);
                _isChanged = false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        // View all notes.
        private void btnView_Click(object sender, EventArgs e)
        {
            _StickyNotesViewAllEvent?.Invoke(_parentTableName);
        }

        // Form is closing, save its location.
        private void Me_FormClosing(object sender, FormClosingEventArgs e)
        {
            System.Windows.Forms.Form argfrmForm = this;
            // If ShowStickyNote never ran, _formName is still empty when the location is saved.
            gForms.LocateMeSave(ref argfrmForm, _formName);
        }

        // Sets focus to form.
        private void Me_MouseEnter(object sender, EventArgs e)
        {
            // Activates the note as soon as the pointer enters, so typing goes to it without a
            // click.
            this.Select();
        }

        // Mouse left the form, save any changes.
        private void dlgStickyNote_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Save any changes.
                if (_isChanged)
                {
                    // Auto-save point; WinForms can raise MouseLeave on the form when the pointer
                    // moves onto one of its child controls, so this may run often while editing.
                    SaveData();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        // OK button.
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Save any changes.
                if (_isChanged | Operators.CompareString(_lastNote, txtNote.Text, false) != 0)
                {
                    SaveData();
                }
                // Raised whether or not a save happened; this handler neither closes nor hides the
                // form, leaving that to subscribers.
                _StickyNotesCloseEvent?.Invoke();

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                gLogs.WriteToLog(ref ex, true, "");
                ProjectData.ClearProjectError();
            }
        }

        // Nothing to do.
        private void btnMove_Click(object sender, EventArgs e)
        {
        }

        // MouseDown
        private void Me_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                // Only the left button starts a drag, recording where in btnMove it was pressed.
                if (e.Button == MouseButtons.Left)
                {
                    _blnMoving = true;
                    _mouseX = e.X;
                    _mouseY = e.Y;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only recorded in ProjectData, not written to the log.
                ProjectData.SetProjectError(ex);
            }
        }

        // MouseUp
        private void Me_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                if (e.Button == MouseButtons.Left)
                {
                    _blnMoving = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }

        // MouseMove
        private void Me_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ProjectData.ClearProjectError();
                // Only called when moving.
                if (_blnMoving)
                {
                    Point _Point = new Point();
                    // Move Left to current position and then Up to current position
                    _Point.X = checked(Location.X + (e.X - _mouseX));
                    // checked turns an int overflow into an OverflowException, which the catch
                    // below absorbs, leaving the location unchanged.
                    _Point.Y = checked(Location.Y + (e.Y - _mouseY));
                    this.Location = _Point;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
            }
        }
    }
}
