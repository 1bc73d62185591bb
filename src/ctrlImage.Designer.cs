namespace BaseCode6
{
    partial class ctrlImage
    {
        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.PictureBox picImage;
        internal System.Windows.Forms.ToolStripDropDownButton btnTools;
        internal System.Windows.Forms.ToolStripMenuItem miBrowseImg;
        internal System.Windows.Forms.ToolStripMenuItem miScanImg;
        internal System.Windows.Forms.ToolStripMenuItem miPasteImg;
        internal System.Windows.Forms.ToolStripMenuItem miDetachImg;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        internal System.Windows.Forms.ToolStripMenuItem miDeleteImg;
        internal System.Windows.Forms.PictureBox picMeasure;
        internal System.Windows.Forms.ToolStripButton btnMarkers;
        internal System.Windows.Forms.ContextMenuStrip mnuMarker;
        internal System.Windows.Forms.ToolStripMenuItem miDeleteMarker;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        internal System.Windows.Forms.TextBox txtFileName;
        internal System.Windows.Forms.ToolStripMenuItem miScanImage;
        internal System.Windows.Forms.ToolStripMenuItem miSelectScanner;
        internal System.Windows.Forms.ToolStripDropDownButton btnShowClipper;
        internal System.Windows.Forms.ToolStripMenuItem miImageCrop;
        internal System.Windows.Forms.ToolStripMenuItem miImageClip;
        internal System.Windows.Forms.ToolStripButton btnPreview;

        [System.Diagnostics.DebuggerNonUserCode]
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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlImage));
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnTools = new System.Windows.Forms.ToolStripDropDownButton();
            this.miBrowseImg = new System.Windows.Forms.ToolStripMenuItem();
            this.miScanImg = new System.Windows.Forms.ToolStripMenuItem();
            this.miScanImage = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectScanner = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPasteImg = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miDetachImg = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miDeleteImg = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnShowClipper = new System.Windows.Forms.ToolStripDropDownButton();
            this.miImageCrop = new System.Windows.Forms.ToolStripMenuItem();
            this.miImageClip = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMarkers = new System.Windows.Forms.ToolStripButton();
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.picMeasure = new System.Windows.Forms.PictureBox();
            this.mnuMarker = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miDeleteMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.picImage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.picMeasure).BeginInit();
            this.mnuMarker.SuspendLayout();
            this.SuspendLayout();
            //
            // ToolStrip1
            //
            this.ToolStrip1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnTools, this.ToolStripSeparator4, this.btnShowClipper, this.btnMarkers, this.btnPreview });
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(374, 25);
            this.ToolStrip1.TabIndex = 0;
            this.ToolStrip1.Text = "ToolStrip1";
            //
            // btnTools
            //
            this.btnTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miBrowseImg, this.miScanImg, this.ToolStripSeparator1, this.miPasteImg, this.ToolStripSeparator2, this.miDetachImg, this.ToolStripSeparator3, this.miDeleteImg });
            this.btnTools.Image = (System.Drawing.Image)resources.GetObject("btnTools.Image");
            this.btnTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(61, 22);
            this.btnTools.Text = "Tools";
            //
            // miBrowseImg
            //
            this.miBrowseImg.Name = "miBrowseImg";
            this.miBrowseImg.Size = new System.Drawing.Size(186, 22);
            this.miBrowseImg.Text = "Browse";
            this.miBrowseImg.Click += new System.EventHandler(this.miBrowseImg_Click);
            //
            // miScanImg
            //
            this.miScanImg.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miScanImage, this.miSelectScanner });
            this.miScanImg.Name = "miScanImg";
            this.miScanImg.Size = new System.Drawing.Size(186, 22);
            this.miScanImg.Text = "Scanner/Digital Camera";
            //
            // miScanImage
            //
            this.miScanImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miScanImage.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.miScanImage.Name = "miScanImage";
            this.miScanImage.Size = new System.Drawing.Size(148, 22);
            this.miScanImage.Text = "Scan Image";
            this.miScanImage.Click += new System.EventHandler(this.miScanImage_Click);
            //
            // miSelectScanner
            //
            this.miSelectScanner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miSelectScanner.Name = "miSelectScanner";
            this.miSelectScanner.Size = new System.Drawing.Size(148, 22);
            this.miSelectScanner.Text = "Select Scanner";
            this.miSelectScanner.Click += new System.EventHandler(this.miSelectScanner_Click);
            //
            // ToolStripSeparator1
            //
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(183, 6);
            //
            // miPasteImg
            //
            this.miPasteImg.Name = "miPasteImg";
            this.miPasteImg.Size = new System.Drawing.Size(186, 22);
            this.miPasteImg.Text = "Paste from Clipboard";
            this.miPasteImg.Click += new System.EventHandler(this.miPasteImg_Click);
            //
            // ToolStripSeparator2
            //
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(183, 6);
            //
            // miDetachImg
            //
            this.miDetachImg.Name = "miDetachImg";
            this.miDetachImg.Size = new System.Drawing.Size(186, 22);
            this.miDetachImg.Text = "Detach/Save";
            this.miDetachImg.Click += new System.EventHandler(this.miDetachImg_Click);
            //
            // ToolStripSeparator3
            //
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(183, 6);
            //
            // miDeleteImg
            //
            this.miDeleteImg.Name = "miDeleteImg";
            this.miDeleteImg.Size = new System.Drawing.Size(186, 22);
            this.miDeleteImg.Text = "Clear/Delete Image";
            this.miDeleteImg.Click += new System.EventHandler(this.miDeleteImg_Click);
            //
            // ToolStripSeparator4
            //
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            //
            // btnShowClipper
            //
            this.btnShowClipper.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miImageCrop, this.miImageClip });
            this.btnShowClipper.Image = (System.Drawing.Image)resources.GetObject("btnShowClipper.Image");
            this.btnShowClipper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowClipper.Name = "btnShowClipper";
            this.btnShowClipper.Size = new System.Drawing.Size(69, 22);
            this.btnShowClipper.Text = "Clipper";
            //
            // miImageCrop
            //
            this.miImageCrop.Name = "miImageCrop";
            this.miImageCrop.Size = new System.Drawing.Size(128, 22);
            this.miImageCrop.Text = "Crop Image";
            this.miImageCrop.Click += new System.EventHandler(this.miImageCrop_Click);
            //
            // miImageClip
            //
            this.miImageClip.Name = "miImageClip";
            this.miImageClip.Size = new System.Drawing.Size(128, 22);
            this.miImageClip.Text = "Get Clip";
            this.miImageClip.Click += new System.EventHandler(this.miImageClip_Click);
            //
            // btnMarkers
            //
            this.btnMarkers.Image = (System.Drawing.Image)resources.GetObject("btnMarkers.Image");
            this.btnMarkers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMarkers.Name = "btnMarkers";
            this.btnMarkers.Size = new System.Drawing.Size(94, 22);
            this.btnMarkers.Text = "Clear Markers";
            this.btnMarkers.Visible = false;
            this.btnMarkers.Click += new System.EventHandler(this.btnMarkers_Click);
            //
            // btnPreview
            //
            this.btnPreview.Image = (System.Drawing.Image)resources.GetObject("btnPreview.Image");
            this.btnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(67, 22);
            this.btnPreview.Text = "Preview";
            this.btnPreview.Visible = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            //
            // picImage
            //
            this.picImage.BackColor = System.Drawing.Color.White;
            this.picImage.Location = new System.Drawing.Point(3, 30);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(367, 255);
            this.picImage.TabIndex = 4;
            this.picImage.TabStop = false;
            this.picImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseClick);
            this.picImage.DoubleClick += new System.EventHandler(this.picImage_DoubleClick);
            this.picImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseUp);
            //
            // picMeasure
            //
            this.picMeasure.BackColor = System.Drawing.Color.White;
            this.picMeasure.Location = new System.Drawing.Point(3, 30);
            this.picMeasure.Name = "picMeasure";
            this.picMeasure.Size = new System.Drawing.Size(162, 108);
            this.picMeasure.TabIndex = 3;
            this.picMeasure.TabStop = false;
            this.picMeasure.Visible = false;
            //
            // mnuMarker
            //
            this.mnuMarker.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.mnuMarker.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuMarker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miDeleteMarker });
            this.mnuMarker.Name = "mnuScan";
            this.mnuMarker.ShowImageMargin = false;
            this.mnuMarker.Size = new System.Drawing.Size(116, 26);
            //
            // miDeleteMarker
            //
            this.miDeleteMarker.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.miDeleteMarker.Name = "miDeleteMarker";
            this.miDeleteMarker.Size = new System.Drawing.Size(115, 22);
            this.miDeleteMarker.Text = "Delete Marker";
            this.miDeleteMarker.Click += new System.EventHandler(this.miDeleteMarker_Click);
            //
            // txtFileName
            //
            this.txtFileName.Location = new System.Drawing.Point(317, 70);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(12, 20);
            this.txtFileName.TabIndex = 5;
            this.txtFileName.Visible = false;
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            //
            // ctrlImage
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.picMeasure);
            this.Controls.Add(this.picImage);
            this.Controls.Add(this.txtFileName);
            this.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Name = "ctrlImage";
            this.Size = new System.Drawing.Size(374, 288);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.picImage).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.picMeasure).EndInit();
            this.mnuMarker.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
