using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BaseCode6
{
    [DesignerGenerated()]
    internal partial class dlgRptPreview : baseDlg
    {

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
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

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgRptPreview));
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.White;
            this.btnClose.BackgroundImage = (Image)resources.GetObject("btnClose.BackgroundImage");
            this.btnClose.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnClose.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(5, 2);
            this.btnClose.Margin = new System.Windows.Forms.Padding(41, 19, 41, 19);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(37, 37);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // dlgRptPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(626, 444);
            this.Controls.Add(this.btnClose);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9f);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(41, 19, 41, 19);
            this.Name = "dlgRptPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Preview Report";
            this.ResumeLayout(false);

        }
        private Button _btnClose;

        internal virtual Button btnClose
        {
            get
            {
                return _btnClose;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value_Click = btnClose_Click;
                Button tempButton = _btnClose;
                if (tempButton is not null)
                {
                    tempButton.Click -= value_Click;
                }

                _btnClose = value;
                tempButton = _btnClose;
                if (tempButton is not null)
                {
                    tempButton.Click += value_Click;
                }
            }
        }

        private ctrlRptPreview __ctrlPreview;

        private ctrlRptPreview _ctrlPreview
        {
            get
            {
                return __ctrlPreview;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ctrlRptPreview._ClosePageEventHandler value_ClosePage = _ctrlPreview__ClosePage;
                ctrlRptPreview tempcontrolRptPreview = __ctrlPreview;
                if (tempcontrolRptPreview is not null)
                {
                    tempcontrolRptPreview._ClosePage -= value_ClosePage;
                }

                __ctrlPreview = value;
                tempcontrolRptPreview = __ctrlPreview;
                if (tempcontrolRptPreview is not null)
                {
                    tempcontrolRptPreview._ClosePage += value_ClosePage;
                }
            }
        }

        internal string EMailSubjectTemplate;
        internal string EmailFileNameTemplate;
    }
}
