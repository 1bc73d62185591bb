/*
 * Runs a two-player tic-tac-toe game in a modal dialog built on baseDlg, with nine buttons as the
 * board and text boxes for the running totals. InitializeComponent creates the controls, and each
 * board button's property setter attaches BTN_Click as the button is assigned, so clicks work once
 * construction finishes. A click flows from BTN_Click to TTTButton_Click, which marks the square
 * for the current player, flips _whichTurn and calls CheckForWinner; a win goes through
 * EndTheGame, and both wins and draws end in ResetTheBoard, which clears the squares and copies
 * the counters into the text boxes. The board's state lives only in the nine button texts, while
 * turn, winner and totals live in the shared int fields.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// DesignerGenerated marks the class for the Windows Forms designer; controls are exposed as
    /// properties so that assigning a control can also attach or detach its event handlers.
    /// </summary>
    [DesignerGenerated()]
    internal class dlgTicTacToe : baseDlg
    {

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if disposing the component container
            // throws.
            try
            {
                // disposing is false when called from a finalizer, where managed objects must not
                // be touched; the null check skips the container when none was created.
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds and places every control. The board buttons and btnOK are assigned through their
        /// properties, which is what attaches the click handlers; the text boxes and labels go
        /// straight to fields and get no handlers. Board cells sit in TableLayoutPanel2 columns 4–6
        /// and rows 1–3, so a button's index is (row − 1) * 3 + (column − 4). For example, btnTTT5
        /// at column 6, row 2 gives 1 * 3 + 2 = 5. The Suspend/ResumeLayout pairs stop the panels
        /// relaying out after every property change.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(dlgTicTacToe));
            btnTTT7 = new Button();
            btnTTT8 = new Button();
            _txtDraws = new TextBox();
            btnTTT5 = new Button();
            btnTTT4 = new Button();
            _txtGames = new TextBox();
            btnTTT3 = new Button();
            _txtScore2 = new TextBox();
            btnTTT6 = new Button();
            _lblTurn = new Label();
            _lbl4 = new Label();
            _lbl3 = new Label();
            _lbl2 = new Label();
            _txtScore1 = new TextBox();
            _lbl1 = new Label();
            btnTTT2 = new Button();
            btnTTT1 = new Button();
            btnTTT0 = new Button();
            _Label14 = new Label();
            _TableLayoutPanel2 = new TableLayoutPanel();
            _TableLayoutPanel3 = new TableLayoutPanel();
            _ToolStrip2 = new ToolStrip();
            btnOK = new ToolStripButton();
            _TableLayoutPanel2.SuspendLayout();
            _TableLayoutPanel3.SuspendLayout();
            _ToolStrip2.SuspendLayout();
            SuspendLayout();
            // 
            // btnTTT7
            // 
            btnTTT7.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT7.Location = new Point(236, 154);
            btnTTT7.Name = "btnTTT7";
            btnTTT7.Size = new Size(50, 55);
            btnTTT7.TabIndex = 42;
            btnTTT7.UseVisualStyleBackColor = true;
            // 
            // btnTTT8
            // 
            btnTTT8.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT8.Location = new Point(292, 154);
            btnTTT8.Name = "btnTTT8";
            btnTTT8.Size = new Size(50, 55);
            btnTTT8.TabIndex = 43;
            btnTTT8.UseVisualStyleBackColor = true;
            // 
            // txtDraws
            // 
            _txtDraws.BackColor = Color.WhiteSmoke;
            _txtDraws.BorderStyle = BorderStyle.FixedSingle;
            _txtDraws.ForeColor = Color.Black;
            _txtDraws.Location = new Point(62, 84);
            _txtDraws.Name = "txtDraws";
            _txtDraws.Size = new Size(66, 21);
            _txtDraws.TabIndex = 40;
            _txtDraws.TextAlign = HorizontalAlignment.Right;
            // 
            // btnTTT5
            // 
            btnTTT5.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT5.Location = new Point(292, 93);
            btnTTT5.Name = "btnTTT5";
            btnTTT5.Size = new Size(50, 55);
            btnTTT5.TabIndex = 39;
            btnTTT5.UseVisualStyleBackColor = true;
            // 
            // btnTTT4
            // 
            btnTTT4.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT4.Location = new Point(236, 93);
            btnTTT4.Name = "btnTTT4";
            btnTTT4.Size = new Size(50, 55);
            btnTTT4.TabIndex = 37;
            btnTTT4.UseVisualStyleBackColor = true;
            // 
            // txtGames
            // 
            _txtGames.BackColor = Color.WhiteSmoke;
            _txtGames.BorderStyle = BorderStyle.FixedSingle;
            _txtGames.ForeColor = Color.Black;
            _txtGames.Location = new Point(62, 57);
            _txtGames.Name = "txtGames";
            _txtGames.Size = new Size(66, 21);
            _txtGames.TabIndex = 38;
            _txtGames.TextAlign = HorizontalAlignment.Right;
            // 
            // btnTTT3
            // 
            btnTTT3.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT3.Location = new Point(180, 93);
            btnTTT3.Name = "btnTTT3";
            btnTTT3.Size = new Size(50, 55);
            btnTTT3.TabIndex = 35;
            btnTTT3.UseVisualStyleBackColor = true;
            // 
            // txtScore2
            // 
            _txtScore2.BackColor = Color.WhiteSmoke;
            _txtScore2.BorderStyle = BorderStyle.FixedSingle;
            _txtScore2.ForeColor = Color.Black;
            _txtScore2.Location = new Point(62, 30);
            _txtScore2.Name = "txtScore2";
            _txtScore2.Size = new Size(66, 21);
            _txtScore2.TabIndex = 36;
            _txtScore2.TextAlign = HorizontalAlignment.Right;
            // 
            // btnTTT6
            // 
            btnTTT6.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT6.Location = new Point(180, 154);
            btnTTT6.Name = "btnTTT6";
            btnTTT6.Size = new Size(50, 55);
            btnTTT6.TabIndex = 41;
            btnTTT6.UseVisualStyleBackColor = true;
            // 
            // lblTurn
            // 
            _lblTurn.Anchor = AnchorStyles.None;
            _lblTurn.AutoSize = true;
            _lblTurn.BackColor = Color.Transparent;
            _TableLayoutPanel2.SetColumnSpan(_lblTurn, 6);
            _lblTurn.Font = new Font("Arial", 9.0f, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            _lblTurn.Location = new Point(37, 242);
            _lblTurn.Name = "lblTurn";
            _lblTurn.Size = new Size(290, 15);
            _lblTurn.TabIndex = 27;
            _lblTurn.Text = "Player O - Your Turn Now... Player X - You're up next!";
            _lblTurn.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl4
            // 
            _lbl4.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            _lbl4.AutoSize = true;
            _lbl4.BackColor = Color.Transparent;
            _lbl4.Location = new Point(3, 87);
            _lbl4.Name = "lbl4";
            _lbl4.Size = new Size(53, 15);
            _lbl4.TabIndex = 33;
            _lbl4.Text = "Draws";
            // 
            // lbl3
            // 
            _lbl3.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            _lbl3.AutoSize = true;
            _lbl3.BackColor = Color.Transparent;
            _lbl3.Location = new Point(3, 60);
            _lbl3.Name = "lbl3";
            _lbl3.Size = new Size(53, 15);
            _lbl3.TabIndex = 32;
            _lbl3.Text = "Games";
            // 
            // lbl2
            // 
            _lbl2.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            _lbl2.AutoSize = true;
            _lbl2.BackColor = Color.Transparent;
            _lbl2.Location = new Point(3, 33);
            _lbl2.Name = "lbl2";
            _lbl2.Size = new Size(53, 15);
            _lbl2.TabIndex = 29;
            _lbl2.Text = "Player X";
            // 
            // txtScore1
            // 
            _txtScore1.BackColor = Color.WhiteSmoke;
            _txtScore1.BorderStyle = BorderStyle.FixedSingle;
            _txtScore1.ForeColor = Color.Black;
            _txtScore1.Location = new Point(62, 3);
            _txtScore1.Name = "txtScore1";
            _txtScore1.Size = new Size(66, 21);
            _txtScore1.TabIndex = 28;
            _txtScore1.TextAlign = HorizontalAlignment.Right;
            // 
            // lbl1
            // 
            _lbl1.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right);
            _lbl1.AutoSize = true;
            _lbl1.BackColor = Color.Transparent;
            _lbl1.Location = new Point(3, 6);
            _lbl1.Name = "lbl1";
            _lbl1.Size = new Size(53, 15);
            _lbl1.TabIndex = 26;
            _lbl1.Text = "Player O";
            // 
            // btnTTT2
            // 
            btnTTT2.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT2.Location = new Point(292, 32);
            btnTTT2.Name = "btnTTT2";
            btnTTT2.Size = new Size(50, 55);
            btnTTT2.TabIndex = 34;
            btnTTT2.UseVisualStyleBackColor = true;
            // 
            // btnTTT1
            // 
            btnTTT1.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT1.Location = new Point(236, 32);
            btnTTT1.Name = "btnTTT1";
            btnTTT1.Size = new Size(50, 55);
            btnTTT1.TabIndex = 31;
            btnTTT1.UseVisualStyleBackColor = true;
            // 
            // btnTTT0
            // 
            btnTTT0.Font = new Font("Microsoft Sans Serif", 24.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnTTT0.Location = new Point(180, 32);
            btnTTT0.Name = "btnTTT0";
            btnTTT0.Size = new Size(50, 55);
            btnTTT0.TabIndex = 30;
            btnTTT0.UseVisualStyleBackColor = true;
            // 
            // Label14
            // 
            _Label14.Anchor = AnchorStyles.Left;
            _Label14.AutoSize = true;
            _Label14.BackColor = Color.Transparent;
            _TableLayoutPanel2.SetColumnSpan(_Label14, 3);
            _Label14.Font = new Font("Microsoft Sans Serif", 18.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _Label14.Location = new Point(3, 0);
            _Label14.Name = "Label14";
            _Label14.Size = new Size(132, 29);
            _Label14.TabIndex = 24;
            _Label14.Text = "TicTacToe";
            // 
            // TableLayoutPanel2
            // 
            _TableLayoutPanel2.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            _TableLayoutPanel2.BackColor = Color.Transparent;
            _TableLayoutPanel2.ColumnCount = 8;
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0f));
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0f));
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel2.Controls.Add(_TableLayoutPanel3, 1, 1);
            _TableLayoutPanel2.Controls.Add(_lblTurn, 1, 5);
            _TableLayoutPanel2.Controls.Add(btnTTT8, 6, 3);
            _TableLayoutPanel2.Controls.Add(btnTTT7, 5, 3);
            _TableLayoutPanel2.Controls.Add(btnTTT0, 4, 1);
            _TableLayoutPanel2.Controls.Add(btnTTT6, 4, 3);
            _TableLayoutPanel2.Controls.Add(btnTTT1, 5, 1);
            _TableLayoutPanel2.Controls.Add(btnTTT2, 6, 1);
            _TableLayoutPanel2.Controls.Add(_Label14, 0, 0);
            _TableLayoutPanel2.Controls.Add(btnTTT4, 5, 2);
            _TableLayoutPanel2.Controls.Add(btnTTT5, 6, 2);
            _TableLayoutPanel2.Controls.Add(btnTTT3, 4, 2);
            _TableLayoutPanel2.Location = new Point(22, 63);
            _TableLayoutPanel2.Name = "TableLayoutPanel2";
            _TableLayoutPanel2.RowCount = 7;
            _TableLayoutPanel2.RowStyles.Add(new RowStyle());
            _TableLayoutPanel2.RowStyles.Add(new RowStyle());
            _TableLayoutPanel2.RowStyles.Add(new RowStyle());
            _TableLayoutPanel2.RowStyles.Add(new RowStyle());
            _TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25.0f));
            _TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 25.0f));
            _TableLayoutPanel2.RowStyles.Add(new RowStyle());
            _TableLayoutPanel2.Size = new Size(382, 290);
            _TableLayoutPanel2.TabIndex = 44;
            // 
            // TableLayoutPanel3
            // 
            _TableLayoutPanel3.Anchor = AnchorStyles.None;
            _TableLayoutPanel3.AutoSize = true;
            _TableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _TableLayoutPanel3.BackColor = Color.Transparent;
            _TableLayoutPanel3.ColumnCount = 2;
            _TableLayoutPanel2.SetColumnSpan(_TableLayoutPanel3, 2);
            _TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            _TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0f));
            _TableLayoutPanel3.Controls.Add(_lbl1, 0, 0);
            _TableLayoutPanel3.Controls.Add(_lbl2, 0, 1);
            _TableLayoutPanel3.Controls.Add(_lbl4, 0, 3);
            _TableLayoutPanel3.Controls.Add(_txtDraws, 1, 3);
            _TableLayoutPanel3.Controls.Add(_lbl3, 0, 2);
            _TableLayoutPanel3.Controls.Add(_txtGames, 1, 2);
            _TableLayoutPanel3.Controls.Add(_txtScore2, 1, 1);
            _TableLayoutPanel3.Controls.Add(_txtScore1, 1, 0);
            _TableLayoutPanel3.Location = new Point(23, 66);
            _TableLayoutPanel3.Name = "TableLayoutPanel3";
            _TableLayoutPanel3.RowCount = 4;
            _TableLayoutPanel2.SetRowSpan(_TableLayoutPanel3, 3);
            _TableLayoutPanel3.RowStyles.Add(new RowStyle());
            _TableLayoutPanel3.RowStyles.Add(new RowStyle());
            _TableLayoutPanel3.RowStyles.Add(new RowStyle());
            _TableLayoutPanel3.RowStyles.Add(new RowStyle());
            _TableLayoutPanel3.Size = new Size(131, 108);
            _TableLayoutPanel3.TabIndex = 45;
            // 
            // ToolStrip2
            // 
            _ToolStrip2.Items.AddRange(new ToolStripItem[] { _btnOK });
            _ToolStrip2.Location = new Point(0, 0);
            _ToolStrip2.Name = "ToolStrip2";
            _ToolStrip2.Size = new Size(410, 25);
            _ToolStrip2.TabIndex = 45;
            _ToolStrip2.Text = "ToolStrip2";
            // 
            // btnOK
            // 
            _btnOK.Font = new Font("Arial", 9.0f);
            _btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            _btnOK.ImageTransparentColor = Color.Magenta;
            _btnOK.Name = "btnOK";
            _btnOK.Size = new Size(60, 22);
            _btnOK.Text = "Close";
            // 
            // dlgTicTacToe
            // 
            AutoScaleDimensions = new SizeF(96.0f, 96.0f);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(410, 362);
            Controls.Add(_ToolStrip2);
            Controls.Add(_TableLayoutPanel2);
            DoubleBuffered = true;
            Font = new Font("Arial", 9.0f);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "dlgTicTacToe";
            Text = "Let's Play!";
            _TableLayoutPanel2.ResumeLayout(false);
            _TableLayoutPanel2.PerformLayout();
            _TableLayoutPanel3.ResumeLayout(false);
            _TableLayoutPanel3.PerformLayout();
            _ToolStrip2.ResumeLayout(false);
            _ToolStrip2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Bottom-middle board cell. The setter pattern here is shared by all nine board buttons:
        /// it moves the BTN_Click subscription from the old button to the new one, so exactly one
        /// live button per cell feeds the game.
        /// </summary>
        internal virtual Button btnTTT7
        {
            get
            {
                return __btnTTT7;
            }

            // Synchronized locks on the form instance for the whole setter, so two assignments
            // cannot interleave their detach and attach steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate still works for removal, because delegates compare equal when
                // they share the same target and method.
                EventHandler eventHandler = BTN_Click;
                // Detaching from the old button means a replaced button no longer places marks on
                // the board.
                if (__btnTTT7 is object)
                {
                    __btnTTT7.Click -= eventHandler;
                }

                // Assigning null leaves the cell with no button and no handler; the second check
                // skips attaching in that case.
                __btnTTT7 = value;
                if (__btnTTT7 is object)
                {
                    __btnTTT7.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT7;
        /// <summary>
        /// Bottom-right board cell, index 8; same handler wiring as btnTTT7.
        /// </summary>
        internal virtual Button btnTTT8
        {
            get
            {
                return __btnTTT8;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT8 is object)
                {
                    __btnTTT8.Click -= eventHandler;
                }

                __btnTTT8 = value;
                if (__btnTTT8 is object)
                {
                    __btnTTT8.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT8;

        /// <summary>
        /// AccessedThroughProperty ties this field to the txtDraws property name. The box shows
        /// _ctrDraws and is only written by ResetTheBoard.
        /// </summary>
        [AccessedThroughProperty("txtDraws")]
        private TextBox _txtDraws;

        /// <summary>
        /// Plain wrapper: the setter only stores the box and attaches no events.
        /// </summary>
        internal virtual TextBox txtDraws
        {
            get
            {
                return _txtDraws;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtDraws = value;
            }
        }

        /// <summary>
        /// Middle-right board cell, index 5; same handler wiring as btnTTT7.
        /// </summary>
        internal virtual Button btnTTT5
        {
            get
            {
                return __btnTTT5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT5 is object)
                {
                    __btnTTT5.Click -= eventHandler;
                }

                __btnTTT5 = value;
                if (__btnTTT5 is object)
                {
                    __btnTTT5.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT5;
        /// <summary>
        /// Centre board cell, index 4. It lies on four of the eight winning lines checked in
        /// CheckForWinner.
        /// </summary>
        internal virtual Button btnTTT4
        {
            get
            {
                return __btnTTT4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT4 is object)
                {
                    __btnTTT4.Click -= eventHandler;
                }

                __btnTTT4 = value;
                if (__btnTTT4 is object)
                {
                    __btnTTT4.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT4;

        /// <summary>
        /// Shows _ctrGames, the total of wins plus draws, once ResetTheBoard has run.
        /// </summary>
        [AccessedThroughProperty("txtGames")]
        private TextBox _txtGames;

        internal virtual TextBox txtGames
        {
            get
            {
                return _txtGames;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtGames = value;
            }
        }

        /// <summary>
        /// Middle-left board cell, index 3; same handler wiring as btnTTT7.
        /// </summary>
        internal virtual Button btnTTT3
        {
            get
            {
                return __btnTTT3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT3 is object)
                {
                    __btnTTT3.Click -= eventHandler;
                }

                __btnTTT3 = value;
                if (__btnTTT3 is object)
                {
                    __btnTTT3.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT3;

        /// <summary>
        /// Shows _player2Wins, the Player X score, next to the "Player X" label.
        /// </summary>
        [AccessedThroughProperty("txtScore2")]
        private TextBox _txtScore2;

        internal virtual TextBox txtScore2
        {
            get
            {
                return _txtScore2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtScore2 = value;
            }
        }

        /// <summary>
        /// Bottom-left board cell, index 6; same handler wiring as btnTTT7.
        /// </summary>
        internal virtual Button btnTTT6
        {
            get
            {
                return __btnTTT6;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT6 is object)
                {
                    __btnTTT6.Click -= eventHandler;
                }

                __btnTTT6 = value;
                if (__btnTTT6 is object)
                {
                    __btnTTT6.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT6;

        /// <summary>
        /// Turn banner. TTTButton_Click rewrites it after each move; its designer text matches the
        /// starting state, where O moves first.
        /// </summary>
        [AccessedThroughProperty("lblTurn")]
        private Label _lblTurn;

        internal virtual Label lblTurn
        {
            get
            {
                return _lblTurn;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblTurn = value;
            }
        }

        [AccessedThroughProperty("lbl4")]
        private Label _lbl4;

        internal virtual Label lbl4
        {
            get
            {
                return _lbl4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl4 = value;
            }
        }

        [AccessedThroughProperty("lbl3")]
        private Label _lbl3;

        internal virtual Label lbl3
        {
            get
            {
                return _lbl3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl3 = value;
            }
        }

        [AccessedThroughProperty("lbl2")]
        private Label _lbl2;

        internal virtual Label lbl2
        {
            get
            {
                return _lbl2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl2 = value;
            }
        }

        /// <summary>
        /// Shows _player1Wins, the Player O score, next to the "Player O" label.
        /// </summary>
        [AccessedThroughProperty("txtScore1")]
        private TextBox _txtScore1;

        internal virtual TextBox txtScore1
        {
            get
            {
                return _txtScore1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtScore1 = value;
            }
        }

        [AccessedThroughProperty("lbl1")]
        private Label _lbl1;

        internal virtual Label lbl1
        {
            get
            {
                return _lbl1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl1 = value;
            }
        }

        /// <summary>
        /// Top-right board cell, index 2; same handler wiring as btnTTT7.
        /// </summary>
        internal virtual Button btnTTT2
        {
            get
            {
                return __btnTTT2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT2 is object)
                {
                    __btnTTT2.Click -= eventHandler;
                }

                __btnTTT2 = value;
                if (__btnTTT2 is object)
                {
                    __btnTTT2.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT2;
        /// <summary>
        /// Top-middle board cell, index 1; same handler wiring as btnTTT7.
        /// </summary>
        internal virtual Button btnTTT1
        {
            get
            {
                return __btnTTT1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT1 is object)
                {
                    __btnTTT1.Click -= eventHandler;
                }

                __btnTTT1 = value;
                if (__btnTTT1 is object)
                {
                    __btnTTT1.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT1;
        /// <summary>
        /// Top-left board cell, index 0; same handler wiring as btnTTT7.
        /// </summary>
        internal virtual Button btnTTT0
        {
            get
            {
                return __btnTTT0;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = BTN_Click;
                if (__btnTTT0 is object)
                {
                    __btnTTT0.Click -= eventHandler;
                }

                __btnTTT0 = value;
                if (__btnTTT0 is object)
                {
                    __btnTTT0.Click += eventHandler;
                }
            }
        }

        private Button __btnTTT0;

        [AccessedThroughProperty("Label14")]
        private Label _Label14;

        internal virtual Label Label14
        {
            get
            {
                return _Label14;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label14 = value;
            }
        }

        [AccessedThroughProperty("TableLayoutPanel2")]
        private TableLayoutPanel _TableLayoutPanel2;

        internal virtual TableLayoutPanel TableLayoutPanel2
        {
            get
            {
                return _TableLayoutPanel2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel2 = value;
            }
        }

        [AccessedThroughProperty("TableLayoutPanel3")]
        private TableLayoutPanel _TableLayoutPanel3;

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

        [AccessedThroughProperty("ToolStrip2")]
        private ToolStrip _ToolStrip2;

        internal virtual ToolStrip ToolStrip2
        {
            get
            {
                return _ToolStrip2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStrip2 = value;
            }
        }

        [AccessedThroughProperty("btnOK")]
        private ToolStripButton _btnOK;

        /// <summary>
        /// The toolbar's "Close" button. Its setter wires btnOK_Click with the same
        /// detach-then-attach pattern as the board buttons.
        /// </summary>
        internal virtual ToolStripButton btnOK
        {
            get
            {
                return _btnOK;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnOK_Click;
                if (_btnOK is object)
                {
                    _btnOK.Click -= eventHandler;
                }

                _btnOK = value;
                if (_btnOK is object)
                {
                    _btnOK.Click += eventHandler;
                }
            }
        }

        /// <summary>
        /// 1 means Player O moves next and 2 means Player X. It is never reset between games, so
        /// play keeps alternating.
        /// </summary>
        int _whichTurn;
        /// <summary>
        /// 0 means no winner, 1 means O and 2 means X. CheckForWinner sets it, EndTheGame reads it,
        /// and it goes back to 0 after each board reset.
        /// </summary>
        int _winner;
        /// <summary>
        /// Player O's win count, shown in txtScore1.
        /// </summary>
        int _player1Wins;
        /// <summary>
        /// Player X's win count, shown in txtScore2.
        /// </summary>
        int _player2Wins;
        /// <summary>
        /// Count of filled boards with no line, shown in txtDraws.
        /// </summary>
        int _ctrDraws;
        /// <summary>
        /// Finished games: EndTheGame adds wins here and CheckForWinner adds draws.
        /// </summary>
        int _ctrGames;

        /// <summary>
        /// The counters are set before InitializeComponent, so O moves first. The score boxes stay
        /// blank until ResetTheBoard first runs at the end of a game.
        /// </summary>
        public dlgTicTacToe() : base()
        {
            FormClosing += dlgTicTacToe_FormClosing;
            _whichTurn = 1;
            _winner = 0;
            _player1Wins = 0;
            _player2Wins = 0;
            _ctrDraws = 0;
            _ctrGames = 0;
            InitializeComponent();
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. Any exception is written to the error log
        /// with its message and stack trace rather than passed to the caller.
        /// </summary>
        internal void ShowTicTacToeGame()
        {
            try
            {
                // _myName is not declared in this class; it is set before ShowDialog so it holds
                // this value while the dialog is open.
                _myName = "TicTacToe.";
                ShowDialog();
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("ShowTicTacToeGame Failed:" + Constants.vbCrLf + ex.Message + Constants.vbCrLf + ex.ToString(), Conversions.ToString(true), false);
            }
        }

        /// <summary>
        /// Runs on every close, including the one triggered by btnOK_Click setting DialogResult.
        /// </summary>
        private void dlgTicTacToe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A ref argument needs a variable of type Form, so the form is copied into the local C
            // first.
            Form C = this;
            gForms.LocateMeSave(ref C, "");
        }

        /// <summary>
        /// Starts a fresh match: O to move and all totals at zero. ResetTheBoard then empties the
        /// squares and writes the zeros into the text boxes.
        /// </summary>
        private void ClearTicTacToe()
        {
            try
            {
                _whichTurn = 1;
                _ctrGames = 0;
                _player1Wins = 0;
                _player2Wins = 0;
                _ctrDraws = 0;
                ResetTheBoard();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Shared Click handler for all nine board buttons. It turns the sender back into a cell
        /// index and hands it to TTTButton_Click.
        /// </summary>
        private void BTN_Click(object sender, System.EventArgs e)
        {
            try
            {
                int intBtnIndex = 0;
                Button Btn = (Button)sender;
                // The index is the last character of the control's Name; for example, "btnTTT7"
                // gives "7", which becomes 7. This only works because every board name ends in a
                // single digit from 0 to 8.
                intBtnIndex = Conversions.ToInteger(Btn.Name.Substring(Btn.Name.Length - 1, 1));
                TTTButton_Click(intBtnIndex);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Places the current player's mark in the cell at btnIndex, passes the turn to the other
        /// player, then checks the board. The order matters: the mark has to be on the board before
        /// CheckForWinner reads the button texts.
        /// </summary>
        private void TTTButton_Click(int btnIndex)
        {
            string P = "O";
            try
            {
                if ((_whichTurn == 1))
                {
                    P = "O";
                }
                else
                {
                    P = "X";
                }

                // Disabling the clicked button keeps a square from being played twice;
                // ResetTheBoard enables it again.
                switch (btnIndex)
                {
                    case 0:
                        {
                            btnTTT0.Text = P;
                            btnTTT0.Enabled = false;
                            break;
                        }

                    case 1:
                        {
                            btnTTT1.Text = P;
                            btnTTT1.Enabled = false;
                            break;
                        }

                    case 2:
                        {
                            btnTTT2.Text = P;
                            btnTTT2.Enabled = false;
                            break;
                        }

                    case 3:
                        {
                            btnTTT3.Text = P;
                            btnTTT3.Enabled = false;
                            break;
                        }

                    case 4:
                        {
                            btnTTT4.Text = P;
                            btnTTT4.Enabled = false;
                            break;
                        }

                    case 5:
                        {
                            btnTTT5.Text = P;
                            btnTTT5.Enabled = false;
                            break;
                        }

                    case 6:
                        {
                            btnTTT6.Text = P;
                            btnTTT6.Enabled = false;
                            break;
                        }

                    case 7:
                        {
                            btnTTT7.Text = P;
                            btnTTT7.Enabled = false;
                            break;
                        }

                    case 8:
                        {
                            btnTTT8.Text = P;
                            btnTTT8.Enabled = false;
                            break;
                        }
                }

                // The turn flips before CheckForWinner runs. So after O completes a line,
                // _whichTurn already says X, which matches EndTheGame's "Player X Goes Next"
                // message.
                if ((_whichTurn == 1))
                {
                    _whichTurn = 2;
                    lblTurn.Text = "Player X - Your Turn Now... Player O - You're up next!";
                }
                else
                {
                    _whichTurn = 1;
                    lblTurn.Text = "Player O - Your Turn Now... Player X - You're up next!";
                }

                CheckForWinner();
            }
            catch (Exception ex)
            {
                gLogs.WriteErrorLog("ButtonClick Failed:" + Constants.vbCrLf + ex.Message + Constants.vbCrLf + ex.ToString(), Conversions.ToString(true), false);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Scans the eight lines (three rows, three columns, two diagonals) first for O and then
        /// for X, using the button texts as the board. It then counts the filled squares to detect
        /// a draw. Uses non-short-circuit &amp; on bools, so all three comparisons of a line are
        /// evaluated.
        /// </summary>
        private void CheckForWinner()
        {
            try
            {
                bool fnd = false;
                // Row lines are 0-1-2, 3-4-5 and 6-7-8, column lines are 0-3-6, 1-4-7 and 2-5-8,
                // and the diagonals are 0-4-8 and 2-4-6. Each else-if stops at the first matching
                // line, since one match is enough.
                if (btnTTT0.Text == "O" & btnTTT1.Text == "O" & btnTTT2.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }
                else if (btnTTT3.Text == "O" & btnTTT4.Text == "O" & btnTTT5.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }
                else if (btnTTT6.Text == "O" & btnTTT7.Text == "O" & btnTTT8.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }
                else if (btnTTT0.Text == "O" & btnTTT3.Text == "O" & btnTTT6.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }
                else if (btnTTT1.Text == "O" & btnTTT4.Text == "O" & btnTTT7.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }
                else if (btnTTT2.Text == "O" & btnTTT5.Text == "O" & btnTTT8.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }
                else if (btnTTT0.Text == "O" & btnTTT4.Text == "O" & btnTTT8.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }
                else if (btnTTT2.Text == "O" & btnTTT4.Text == "O" & btnTTT6.Text == "O")
                {
                    _winner = 1;
                    fnd = true;
                }

                // The X lines form a separate chain rather than continuing the O chain, so an X
                // line is checked even when an O line has matched.
                if (btnTTT0.Text == "X" & btnTTT1.Text == "X" & btnTTT2.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }
                else if (btnTTT3.Text == "X" & btnTTT4.Text == "X" & btnTTT5.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }
                else if (btnTTT6.Text == "X" & btnTTT7.Text == "X" & btnTTT8.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }
                else if (btnTTT0.Text == "X" & btnTTT3.Text == "X" & btnTTT6.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }
                else if (btnTTT1.Text == "X" & btnTTT4.Text == "X" & btnTTT7.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }
                else if (btnTTT2.Text == "X" & btnTTT5.Text == "X" & btnTTT8.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }
                else if (btnTTT0.Text == "X" & btnTTT4.Text == "X" & btnTTT8.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }
                else if (btnTTT2.Text == "X" & btnTTT4.Text == "X" & btnTTT6.Text == "X")
                {
                    _winner = 2;
                    fnd = true;
                }

                // EndTheGame resets the board before the count below. For a win on the ninth
                // square, the count therefore sees nine empty texts, gets 0, and the game is not
                // also recorded as a draw.
                if (fnd)
                {
                    EndTheGame();
                }

                // Despite the names, OWins and XWins count marks on the board, not wins.
                int OWins = 0;
                if (btnTTT0.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT1.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT2.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT3.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT4.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT5.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT6.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT7.Text == "O")
                {
                    OWins += 1;
                }

                if (btnTTT8.Text == "O")
                {
                    OWins += 1;
                }

                int XWins = 0;
                if (btnTTT0.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT1.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT2.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT3.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT4.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT5.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT6.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT7.Text == "X")
                {
                    XWins += 1;
                }

                if (btnTTT8.Text == "X")
                {
                    XWins += 1;
                }

                // Nine marks with no line means a draw. For example, O with 5 marks and X with 4
                // gives 9. A draw bumps both the games and draws counters, and the turn carries on
                // alternating into the next board.
                if ((OWins + XWins == 9))
                {
                    MessageBox.Show("Draw!", "Results");
                    _ctrGames += 1;
                    _ctrDraws += 1;
                    ResetTheBoard();
                    _winner = 0;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Credits _winner with a win, shows who won and the current standing, then counts the game
        /// and clears the board. Any _winner other than 1 is treated as an X win.
        /// </summary>
        private void EndTheGame()
        {
            try
            {
                string strEnd;
                if ((_winner == 1))
                {
                    strEnd = "Player O Wins!" + Environment.NewLine + "Player X Goes Next...";
                    _player1Wins += 1;
                }
                else
                {
                    strEnd = "Player X Wins!" + Environment.NewLine + "Player O Goes Next...";
                    _player2Wins += 1;
                }

                strEnd = strEnd + Environment.NewLine + Environment.NewLine;
                // The standing compares the two totals after this game's increment. For example, O
                // at 3 and X at 2 gives "Player O is in the lead with 3!", and 2 against 2 gives
                // "The scores are tied at 2!".
                if ((_player1Wins > _player2Wins))
                {
                    strEnd = strEnd + "Player O is in the lead with " + Conversions.ToString(_player1Wins) + "!";
                }
                else if ((_player1Wins == _player2Wins))
                {
                    strEnd = strEnd + "The scores are tied at " + Conversions.ToString(_player1Wins) + "!";
                }
                else
                {
                    strEnd = strEnd + "Player X is in the lead with " + Conversions.ToString(_player2Wins) + "!";
                }

                // MessageBox.Show is modal, so the board is reset only after the player dismisses
                // the result.
                MessageBox.Show(strEnd, "Results");
                _ctrGames += 1;
                ResetTheBoard();
                _winner = 0;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        /// <summary>
        /// Empties and re-enables all nine squares, then copies the four counters into their text
        /// boxes. The empty texts matter: CheckForWinner reads them as the board, so stale marks
        /// would create false lines. _whichTurn is left alone, so the next board starts with
        /// whoever did not make the last move.
        /// </summary>
        private void ResetTheBoard()
        {
            try
            {
                btnTTT0.Text = "";
                btnTTT1.Text = "";
                btnTTT2.Text = "";
                btnTTT3.Text = "";
                btnTTT4.Text = "";
                btnTTT5.Text = "";
                btnTTT6.Text = "";
                btnTTT7.Text = "";
                btnTTT8.Text = "";
                btnTTT0.Enabled = true;
                btnTTT1.Enabled = true;
                btnTTT2.Enabled = true;
                btnTTT3.Enabled = true;
                btnTTT4.Enabled = true;
                btnTTT5.Enabled = true;
                btnTTT6.Enabled = true;
                btnTTT7.Enabled = true;
                btnTTT8.Enabled = true;
                txtGames.Text = _ctrGames.ToString();
                txtScore1.Text = _player1Wins.ToString();
                txtScore2.Text = _player2Wins.ToString();
                txtDraws.Text = _ctrDraws.ToString();
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        /// <summary>
        /// Select gives the box focus, then the selection is set to cover its whole text. txtBox is
        /// passed by ref but is never reassigned here.
        /// </summary>
        private void SelectAllText(ref TextBox txtBox)
        {
            try
            {
                var mTextbox = txtBox;
                mTextbox.Select();
                mTextbox.SelectionStart = 0;
                mTextbox.SelectionLength = mTextbox.Text.Length;
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex);
            }
        }

        #region Control Events

        /// <summary>
        /// Setting DialogResult on a form opened with ShowDialog closes it, which raises
        /// FormClosing. The form stays open only if ValidateInput returns false.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((ValidateInput() == true))
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                gLogs.WriteToLog(ref ex, true);
            }
        }

        #endregion Control Events

        /// <summary>
        /// The try body only sets retValue to true, so the result is true unless that block throws;
        /// the catch path logs the error and returns false.
        /// </summary>
        private bool ValidateInput()
        {
            bool retValue = false;
            try
            {
                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                gLogs.WriteErrorLog("ValidateInput" + Constants.vbCrLf + ex.Message + Constants.vbCrLf + ex.ToString(), Conversions.ToString(false), false);
            }

            return retValue;
        }
    }
}
