using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace BaseCode6
{
	[DesignerGenerated()]
	internal partial class dlgToolkit : BaseCode6.baseDlg
	{

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgToolkit));
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabPage6 = new System.Windows.Forms.TabPage();
			this.btnRunGenUtil = new System.Windows.Forms.Button();
			this.Label26 = new System.Windows.Forms.Label();
			this.lstGenUtils = new System.Windows.Forms.ListBox();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.btnFRNewProject = new System.Windows.Forms.Button();
			this.lblProjectPath = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.btnFRReformat = new System.Windows.Forms.Button();
			this.btnFROpenProj = new System.Windows.Forms.Button();
			this.btnFRSaveProject = new System.Windows.Forms.Button();
			this.btnFRDelete = new System.Windows.Forms.Button();
			this.btnFRAddText = new System.Windows.Forms.Button();
			this.btnFRRun = new System.Windows.Forms.Button();
			this.Label3 = new System.Windows.Forms.Label();
			this.lstFRText = new System.Windows.Forms.ListBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.btnFRBrowseFldr = new System.Windows.Forms.Button();
			this.txtFRFolder = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.Label25 = new System.Windows.Forms.Label();
			this.btnExclude = new System.Windows.Forms.Button();
			this.btnASP = new System.Windows.Forms.Button();
			this.btnClearFileTypes = new System.Windows.Forms.Button();
			this.btnSearchFldrDel = new System.Windows.Forms.Button();
			this.btnCSNet = new System.Windows.Forms.Button();
			this.btnSearchFldrAdd = new System.Windows.Forms.Button();
			this.btnVBNet = new System.Windows.Forms.Button();
			this.btnCodeSearchRun = new System.Windows.Forms.Button();
			this.btnVB6 = new System.Windows.Forms.Button();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.lstExcludeFolders = new System.Windows.Forms.ListBox();
			this.Label20 = new System.Windows.Forms.Label();
			this.chkCase = new System.Windows.Forms.CheckBox();
			this.chkSpaces = new System.Windows.Forms.CheckBox();
			this.chkSubFldrs = new System.Windows.Forms.CheckBox();
			this.Label24 = new System.Windows.Forms.Label();
			this.txtTypes = new System.Windows.Forms.TextBox();
			this.chkExclude = new System.Windows.Forms.CheckBox();
			this.Label22 = new System.Windows.Forms.Label();
			this.Label23 = new System.Windows.Forms.Label();
			this.chkExcludeFldrs = new System.Windows.Forms.CheckBox();
			this.btnSearchFolder = new System.Windows.Forms.Button();
			this.txtItems = new System.Windows.Forms.TextBox();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.btnDBUtility = new System.Windows.Forms.Button();
			this.Panel2 = new System.Windows.Forms.Panel();
			this.btnVerify2 = new System.Windows.Forms.Button();
			this.btnPwd2 = new System.Windows.Forms.Button();
			this.Label16 = new System.Windows.Forms.Label();
			this.txtPath2 = new System.Windows.Forms.TextBox();
			this.Label12 = new System.Windows.Forms.Label();
			this.btnBrowse2 = new System.Windows.Forms.Button();
			this.Label13 = new System.Windows.Forms.Label();
			this.txtPwd2 = new System.Windows.Forms.TextBox();
			this.Label14 = new System.Windows.Forms.Label();
			this.txtLogin2 = new System.Windows.Forms.TextBox();
			this.Label15 = new System.Windows.Forms.Label();
			this.cboDBUtility = new System.Windows.Forms.ComboBox();
			this.Panel3 = new System.Windows.Forms.Panel();
			this.btnVerify1 = new System.Windows.Forms.Button();
			this.btnPwd1 = new System.Windows.Forms.Button();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label9 = new System.Windows.Forms.Label();
			this.txtLogin1 = new System.Windows.Forms.TextBox();
			this.txtPwd1 = new System.Windows.Forms.TextBox();
			this.txtPath1 = new System.Windows.Forms.TextBox();
			this.btnBrowse1 = new System.Windows.Forms.Button();
			this.Label10 = new System.Windows.Forms.Label();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.btnFileReaderRun = new System.Windows.Forms.Button();
			this.btnFileReaderBrowse = new System.Windows.Forms.Button();
			this.txtFileReaderFolder = new System.Windows.Forms.TextBox();
			this.Label21 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.Label18 = new System.Windows.Forms.Label();
			this.lblClrSingle = new System.Windows.Forms.Label();
			this.lblClrChild = new System.Windows.Forms.Label();
			this.lblClrParent = new System.Windows.Forms.Label();
			this.lblClrSystem = new System.Windows.Forms.Label();
			this.btnTableRelClear = new System.Windows.Forms.Button();
			this.btnTableRel = new System.Windows.Forms.Button();
			this.btnRelExclude = new System.Windows.Forms.Button();
			this.Label17 = new System.Windows.Forms.Label();
			this.lstRelExclude = new System.Windows.Forms.ListBox();
			this.btnRelInclude = new System.Windows.Forms.Button();
			this.Label11 = new System.Windows.Forms.Label();
			this.lstRelInclude = new System.Windows.Forms.ListBox();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnOK = new System.Windows.Forms.ToolStripButton();
			this.Label19 = new System.Windows.Forms.Label();
			this.TabControl1.SuspendLayout();
			this.TabPage6.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage5.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.Panel2.SuspendLayout();
			this.Panel3.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.ToolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//TabControl1
			//
			this.TabControl1.Controls.Add(this.TabPage6);
			this.TabControl1.Controls.Add(this.TabPage1);
			this.TabControl1.Controls.Add(this.TabPage5);
			this.TabControl1.Controls.Add(this.TabPage3);
			this.TabControl1.Controls.Add(this.TabPage4);
			this.TabControl1.Controls.Add(this.TabPage2);
			this.TabControl1.Location = new System.Drawing.Point(27, 44);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(860, 494);
			this.TabControl1.TabIndex = 1;
			//
			//TabPage6
			//
			this.TabPage6.Controls.Add(this.btnRunGenUtil);
			this.TabPage6.Controls.Add(this.Label26);
			this.TabPage6.Controls.Add(this.lstGenUtils);
			this.TabPage6.Location = new System.Drawing.Point(4, 24);
			this.TabPage6.Name = "TabPage6";
			this.TabPage6.Size = new System.Drawing.Size(852, 466);
			this.TabPage6.TabIndex = 5;
			this.TabPage6.Text = "General Utilities";
			this.TabPage6.UseVisualStyleBackColor = true;
			//
			//btnRunGenUtil
			//
			this.btnRunGenUtil.BackColor = System.Drawing.Color.Transparent;
			this.btnRunGenUtil.ForeColor = System.Drawing.Color.Black;
			this.btnRunGenUtil.Location = new System.Drawing.Point(616, 143);
			this.btnRunGenUtil.Name = "btnRunGenUtil";
			this.btnRunGenUtil.Size = new System.Drawing.Size(132, 33);
			this.btnRunGenUtil.TabIndex = 49;
			this.btnRunGenUtil.Text = "Run Utility";
			this.btnRunGenUtil.UseVisualStyleBackColor = false;
			//
			//Label26
			//
			this.Label26.AutoSize = true;
			this.Label26.BackColor = System.Drawing.Color.Transparent;
			this.Label26.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label26.ForeColor = System.Drawing.Color.Black;
			this.Label26.Location = new System.Drawing.Point(35, 23);
			this.Label26.Name = "Label26";
			this.Label26.Size = new System.Drawing.Size(280, 15);
			this.Label26.TabIndex = 48;
			this.Label26.Text = "Select a utility from the list and click \'Run Utility\'";
			//
			//lstGenUtils
			//
			this.lstGenUtils.BackColor = System.Drawing.Color.White;
			this.lstGenUtils.ForeColor = System.Drawing.Color.Black;
			this.lstGenUtils.FormattingEnabled = true;
			this.lstGenUtils.ItemHeight = 15;
			this.lstGenUtils.Location = new System.Drawing.Point(38, 57);
			this.lstGenUtils.Name = "lstGenUtils";
			this.lstGenUtils.Size = new System.Drawing.Size(475, 379);
			this.lstGenUtils.TabIndex = 46;
			//
			//TabPage1
			//
			this.TabPage1.Controls.Add(this.btnFRNewProject);
			this.TabPage1.Controls.Add(this.lblProjectPath);
			this.TabPage1.Controls.Add(this.Label4);
			this.TabPage1.Controls.Add(this.btnFRReformat);
			this.TabPage1.Controls.Add(this.btnFROpenProj);
			this.TabPage1.Controls.Add(this.btnFRSaveProject);
			this.TabPage1.Controls.Add(this.btnFRDelete);
			this.TabPage1.Controls.Add(this.btnFRAddText);
			this.TabPage1.Controls.Add(this.btnFRRun);
			this.TabPage1.Controls.Add(this.Label3);
			this.TabPage1.Controls.Add(this.lstFRText);
			this.TabPage1.Controls.Add(this.Label2);
			this.TabPage1.Controls.Add(this.btnFRBrowseFldr);
			this.TabPage1.Controls.Add(this.txtFRFolder);
			this.TabPage1.Controls.Add(this.Label1);
			this.TabPage1.Location = new System.Drawing.Point(4, 24);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage1.Size = new System.Drawing.Size(852, 466);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Code Find & Replace";
			this.TabPage1.UseVisualStyleBackColor = true;
			//
			//btnFRNewProject
			//
			this.btnFRNewProject.BackColor = System.Drawing.Color.Transparent;
			this.btnFRNewProject.ForeColor = System.Drawing.Color.Black;
			this.btnFRNewProject.Location = new System.Drawing.Point(563, 378);
			this.btnFRNewProject.Name = "btnFRNewProject";
			this.btnFRNewProject.Size = new System.Drawing.Size(92, 35);
			this.btnFRNewProject.TabIndex = 6;
			this.btnFRNewProject.Text = "New Project";
			this.btnFRNewProject.UseVisualStyleBackColor = false;
			//
			//lblProjectPath
			//
			this.lblProjectPath.ForeColor = System.Drawing.Color.DimGray;
			this.lblProjectPath.Location = new System.Drawing.Point(113, 427);
			this.lblProjectPath.Name = "lblProjectPath";
			this.lblProjectPath.Size = new System.Drawing.Size(718, 15);
			this.lblProjectPath.TabIndex = 10;
			this.lblProjectPath.Text = "No Project Open";
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(31, 426);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(76, 15);
			this.Label4.TabIndex = 9;
			this.Label4.Text = "Project Path:";
			//
			//btnFRReformat
			//
			this.btnFRReformat.BackColor = System.Drawing.Color.Transparent;
			this.btnFRReformat.ForeColor = System.Drawing.Color.Black;
			this.btnFRReformat.Location = new System.Drawing.Point(230, 378);
			this.btnFRReformat.Name = "btnFRReformat";
			this.btnFRReformat.Size = new System.Drawing.Size(92, 35);
			this.btnFRReformat.TabIndex = 3;
			this.btnFRReformat.Text = "Reformat";
			this.btnFRReformat.UseVisualStyleBackColor = false;
			//
			//btnFROpenProj
			//
			this.btnFROpenProj.BackColor = System.Drawing.Color.Transparent;
			this.btnFROpenProj.ForeColor = System.Drawing.Color.Black;
			this.btnFROpenProj.Location = new System.Drawing.Point(367, 378);
			this.btnFROpenProj.Name = "btnFROpenProj";
			this.btnFROpenProj.Size = new System.Drawing.Size(92, 35);
			this.btnFROpenProj.TabIndex = 4;
			this.btnFROpenProj.Text = "Open Project";
			this.btnFROpenProj.UseVisualStyleBackColor = false;
			//
			//btnFRSaveProject
			//
			this.btnFRSaveProject.BackColor = System.Drawing.Color.Transparent;
			this.btnFRSaveProject.ForeColor = System.Drawing.Color.Black;
			this.btnFRSaveProject.Location = new System.Drawing.Point(465, 378);
			this.btnFRSaveProject.Name = "btnFRSaveProject";
			this.btnFRSaveProject.Size = new System.Drawing.Size(92, 35);
			this.btnFRSaveProject.TabIndex = 5;
			this.btnFRSaveProject.Text = "Save Project";
			this.btnFRSaveProject.UseVisualStyleBackColor = false;
			//
			//btnFRDelete
			//
			this.btnFRDelete.BackColor = System.Drawing.Color.Transparent;
			this.btnFRDelete.ForeColor = System.Drawing.Color.Black;
			this.btnFRDelete.Location = new System.Drawing.Point(132, 378);
			this.btnFRDelete.Name = "btnFRDelete";
			this.btnFRDelete.Size = new System.Drawing.Size(92, 35);
			this.btnFRDelete.TabIndex = 2;
			this.btnFRDelete.Text = "Delete Text";
			this.btnFRDelete.UseVisualStyleBackColor = false;
			//
			//btnFRAddText
			//
			this.btnFRAddText.BackColor = System.Drawing.Color.Transparent;
			this.btnFRAddText.ForeColor = System.Drawing.Color.Black;
			this.btnFRAddText.Location = new System.Drawing.Point(34, 378);
			this.btnFRAddText.Name = "btnFRAddText";
			this.btnFRAddText.Size = new System.Drawing.Size(92, 35);
			this.btnFRAddText.TabIndex = 1;
			this.btnFRAddText.Text = "Add Text";
			this.btnFRAddText.UseVisualStyleBackColor = false;
			//
			//btnFRRun
			//
			this.btnFRRun.BackColor = System.Drawing.Color.Transparent;
			this.btnFRRun.ForeColor = System.Drawing.Color.Black;
			this.btnFRRun.Location = new System.Drawing.Point(664, 378);
			this.btnFRRun.Name = "btnFRRun";
			this.btnFRRun.Size = new System.Drawing.Size(167, 35);
			this.btnFRRun.TabIndex = 7;
			this.btnFRRun.Text = "Run Find && Replace";
			this.btnFRRun.UseVisualStyleBackColor = false;
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label3.Location = new System.Drawing.Point(190, 75);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(229, 15);
			this.Label3.TabIndex = 5;
			this.Label3.Text = "NOTE:  Only .vb file types will be affected";
			//
			//lstFRText
			//
			this.lstFRText.BackColor = System.Drawing.Color.White;
			this.lstFRText.Font = new System.Drawing.Font("Consolas", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstFRText.ForeColor = System.Drawing.Color.Black;
			this.lstFRText.FormattingEnabled = true;
			this.lstFRText.ItemHeight = 15;
			this.lstFRText.Location = new System.Drawing.Point(34, 96);
			this.lstFRText.Name = "lstFRText";
			this.lstFRText.Size = new System.Drawing.Size(797, 274);
			this.lstFRText.TabIndex = 8;
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(31, 75);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(144, 15);
			this.Label2.TabIndex = 3;
			this.Label2.Text = "Values to Find && Replace";
			//
			//btnFRBrowseFldr
			//
			this.btnFRBrowseFldr.BackColor = System.Drawing.Color.Gold;
			this.btnFRBrowseFldr.ForeColor = System.Drawing.Color.White;
			this.btnFRBrowseFldr.Image = (System.Drawing.Image)resources.GetObject("btnFRBrowseFldr.Image");
			this.btnFRBrowseFldr.Location = new System.Drawing.Point(805, 36);
			this.btnFRBrowseFldr.Name = "btnFRBrowseFldr";
			this.btnFRBrowseFldr.Size = new System.Drawing.Size(26, 29);
			this.btnFRBrowseFldr.TabIndex = 0;
			this.btnFRBrowseFldr.UseVisualStyleBackColor = false;
			//
			//txtFRFolder
			//
			this.txtFRFolder.BackColor = System.Drawing.Color.White;
			this.txtFRFolder.ForeColor = System.Drawing.Color.Black;
			this.txtFRFolder.Location = new System.Drawing.Point(34, 39);
			this.txtFRFolder.Name = "txtFRFolder";
			this.txtFRFolder.Size = new System.Drawing.Size(765, 21);
			this.txtFRFolder.TabIndex = 0;
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(31, 15);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(185, 15);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Choose Code Folder (Top Level)";
			//
			//TabPage5
			//
			this.TabPage5.BackColor = System.Drawing.Color.White;
			this.TabPage5.Controls.Add(this.Label25);
			this.TabPage5.Controls.Add(this.btnExclude);
			this.TabPage5.Controls.Add(this.btnASP);
			this.TabPage5.Controls.Add(this.btnClearFileTypes);
			this.TabPage5.Controls.Add(this.btnSearchFldrDel);
			this.TabPage5.Controls.Add(this.btnCSNet);
			this.TabPage5.Controls.Add(this.btnSearchFldrAdd);
			this.TabPage5.Controls.Add(this.btnVBNet);
			this.TabPage5.Controls.Add(this.btnCodeSearchRun);
			this.TabPage5.Controls.Add(this.btnVB6);
			this.TabPage5.Controls.Add(this.txtFolder);
			this.TabPage5.Controls.Add(this.lstExcludeFolders);
			this.TabPage5.Controls.Add(this.Label20);
			this.TabPage5.Controls.Add(this.chkCase);
			this.TabPage5.Controls.Add(this.chkSpaces);
			this.TabPage5.Controls.Add(this.chkSubFldrs);
			this.TabPage5.Controls.Add(this.Label24);
			this.TabPage5.Controls.Add(this.txtTypes);
			this.TabPage5.Controls.Add(this.chkExclude);
			this.TabPage5.Controls.Add(this.Label22);
			this.TabPage5.Controls.Add(this.Label23);
			this.TabPage5.Controls.Add(this.chkExcludeFldrs);
			this.TabPage5.Controls.Add(this.btnSearchFolder);
			this.TabPage5.Controls.Add(this.txtItems);
			this.TabPage5.ForeColor = System.Drawing.Color.Black;
			this.TabPage5.Location = new System.Drawing.Point(4, 24);
			this.TabPage5.Name = "TabPage5";
			this.TabPage5.Size = new System.Drawing.Size(852, 466);
			this.TabPage5.TabIndex = 4;
			this.TabPage5.Text = "Code Search";
			//
			//Label25
			//
			this.Label25.BackColor = System.Drawing.Color.Transparent;
			this.Label25.ForeColor = System.Drawing.Color.Black;
			this.Label25.Location = new System.Drawing.Point(55, 377);
			this.Label25.Name = "Label25";
			this.Label25.Size = new System.Drawing.Size(110, 51);
			this.Label25.TabIndex = 44;
			this.Label25.Text = "Click the IDE Type for Default File Extensions";
			//
			//btnExclude
			//
			this.btnExclude.BackColor = System.Drawing.Color.Transparent;
			this.btnExclude.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExclude.ForeColor = System.Drawing.Color.Black;
			this.btnExclude.Location = new System.Drawing.Point(408, 369);
			this.btnExclude.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnExclude.Name = "btnExclude";
			this.btnExclude.Size = new System.Drawing.Size(95, 32);
			this.btnExclude.TabIndex = 12;
			this.btnExclude.Text = "EXCLUDE";
			this.btnExclude.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnExclude.UseVisualStyleBackColor = false;
			//
			//btnASP
			//
			this.btnASP.BackColor = System.Drawing.Color.Transparent;
			this.btnASP.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnASP.ForeColor = System.Drawing.Color.Black;
			this.btnASP.Location = new System.Drawing.Point(296, 405);
			this.btnASP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnASP.Name = "btnASP";
			this.btnASP.Size = new System.Drawing.Size(95, 32);
			this.btnASP.TabIndex = 11;
			this.btnASP.Text = "ASP";
			this.btnASP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnASP.UseVisualStyleBackColor = false;
			//
			//btnClearFileTypes
			//
			this.btnClearFileTypes.BackColor = System.Drawing.Color.Transparent;
			this.btnClearFileTypes.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearFileTypes.ForeColor = System.Drawing.Color.Black;
			this.btnClearFileTypes.Location = new System.Drawing.Point(408, 405);
			this.btnClearFileTypes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnClearFileTypes.Name = "btnClearFileTypes";
			this.btnClearFileTypes.Size = new System.Drawing.Size(95, 32);
			this.btnClearFileTypes.TabIndex = 13;
			this.btnClearFileTypes.Text = "Clear";
			this.btnClearFileTypes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnClearFileTypes.UseVisualStyleBackColor = false;
			//
			//btnSearchFldrDel
			//
			this.btnSearchFldrDel.BackColor = System.Drawing.Color.Transparent;
			this.btnSearchFldrDel.ForeColor = System.Drawing.Color.Black;
			this.btnSearchFldrDel.Location = new System.Drawing.Point(720, 73);
			this.btnSearchFldrDel.Name = "btnSearchFldrDel";
			this.btnSearchFldrDel.Size = new System.Drawing.Size(92, 35);
			this.btnSearchFldrDel.TabIndex = 15;
			this.btnSearchFldrDel.Text = "Remove";
			this.btnSearchFldrDel.UseVisualStyleBackColor = false;
			//
			//btnCSNet
			//
			this.btnCSNet.BackColor = System.Drawing.Color.Transparent;
			this.btnCSNet.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCSNet.ForeColor = System.Drawing.Color.Black;
			this.btnCSNet.Location = new System.Drawing.Point(296, 369);
			this.btnCSNet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnCSNet.Name = "btnCSNet";
			this.btnCSNet.Size = new System.Drawing.Size(95, 32);
			this.btnCSNet.TabIndex = 10;
			this.btnCSNet.Text = "C# (.NET)";
			this.btnCSNet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCSNet.UseVisualStyleBackColor = false;
			//
			//btnSearchFldrAdd
			//
			this.btnSearchFldrAdd.BackColor = System.Drawing.Color.Transparent;
			this.btnSearchFldrAdd.ForeColor = System.Drawing.Color.Black;
			this.btnSearchFldrAdd.Location = new System.Drawing.Point(560, 73);
			this.btnSearchFldrAdd.Name = "btnSearchFldrAdd";
			this.btnSearchFldrAdd.Size = new System.Drawing.Size(92, 35);
			this.btnSearchFldrAdd.TabIndex = 14;
			this.btnSearchFldrAdd.Text = "Add Folder";
			this.btnSearchFldrAdd.UseVisualStyleBackColor = false;
			//
			//btnVBNet
			//
			this.btnVBNet.BackColor = System.Drawing.Color.Transparent;
			this.btnVBNet.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVBNet.ForeColor = System.Drawing.Color.Black;
			this.btnVBNet.Location = new System.Drawing.Point(184, 405);
			this.btnVBNet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnVBNet.Name = "btnVBNet";
			this.btnVBNet.Size = new System.Drawing.Size(95, 32);
			this.btnVBNet.TabIndex = 9;
			this.btnVBNet.Text = "VB.NET";
			this.btnVBNet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnVBNet.UseVisualStyleBackColor = false;
			//
			//btnCodeSearchRun
			//
			this.btnCodeSearchRun.BackColor = System.Drawing.Color.Transparent;
			this.btnCodeSearchRun.ForeColor = System.Drawing.Color.Black;
			this.btnCodeSearchRun.Location = new System.Drawing.Point(598, 377);
			this.btnCodeSearchRun.Name = "btnCodeSearchRun";
			this.btnCodeSearchRun.Size = new System.Drawing.Size(167, 35);
			this.btnCodeSearchRun.TabIndex = 17;
			this.btnCodeSearchRun.Text = "Run Code Search";
			this.btnCodeSearchRun.UseVisualStyleBackColor = false;
			//
			//btnVB6
			//
			this.btnVB6.BackColor = System.Drawing.Color.Transparent;
			this.btnVB6.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVB6.ForeColor = System.Drawing.Color.Black;
			this.btnVB6.Location = new System.Drawing.Point(184, 369);
			this.btnVB6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnVB6.Name = "btnVB6";
			this.btnVB6.Size = new System.Drawing.Size(95, 32);
			this.btnVB6.TabIndex = 8;
			this.btnVB6.Text = "VB 6";
			this.btnVB6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnVB6.UseVisualStyleBackColor = false;
			//
			//txtFolder
			//
			this.txtFolder.BackColor = System.Drawing.Color.White;
			this.txtFolder.ForeColor = System.Drawing.Color.Black;
			this.txtFolder.Location = new System.Drawing.Point(53, 110);
			this.txtFolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtFolder.Multiline = true;
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(490, 37);
			this.txtFolder.TabIndex = 2;
			//
			//lstExcludeFolders
			//
			this.lstExcludeFolders.BackColor = System.Drawing.Color.White;
			this.lstExcludeFolders.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstExcludeFolders.ForeColor = System.Drawing.Color.Black;
			this.lstExcludeFolders.FormattingEnabled = true;
			this.lstExcludeFolders.ItemHeight = 14;
			this.lstExcludeFolders.Location = new System.Drawing.Point(560, 124);
			this.lstExcludeFolders.Name = "lstExcludeFolders";
			this.lstExcludeFolders.Size = new System.Drawing.Size(252, 228);
			this.lstExcludeFolders.TabIndex = 16;
			//
			//Label20
			//
			this.Label20.AutoSize = true;
			this.Label20.BackColor = System.Drawing.Color.Transparent;
			this.Label20.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label20.ForeColor = System.Drawing.Color.Black;
			this.Label20.Location = new System.Drawing.Point(50, 36);
			this.Label20.Name = "Label20";
			this.Label20.Size = new System.Drawing.Size(416, 15);
			this.Label20.TabIndex = 41;
			this.Label20.Text = "This utility finds all code lines that match the Search Text entered below.";
			//
			//chkCase
			//
			this.chkCase.AutoSize = true;
			this.chkCase.BackColor = System.Drawing.Color.Transparent;
			this.chkCase.ForeColor = System.Drawing.Color.Black;
			this.chkCase.Location = new System.Drawing.Point(105, 180);
			this.chkCase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkCase.Name = "chkCase";
			this.chkCase.Size = new System.Drawing.Size(94, 19);
			this.chkCase.TabIndex = 3;
			this.chkCase.Text = "Ignore Case";
			this.chkCase.UseVisualStyleBackColor = false;
			//
			//chkSpaces
			//
			this.chkSpaces.AutoSize = true;
			this.chkSpaces.BackColor = System.Drawing.Color.Transparent;
			this.chkSpaces.ForeColor = System.Drawing.Color.Black;
			this.chkSpaces.Location = new System.Drawing.Point(250, 181);
			this.chkSpaces.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkSpaces.Name = "chkSpaces";
			this.chkSpaces.Size = new System.Drawing.Size(96, 19);
			this.chkSpaces.TabIndex = 4;
			this.chkSpaces.Text = "Trim Spaces";
			this.chkSpaces.UseVisualStyleBackColor = false;
			//
			//chkSubFldrs
			//
			this.chkSubFldrs.AutoSize = true;
			this.chkSubFldrs.BackColor = System.Drawing.Color.Transparent;
			this.chkSubFldrs.ForeColor = System.Drawing.Color.Black;
			this.chkSubFldrs.Location = new System.Drawing.Point(341, 83);
			this.chkSubFldrs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkSubFldrs.Name = "chkSubFldrs";
			this.chkSubFldrs.Size = new System.Drawing.Size(152, 19);
			this.chkSubFldrs.TabIndex = 1;
			this.chkSubFldrs.Text = "Include All Sub-Folders";
			this.chkSubFldrs.UseVisualStyleBackColor = false;
			//
			//Label24
			//
			this.Label24.AutoSize = true;
			this.Label24.BackColor = System.Drawing.Color.Transparent;
			this.Label24.ForeColor = System.Drawing.Color.Black;
			this.Label24.Location = new System.Drawing.Point(63, 161);
			this.Label24.Name = "Label24";
			this.Label24.Size = new System.Drawing.Size(270, 15);
			this.Label24.TabIndex = 2;
			this.Label24.Text = "Search Text (Separate values with a semi-colon)";
			//
			//txtTypes
			//
			this.txtTypes.BackColor = System.Drawing.Color.White;
			this.txtTypes.ForeColor = System.Drawing.Color.Black;
			this.txtTypes.Location = new System.Drawing.Point(53, 312);
			this.txtTypes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtTypes.Multiline = true;
			this.txtTypes.Name = "txtTypes";
			this.txtTypes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTypes.Size = new System.Drawing.Size(490, 37);
			this.txtTypes.TabIndex = 7;
			//
			//chkExclude
			//
			this.chkExclude.AutoSize = true;
			this.chkExclude.BackColor = System.Drawing.Color.Transparent;
			this.chkExclude.ForeColor = System.Drawing.Color.Black;
			this.chkExclude.Location = new System.Drawing.Point(106, 285);
			this.chkExclude.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkExclude.Name = "chkExclude";
			this.chkExclude.Size = new System.Drawing.Size(203, 19);
			this.chkExclude.TabIndex = 6;
			this.chkExclude.Text = "EXCLUDE file types listed below";
			this.chkExclude.UseVisualStyleBackColor = false;
			//
			//Label22
			//
			this.Label22.AutoSize = true;
			this.Label22.BackColor = System.Drawing.Color.Transparent;
			this.Label22.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label22.ForeColor = System.Drawing.Color.Black;
			this.Label22.Location = new System.Drawing.Point(63, 266);
			this.Label22.Name = "Label22";
			this.Label22.Size = new System.Drawing.Size(307, 15);
			this.Label22.TabIndex = 34;
			this.Label22.Text = "File Types (Separate each with a comma... i.e. .txt, .xml)";
			//
			//Label23
			//
			this.Label23.AutoSize = true;
			this.Label23.BackColor = System.Drawing.Color.Transparent;
			this.Label23.ForeColor = System.Drawing.Color.Black;
			this.Label23.Location = new System.Drawing.Point(94, 84);
			this.Label23.Name = "Label23";
			this.Label23.Size = new System.Drawing.Size(147, 15);
			this.Label23.TabIndex = 1;
			this.Label23.Text = "Choose Folder To Search";
			//
			//chkExcludeFldrs
			//
			this.chkExcludeFldrs.AutoSize = true;
			this.chkExcludeFldrs.BackColor = System.Drawing.Color.Transparent;
			this.chkExcludeFldrs.ForeColor = System.Drawing.Color.Black;
			this.chkExcludeFldrs.Location = new System.Drawing.Point(560, 47);
			this.chkExcludeFldrs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chkExcludeFldrs.Name = "chkExcludeFldrs";
			this.chkExcludeFldrs.Size = new System.Drawing.Size(114, 19);
			this.chkExcludeFldrs.TabIndex = 0;
			this.chkExcludeFldrs.Text = "Exclude Folders";
			this.chkExcludeFldrs.UseVisualStyleBackColor = false;
			//
			//btnSearchFolder
			//
			this.btnSearchFolder.BackColor = System.Drawing.Color.Gold;
			this.btnSearchFolder.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSearchFolder.Image = (System.Drawing.Image)resources.GetObject("btnSearchFolder.Image");
			this.btnSearchFolder.Location = new System.Drawing.Point(56, 75);
			this.btnSearchFolder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnSearchFolder.Name = "btnSearchFolder";
			this.btnSearchFolder.Size = new System.Drawing.Size(30, 28);
			this.btnSearchFolder.TabIndex = 0;
			this.btnSearchFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSearchFolder.UseVisualStyleBackColor = false;
			//
			//txtItems
			//
			this.txtItems.BackColor = System.Drawing.Color.White;
			this.txtItems.ForeColor = System.Drawing.Color.Black;
			this.txtItems.Location = new System.Drawing.Point(53, 208);
			this.txtItems.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtItems.Multiline = true;
			this.txtItems.Name = "txtItems";
			this.txtItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtItems.Size = new System.Drawing.Size(490, 37);
			this.txtItems.TabIndex = 5;
			//
			//TabPage3
			//
			this.TabPage3.Controls.Add(this.btnDBUtility);
			this.TabPage3.Controls.Add(this.Panel2);
			this.TabPage3.Controls.Add(this.cboDBUtility);
			this.TabPage3.Controls.Add(this.Panel3);
			this.TabPage3.Controls.Add(this.Label10);
			this.TabPage3.Location = new System.Drawing.Point(4, 24);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(852, 466);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Database Utilities";
			this.TabPage3.UseVisualStyleBackColor = true;
			//
			//btnDBUtility
			//
			this.btnDBUtility.BackColor = System.Drawing.Color.Transparent;
			this.btnDBUtility.ForeColor = System.Drawing.Color.Black;
			this.btnDBUtility.Location = new System.Drawing.Point(337, 399);
			this.btnDBUtility.Name = "btnDBUtility";
			this.btnDBUtility.Size = new System.Drawing.Size(167, 35);
			this.btnDBUtility.TabIndex = 3;
			this.btnDBUtility.Text = "Run Database Utility";
			this.btnDBUtility.UseVisualStyleBackColor = false;
			//
			//Panel2
			//
			this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Panel2.Controls.Add(this.btnVerify2);
			this.Panel2.Controls.Add(this.btnPwd2);
			this.Panel2.Controls.Add(this.Label16);
			this.Panel2.Controls.Add(this.txtPath2);
			this.Panel2.Controls.Add(this.Label12);
			this.Panel2.Controls.Add(this.btnBrowse2);
			this.Panel2.Controls.Add(this.Label13);
			this.Panel2.Controls.Add(this.txtPwd2);
			this.Panel2.Controls.Add(this.Label14);
			this.Panel2.Controls.Add(this.txtLogin2);
			this.Panel2.Controls.Add(this.Label15);
			this.Panel2.Location = new System.Drawing.Point(44, 251);
			this.Panel2.Name = "Panel2";
			this.Panel2.Size = new System.Drawing.Size(760, 131);
			this.Panel2.TabIndex = 2;
			//
			//btnVerify2
			//
			this.btnVerify2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVerify2.Image = (System.Drawing.Image)resources.GetObject("btnVerify2.Image");
			this.btnVerify2.Location = new System.Drawing.Point(711, 88);
			this.btnVerify2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnVerify2.Name = "btnVerify2";
			this.btnVerify2.Size = new System.Drawing.Size(26, 26);
			this.btnVerify2.TabIndex = 4;
			this.btnVerify2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnVerify2.UseVisualStyleBackColor = true;
			//
			//btnPwd2
			//
			this.btnPwd2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPwd2.Image = (System.Drawing.Image)resources.GetObject("btnPwd2.Image");
			this.btnPwd2.Location = new System.Drawing.Point(711, 58);
			this.btnPwd2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnPwd2.Name = "btnPwd2";
			this.btnPwd2.Size = new System.Drawing.Size(26, 26);
			this.btnPwd2.TabIndex = 2;
			this.btnPwd2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnPwd2.UseVisualStyleBackColor = true;
			//
			//Label16
			//
			this.Label16.AutoSize = true;
			this.Label16.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label16.Location = new System.Drawing.Point(156, 13);
			this.Label16.Name = "Label16";
			this.Label16.Size = new System.Drawing.Size(385, 14);
			this.Label16.TabIndex = 23;
			this.Label16.Text = "For SQL enter login/password or leave empty to use Windows Authentication.";
			//
			//txtPath2
			//
			this.txtPath2.BackColor = System.Drawing.Color.White;
			this.txtPath2.ForeColor = System.Drawing.Color.Black;
			this.txtPath2.Location = new System.Drawing.Point(159, 90);
			this.txtPath2.Name = "txtPath2";
			this.txtPath2.ReadOnly = true;
			this.txtPath2.Size = new System.Drawing.Size(546, 21);
			this.txtPath2.TabIndex = 19;
			//
			//Label12
			//
			this.Label12.AutoSize = true;
			this.Label12.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label12.Location = new System.Drawing.Point(14, 22);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(88, 23);
			this.Label12.TabIndex = 27;
			this.Label12.Text = "Source 2";
			//
			//btnBrowse2
			//
			this.btnBrowse2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowse2.Location = new System.Drawing.Point(87, 89);
			this.btnBrowse2.Name = "btnBrowse2";
			this.btnBrowse2.Size = new System.Drawing.Size(66, 24);
			this.btnBrowse2.TabIndex = 3;
			this.btnBrowse2.Text = "Browse";
			this.btnBrowse2.UseVisualStyleBackColor = true;
			//
			//Label13
			//
			this.Label13.AutoSize = true;
			this.Label13.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label13.Location = new System.Drawing.Point(156, 31);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(303, 14);
			this.Label13.TabIndex = 26;
			this.Label13.Text = "For Access or Excel, enter a password, if source requires it.";
			//
			//txtPwd2
			//
			this.txtPwd2.BackColor = System.Drawing.Color.White;
			this.txtPwd2.ForeColor = System.Drawing.Color.Black;
			this.txtPwd2.Location = new System.Drawing.Point(532, 60);
			this.txtPwd2.Name = "txtPwd2";
			this.txtPwd2.PasswordChar = '*';
			this.txtPwd2.Size = new System.Drawing.Size(173, 21);
			this.txtPwd2.TabIndex = 1;
			//
			//Label14
			//
			this.Label14.AutoSize = true;
			this.Label14.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label14.Location = new System.Drawing.Point(461, 63);
			this.Label14.Name = "Label14";
			this.Label14.Size = new System.Drawing.Size(63, 15);
			this.Label14.TabIndex = 25;
			this.Label14.Text = "Password";
			//
			//txtLogin2
			//
			this.txtLogin2.BackColor = System.Drawing.Color.White;
			this.txtLogin2.ForeColor = System.Drawing.Color.Black;
			this.txtLogin2.Location = new System.Drawing.Point(159, 60);
			this.txtLogin2.Name = "txtLogin2";
			this.txtLogin2.Size = new System.Drawing.Size(205, 21);
			this.txtLogin2.TabIndex = 0;
			//
			//Label15
			//
			this.Label15.AutoSize = true;
			this.Label15.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label15.Location = new System.Drawing.Point(113, 63);
			this.Label15.Name = "Label15";
			this.Label15.Size = new System.Drawing.Size(38, 15);
			this.Label15.TabIndex = 24;
			this.Label15.Text = "Login";
			//
			//cboDBUtility
			//
			this.cboDBUtility.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboDBUtility.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cboDBUtility.BackColor = System.Drawing.Color.White;
			this.cboDBUtility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDBUtility.ForeColor = System.Drawing.Color.Black;
			this.cboDBUtility.FormattingEnabled = true;
			this.cboDBUtility.Location = new System.Drawing.Point(44, 68);
			this.cboDBUtility.Name = "cboDBUtility";
			this.cboDBUtility.Size = new System.Drawing.Size(760, 23);
			this.cboDBUtility.TabIndex = 0;
			//
			//Panel3
			//
			this.Panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Panel3.Controls.Add(this.btnVerify1);
			this.Panel3.Controls.Add(this.btnPwd1);
			this.Panel3.Controls.Add(this.Label7);
			this.Panel3.Controls.Add(this.Label5);
			this.Panel3.Controls.Add(this.Label6);
			this.Panel3.Controls.Add(this.Label8);
			this.Panel3.Controls.Add(this.Label9);
			this.Panel3.Controls.Add(this.txtLogin1);
			this.Panel3.Controls.Add(this.txtPwd1);
			this.Panel3.Controls.Add(this.txtPath1);
			this.Panel3.Controls.Add(this.btnBrowse1);
			this.Panel3.Location = new System.Drawing.Point(44, 107);
			this.Panel3.Name = "Panel3";
			this.Panel3.Size = new System.Drawing.Size(760, 125);
			this.Panel3.TabIndex = 1;
			//
			//btnVerify1
			//
			this.btnVerify1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVerify1.Image = (System.Drawing.Image)resources.GetObject("btnVerify1.Image");
			this.btnVerify1.Location = new System.Drawing.Point(711, 83);
			this.btnVerify1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnVerify1.Name = "btnVerify1";
			this.btnVerify1.Size = new System.Drawing.Size(26, 26);
			this.btnVerify1.TabIndex = 4;
			this.btnVerify1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnVerify1.UseVisualStyleBackColor = true;
			//
			//btnPwd1
			//
			this.btnPwd1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPwd1.Image = (System.Drawing.Image)resources.GetObject("btnPwd1.Image");
			this.btnPwd1.Location = new System.Drawing.Point(711, 52);
			this.btnPwd1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnPwd1.Name = "btnPwd1";
			this.btnPwd1.Size = new System.Drawing.Size(26, 26);
			this.btnPwd1.TabIndex = 2;
			this.btnPwd1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnPwd1.UseVisualStyleBackColor = true;
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label7.Location = new System.Drawing.Point(14, 17);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(88, 23);
			this.Label7.TabIndex = 14;
			this.Label7.Text = "Source 1";
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label5.Location = new System.Drawing.Point(156, 26);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(303, 14);
			this.Label5.TabIndex = 12;
			this.Label5.Text = "For Access or Excel, enter a password, if source requires it.";
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label6.Location = new System.Drawing.Point(461, 58);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(63, 15);
			this.Label6.TabIndex = 11;
			this.Label6.Text = "Password";
			//
			//Label8
			//
			this.Label8.AutoSize = true;
			this.Label8.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label8.Location = new System.Drawing.Point(113, 58);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(38, 15);
			this.Label8.TabIndex = 10;
			this.Label8.Text = "Login";
			//
			//Label9
			//
			this.Label9.AutoSize = true;
			this.Label9.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label9.Location = new System.Drawing.Point(156, 8);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(385, 14);
			this.Label9.TabIndex = 9;
			this.Label9.Text = "For SQL enter login/password or leave empty to use Windows Authentication.";
			//
			//txtLogin1
			//
			this.txtLogin1.BackColor = System.Drawing.Color.White;
			this.txtLogin1.ForeColor = System.Drawing.Color.Black;
			this.txtLogin1.Location = new System.Drawing.Point(159, 55);
			this.txtLogin1.Name = "txtLogin1";
			this.txtLogin1.Size = new System.Drawing.Size(205, 21);
			this.txtLogin1.TabIndex = 0;
			//
			//txtPwd1
			//
			this.txtPwd1.BackColor = System.Drawing.Color.White;
			this.txtPwd1.ForeColor = System.Drawing.Color.Black;
			this.txtPwd1.Location = new System.Drawing.Point(532, 55);
			this.txtPwd1.Name = "txtPwd1";
			this.txtPwd1.PasswordChar = '*';
			this.txtPwd1.Size = new System.Drawing.Size(173, 21);
			this.txtPwd1.TabIndex = 1;
			//
			//txtPath1
			//
			this.txtPath1.BackColor = System.Drawing.Color.White;
			this.txtPath1.ForeColor = System.Drawing.Color.Black;
			this.txtPath1.Location = new System.Drawing.Point(159, 85);
			this.txtPath1.Name = "txtPath1";
			this.txtPath1.ReadOnly = true;
			this.txtPath1.Size = new System.Drawing.Size(546, 21);
			this.txtPath1.TabIndex = 4;
			//
			//btnBrowse1
			//
			this.btnBrowse1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowse1.Location = new System.Drawing.Point(87, 84);
			this.btnBrowse1.Name = "btnBrowse1";
			this.btnBrowse1.Size = new System.Drawing.Size(66, 24);
			this.btnBrowse1.TabIndex = 3;
			this.btnBrowse1.Text = "Browse";
			this.btnBrowse1.UseVisualStyleBackColor = true;
			//
			//Label10
			//
			this.Label10.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label10.Location = new System.Drawing.Point(41, 24);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(763, 32);
			this.Label10.TabIndex = 13;
			this.Label10.Text = "Choose the Utility from the drop-down list, enter the required Source information," +
				" then click \'Run Utility\'.\r\nThe results will be displayed in a new Excel spreadsh" +
				"eet.";
			this.Label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//TabPage4
			//
			this.TabPage4.Controls.Add(this.btnFileReaderRun);
			this.TabPage4.Controls.Add(this.btnFileReaderBrowse);
			this.TabPage4.Controls.Add(this.txtFileReaderFolder);
			this.TabPage4.Controls.Add(this.Label21);
			this.TabPage4.Location = new System.Drawing.Point(4, 24);
			this.TabPage4.Name = "TabPage4";
			this.TabPage4.Size = new System.Drawing.Size(852, 466);
			this.TabPage4.TabIndex = 3;
			this.TabPage4.Text = "File Reader";
			this.TabPage4.UseVisualStyleBackColor = true;
			//
			//btnFileReaderRun
			//
			this.btnFileReaderRun.BackColor = System.Drawing.Color.Transparent;
			this.btnFileReaderRun.ForeColor = System.Drawing.Color.Black;
			this.btnFileReaderRun.Location = new System.Drawing.Point(333, 149);
			this.btnFileReaderRun.Name = "btnFileReaderRun";
			this.btnFileReaderRun.Size = new System.Drawing.Size(167, 35);
			this.btnFileReaderRun.TabIndex = 1;
			this.btnFileReaderRun.Text = "Run File Reader";
			this.btnFileReaderRun.UseVisualStyleBackColor = false;
			//
			//btnFileReaderBrowse
			//
			this.btnFileReaderBrowse.BackColor = System.Drawing.Color.Gold;
			this.btnFileReaderBrowse.ForeColor = System.Drawing.Color.White;
			this.btnFileReaderBrowse.Image = (System.Drawing.Image)resources.GetObject("btnFileReaderBrowse.Image");
			this.btnFileReaderBrowse.Location = new System.Drawing.Point(784, 86);
			this.btnFileReaderBrowse.Name = "btnFileReaderBrowse";
			this.btnFileReaderBrowse.Size = new System.Drawing.Size(26, 29);
			this.btnFileReaderBrowse.TabIndex = 0;
			this.btnFileReaderBrowse.UseVisualStyleBackColor = false;
			//
			//txtFileReaderFolder
			//
			this.txtFileReaderFolder.BackColor = System.Drawing.Color.White;
			this.txtFileReaderFolder.ForeColor = System.Drawing.Color.Black;
			this.txtFileReaderFolder.Location = new System.Drawing.Point(42, 90);
			this.txtFileReaderFolder.Name = "txtFileReaderFolder";
			this.txtFileReaderFolder.Size = new System.Drawing.Size(736, 21);
			this.txtFileReaderFolder.TabIndex = 2;
			//
			//Label21
			//
			this.Label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Label21.AutoSize = true;
			this.Label21.Location = new System.Drawing.Point(39, 37);
			this.Label21.Name = "Label21";
			this.Label21.Size = new System.Drawing.Size(496, 15);
			this.Label21.TabIndex = 15;
			this.Label21.Text = "Choose Top Directory; all files and subfolders will be compiled into an Excel spr" +
				"eadsheet.";
			//
			//TabPage2
			//
			this.TabPage2.Controls.Add(this.Label19);
			this.TabPage2.Controls.Add(this.Label18);
			this.TabPage2.Controls.Add(this.lblClrSingle);
			this.TabPage2.Controls.Add(this.lblClrChild);
			this.TabPage2.Controls.Add(this.lblClrParent);
			this.TabPage2.Controls.Add(this.lblClrSystem);
			this.TabPage2.Controls.Add(this.btnTableRelClear);
			this.TabPage2.Controls.Add(this.btnTableRel);
			this.TabPage2.Controls.Add(this.btnRelExclude);
			this.TabPage2.Controls.Add(this.Label17);
			this.TabPage2.Controls.Add(this.lstRelExclude);
			this.TabPage2.Controls.Add(this.btnRelInclude);
			this.TabPage2.Controls.Add(this.Label11);
			this.TabPage2.Controls.Add(this.lstRelInclude);
			this.TabPage2.Location = new System.Drawing.Point(4, 24);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(852, 466);
			this.TabPage2.TabIndex = 6;
			this.TabPage2.Text = "Table Relationships";
			this.TabPage2.UseVisualStyleBackColor = true;
			//
			//Label18
			//
			this.Label18.AutoSize = true;
			this.Label18.BackColor = System.Drawing.Color.Transparent;
			this.Label18.Font = new System.Drawing.Font("Arial", 9.0f);
			this.Label18.ForeColor = System.Drawing.Color.Black;
			this.Label18.Location = new System.Drawing.Point(196, 435);
			this.Label18.Name = "Label18";
			this.Label18.Size = new System.Drawing.Size(396, 15);
			this.Label18.TabIndex = 59;
			this.Label18.Text = "Double-click on a color to change it; each is used in the Excel workbook";
			//
			//lblClrSingle
			//
			this.lblClrSingle.BackColor = System.Drawing.Color.Plum;
			this.lblClrSingle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblClrSingle.Location = new System.Drawing.Point(306, 398);
			this.lblClrSingle.Name = "lblClrSingle";
			this.lblClrSingle.Size = new System.Drawing.Size(77, 26);
			this.lblClrSingle.TabIndex = 58;
			this.lblClrSingle.Text = "Single";
			this.lblClrSingle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblClrChild
			//
			this.lblClrChild.BackColor = System.Drawing.Color.LightCyan;
			this.lblClrChild.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblClrChild.Location = new System.Drawing.Point(494, 398);
			this.lblClrChild.Name = "lblClrChild";
			this.lblClrChild.Size = new System.Drawing.Size(77, 26);
			this.lblClrChild.TabIndex = 57;
			this.lblClrChild.Text = "Child";
			this.lblClrChild.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblClrParent
			//
			this.lblClrParent.BackColor = System.Drawing.Color.DarkCyan;
			this.lblClrParent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblClrParent.ForeColor = System.Drawing.Color.White;
			this.lblClrParent.Location = new System.Drawing.Point(400, 398);
			this.lblClrParent.Name = "lblClrParent";
			this.lblClrParent.Size = new System.Drawing.Size(77, 26);
			this.lblClrParent.TabIndex = 56;
			this.lblClrParent.Text = "Parent";
			this.lblClrParent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//lblClrSystem
			//
			this.lblClrSystem.BackColor = System.Drawing.Color.Purple;
			this.lblClrSystem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblClrSystem.ForeColor = System.Drawing.Color.White;
			this.lblClrSystem.Location = new System.Drawing.Point(212, 398);
			this.lblClrSystem.Name = "lblClrSystem";
			this.lblClrSystem.Size = new System.Drawing.Size(77, 26);
			this.lblClrSystem.TabIndex = 55;
			this.lblClrSystem.Text = "System";
			this.lblClrSystem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnTableRelClear
			//
			this.btnTableRelClear.BackColor = System.Drawing.Color.Transparent;
			this.btnTableRelClear.ForeColor = System.Drawing.Color.Black;
			this.btnTableRelClear.Location = new System.Drawing.Point(705, 14);
			this.btnTableRelClear.Name = "btnTableRelClear";
			this.btnTableRelClear.Size = new System.Drawing.Size(121, 35);
			this.btnTableRelClear.TabIndex = 5;
			this.btnTableRelClear.Text = "Clear Folder Lists";
			this.btnTableRelClear.UseVisualStyleBackColor = false;
			//
			//btnTableRel
			//
			this.btnTableRel.BackColor = System.Drawing.Color.Transparent;
			this.btnTableRel.ForeColor = System.Drawing.Color.Black;
			this.btnTableRel.Location = new System.Drawing.Point(607, 394);
			this.btnTableRel.Name = "btnTableRel";
			this.btnTableRel.Size = new System.Drawing.Size(219, 35);
			this.btnTableRel.TabIndex = 4;
			this.btnTableRel.Text = "Create Table Documentation";
			this.btnTableRel.UseVisualStyleBackColor = false;
			//
			//btnRelExclude
			//
			this.btnRelExclude.BackColor = System.Drawing.Color.Transparent;
			this.btnRelExclude.ForeColor = System.Drawing.Color.Black;
			this.btnRelExclude.Location = new System.Drawing.Point(240, 223);
			this.btnRelExclude.Name = "btnRelExclude";
			this.btnRelExclude.Size = new System.Drawing.Size(77, 23);
			this.btnRelExclude.TabIndex = 2;
			this.btnRelExclude.Text = "Browse";
			this.btnRelExclude.UseVisualStyleBackColor = false;
			//
			//Label17
			//
			this.Label17.AutoSize = true;
			this.Label17.BackColor = System.Drawing.Color.Transparent;
			this.Label17.Font = new System.Drawing.Font("Arial", 9.0f);
			this.Label17.ForeColor = System.Drawing.Color.Black;
			this.Label17.Location = new System.Drawing.Point(38, 227);
			this.Label17.Name = "Label17";
			this.Label17.Size = new System.Drawing.Size(155, 15);
			this.Label17.TabIndex = 54;
			this.Label17.Text = "Choose Folders to Exclude";
			//
			//lstRelExclude
			//
			this.lstRelExclude.BackColor = System.Drawing.Color.White;
			this.lstRelExclude.ForeColor = System.Drawing.Color.Black;
			this.lstRelExclude.FormattingEnabled = true;
			this.lstRelExclude.ItemHeight = 15;
			this.lstRelExclude.Location = new System.Drawing.Point(41, 252);
			this.lstRelExclude.Name = "lstRelExclude";
			this.lstRelExclude.Size = new System.Drawing.Size(785, 124);
			this.lstRelExclude.TabIndex = 3;
			//
			//btnRelInclude
			//
			this.btnRelInclude.BackColor = System.Drawing.Color.Transparent;
			this.btnRelInclude.ForeColor = System.Drawing.Color.Black;
			this.btnRelInclude.Location = new System.Drawing.Point(240, 26);
			this.btnRelInclude.Name = "btnRelInclude";
			this.btnRelInclude.Size = new System.Drawing.Size(77, 23);
			this.btnRelInclude.TabIndex = 0;
			this.btnRelInclude.Text = "Browse";
			this.btnRelInclude.UseVisualStyleBackColor = false;
			//
			//Label11
			//
			this.Label11.AutoSize = true;
			this.Label11.BackColor = System.Drawing.Color.Transparent;
			this.Label11.Font = new System.Drawing.Font("Arial", 9.0f);
			this.Label11.ForeColor = System.Drawing.Color.Black;
			this.Label11.Location = new System.Drawing.Point(38, 30);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(195, 15);
			this.Label11.TabIndex = 51;
			this.Label11.Text = "Choose the Code Folders to Read";
			//
			//lstRelInclude
			//
			this.lstRelInclude.BackColor = System.Drawing.Color.White;
			this.lstRelInclude.ForeColor = System.Drawing.Color.Black;
			this.lstRelInclude.FormattingEnabled = true;
			this.lstRelInclude.ItemHeight = 15;
			this.lstRelInclude.Location = new System.Drawing.Point(41, 55);
			this.lstRelInclude.Name = "lstRelInclude";
			this.lstRelInclude.Size = new System.Drawing.Size(785, 154);
			this.lstRelInclude.TabIndex = 1;
			//
			//ToolStrip1
			//
			this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnOK });
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(899, 25);
			this.ToolStrip1.TabIndex = 2;
			this.ToolStrip1.Text = "ToolStrip1";
			//
			//btnOK
			//
			this.btnOK.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
			this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(60, 22);
			this.btnOK.Text = "Close";
			//
			//Label19
			//
			this.Label19.AutoSize = true;
			this.Label19.BackColor = System.Drawing.Color.Transparent;
			this.Label19.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label19.ForeColor = System.Drawing.Color.Black;
			this.Label19.Location = new System.Drawing.Point(377, 24);
			this.Label19.Name = "Label19";
			this.Label19.Size = new System.Drawing.Size(325, 15);
			this.Label19.TabIndex = 60;
			this.Label19.Text = "Double-click on a Folder path to remove it from the list or...";
			//
			//dlgToolkit
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(899, 558);
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.TabControl1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 9.0f);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.Name = "dlgToolkit";
			this.Text = "VB Toolkit";
			this.TabControl1.ResumeLayout(false);
			this.TabPage6.ResumeLayout(false);
			this.TabPage6.PerformLayout();
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.TabPage5.ResumeLayout(false);
			this.TabPage5.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.Panel2.ResumeLayout(false);
			this.Panel2.PerformLayout();
			this.Panel3.ResumeLayout(false);
			this.Panel3.PerformLayout();
			this.TabPage4.ResumeLayout(false);
			this.TabPage4.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.TabPage2.PerformLayout();
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
