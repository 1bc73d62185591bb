namespace BaseCode6
{
    public partial class baseMain
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(baseMain));
            this.mnuSystem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCompanyInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.sepSystem = new System.Windows.Forms.ToolStripSeparator();
            this.miSystemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.miSecurity = new System.Windows.Forms.ToolStripMenuItem();
            this.miScriptMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.sepResource = new System.Windows.Forms.ToolStripSeparator();
            this.miCreateResourceFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miRestoreDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this.sepCustom = new System.Windows.Forms.ToolStripSeparator();
            this.miAppLookups = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miPrefs = new System.Windows.Forms.ToolStripMenuItem();
            this.sepUser1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFinanceCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.miMeasurements = new System.Windows.Forms.ToolStripMenuItem();
            this.miImageConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFeatures = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSearchAtt = new System.Windows.Forms.ToolStripMenuItem();
            this.miSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.sepSearch = new System.Windows.Forms.ToolStripSeparator();
            this.miAttach = new System.Windows.Forms.ToolStripMenuItem();
            this.miDocWriter = new System.Windows.Forms.ToolStripMenuItem();
            this.miCustomForms = new System.Windows.Forms.ToolStripMenuItem();
            this.sepLblMaker = new System.Windows.Forms.ToolStripSeparator();
            this.miLabelMaker = new System.Windows.Forms.ToolStripMenuItem();
            this.miToDo = new System.Windows.Forms.ToolStripMenuItem();
            this.miMailbox = new System.Windows.Forms.ToolStripMenuItem();
            this.sepMailbox = new System.Windows.Forms.ToolStripSeparator();
            this.miReportDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.miFTP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDBUtils = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miDBOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miDBList = new System.Windows.Forms.ToolStripMenuItem();
            this.miDBNew = new System.Windows.Forms.ToolStripMenuItem();
            this.sepClientRep = new System.Windows.Forms.ToolStripSeparator();
            this.miRepClient = new System.Windows.Forms.ToolStripMenuItem();
            this.miDBChgLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.miDBChgPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.sepBackup = new System.Windows.Forms.ToolStripSeparator();
            this.miDBBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miDBRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.sepConvert = new System.Windows.Forms.ToolStripSeparator();
            this.miDBConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopySQLDB = new System.Windows.Forms.ToolStripMenuItem();
            this.miImportV5 = new System.Windows.Forms.ToolStripMenuItem();
            this.miQryBuilder = new System.Windows.Forms.ToolStripMenuItem();
            this.miBDFTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSupport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miViewLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.miEmailLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.sepRegister = new System.Windows.Forms.ToolStripSeparator();
            this.miRegisterLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.sepRestart = new System.Windows.Forms.ToolStripSeparator();
            this.miCloseObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.miMoveWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.miSystemInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.miDevUtils = new System.Windows.Forms.ToolStripMenuItem();
            this.sepAbout = new System.Windows.Forms.ToolStripSeparator();
            this.miWebSite = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystem.SuspendLayout();
            this.mnuTools.SuspendLayout();
            this.mnuFeatures.SuspendLayout();
            this.mnuDBUtils.SuspendLayout();
            this.mnuSupport.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuSystem
            // 
            this.mnuSystem.BackColor = System.Drawing.Color.White;
            this.mnuSystem.Font = new System.Drawing.Font("Arial", 9F);
            this.mnuSystem.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuSystem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCompanyInfo,
            this.sepSystem,
            this.miSystemSettings,
            this.miSecurity,
            this.miScriptMgr,
            this.sepResource,
            this.miCreateResourceFile,
            this.miRestoreDefaults,
            this.sepCustom,
            this.miAppLookups});
            this.mnuSystem.Name = "mnuReports";
            this.mnuSystem.ShowImageMargin = false;
            this.mnuSystem.Size = new System.Drawing.Size(176, 198);
            // 
            // miCompanyInfo
            // 
            this.miCompanyInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miCompanyInfo.Name = "miCompanyInfo";
            this.miCompanyInfo.Size = new System.Drawing.Size(175, 22);
            this.miCompanyInfo.Text = "Company Information";
            this.miCompanyInfo.Click += new System.EventHandler(this.miCompanyInfo_Click);
            // 
            // sepSystem
            // 
            this.sepSystem.Name = "sepSystem";
            this.sepSystem.Size = new System.Drawing.Size(172, 6);
            // 
            // miSystemSettings
            // 
            this.miSystemSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miSystemSettings.Name = "miSystemSettings";
            this.miSystemSettings.Size = new System.Drawing.Size(175, 22);
            this.miSystemSettings.Tag = "";
            this.miSystemSettings.Text = "System Settings";
            this.miSystemSettings.Click += new System.EventHandler(this.miSystemSettings_Click);
            // 
            // miSecurity
            // 
            this.miSecurity.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miSecurity.Name = "miSecurity";
            this.miSecurity.Size = new System.Drawing.Size(175, 22);
            this.miSecurity.Tag = "";
            this.miSecurity.Text = "Security / User Logins";
            this.miSecurity.Click += new System.EventHandler(this.miSecurity_Click);
            // 
            // miScriptMgr
            // 
            this.miScriptMgr.Name = "miScriptMgr";
            this.miScriptMgr.Size = new System.Drawing.Size(175, 22);
            this.miScriptMgr.Text = "Script Manager";
            this.miScriptMgr.Click += new System.EventHandler(this.miScriptMgr_Click);
            // 
            // sepResource
            // 
            this.sepResource.Name = "sepResource";
            this.sepResource.Size = new System.Drawing.Size(172, 6);
            // 
            // miCreateResourceFile
            // 
            this.miCreateResourceFile.Name = "miCreateResourceFile";
            this.miCreateResourceFile.Size = new System.Drawing.Size(175, 22);
            this.miCreateResourceFile.Text = "Create Resource File";
            this.miCreateResourceFile.Click += new System.EventHandler(this.miCreateResourceFile_Click);
            // 
            // miRestoreDefaults
            // 
            this.miRestoreDefaults.Name = "miRestoreDefaults";
            this.miRestoreDefaults.Size = new System.Drawing.Size(175, 22);
            this.miRestoreDefaults.Text = "Restore Default Data";
            this.miRestoreDefaults.Click += new System.EventHandler(this.miRestoreDefaults_Click);
            // 
            // sepCustom
            // 
            this.sepCustom.AccessibleDescription = "";
            this.sepCustom.Name = "sepCustom";
            this.sepCustom.Size = new System.Drawing.Size(172, 6);
            // 
            // miAppLookups
            // 
            this.miAppLookups.Name = "miAppLookups";
            this.miAppLookups.Size = new System.Drawing.Size(175, 22);
            this.miAppLookups.Text = "App Settings / Lookups";
            this.miAppLookups.Click += new System.EventHandler(this.miAppLookups_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.BackColor = System.Drawing.Color.White;
            this.mnuTools.Font = new System.Drawing.Font("Arial", 9F);
            this.mnuTools.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPrefs,
            this.sepUser1,
            this.miFinanceCalc,
            this.miMeasurements,
            this.miImageConvert});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.ShowImageMargin = false;
            this.mnuTools.Size = new System.Drawing.Size(182, 98);
            // 
            // miPrefs
            // 
            this.miPrefs.BackColor = System.Drawing.Color.White;
            this.miPrefs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miPrefs.Name = "miPrefs";
            this.miPrefs.Size = new System.Drawing.Size(181, 22);
            this.miPrefs.Tag = "";
            this.miPrefs.Text = "Preferences";
            this.miPrefs.Click += new System.EventHandler(this.miPrefs_Click);
            // 
            // sepUser1
            // 
            this.sepUser1.BackColor = System.Drawing.Color.White;
            this.sepUser1.Name = "sepUser1";
            this.sepUser1.Size = new System.Drawing.Size(178, 6);
            // 
            // miFinanceCalc
            // 
            this.miFinanceCalc.BackColor = System.Drawing.Color.White;
            this.miFinanceCalc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miFinanceCalc.Name = "miFinanceCalc";
            this.miFinanceCalc.Size = new System.Drawing.Size(181, 22);
            this.miFinanceCalc.Text = "Financial Calculators";
            this.miFinanceCalc.Click += new System.EventHandler(this.miFinanceCalc_Click);
            // 
            // miMeasurements
            // 
            this.miMeasurements.BackColor = System.Drawing.Color.White;
            this.miMeasurements.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miMeasurements.Name = "miMeasurements";
            this.miMeasurements.Size = new System.Drawing.Size(181, 22);
            this.miMeasurements.Text = "Measurement Converter";
            this.miMeasurements.Click += new System.EventHandler(this.miMeasurements_Click);
            // 
            // miImageConvert
            // 
            this.miImageConvert.BackColor = System.Drawing.Color.White;
            this.miImageConvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miImageConvert.Name = "miImageConvert";
            this.miImageConvert.Size = new System.Drawing.Size(181, 22);
            this.miImageConvert.Text = "Convert Image Format";
            this.miImageConvert.Click += new System.EventHandler(this.miImageConvert_Click);
            // 
            // mnuFeatures
            // 
            this.mnuFeatures.BackColor = System.Drawing.Color.White;
            this.mnuFeatures.Font = new System.Drawing.Font("Arial", 9F);
            this.mnuFeatures.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuFeatures.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSearchAtt,
            this.miSearch,
            this.sepSearch,
            this.miAttach,
            this.miDocWriter,
            this.miCustomForms,
            this.sepLblMaker,
            this.miLabelMaker,
            this.miToDo,
            this.miMailbox,
            this.sepMailbox,
            this.miReportDesigner,
            this.miFTP});
            this.mnuFeatures.Name = "mnuTools";
            this.mnuFeatures.ShowImageMargin = false;
            this.mnuFeatures.Size = new System.Drawing.Size(234, 242);
            // 
            // miSearchAtt
            // 
            this.miSearchAtt.BackColor = System.Drawing.Color.White;
            this.miSearchAtt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miSearchAtt.Name = "miSearchAtt";
            this.miSearchAtt.Size = new System.Drawing.Size(233, 22);
            this.miSearchAtt.Text = "Text Search (Include Attachments)";
            this.miSearchAtt.Click += new System.EventHandler(this.miSearchAtt_Click);
            // 
            // miSearch
            // 
            this.miSearch.BackColor = System.Drawing.Color.White;
            this.miSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miSearch.Name = "miSearch";
            this.miSearch.Size = new System.Drawing.Size(233, 22);
            this.miSearch.Text = "Text Search";
            this.miSearch.Click += new System.EventHandler(this.miSearch_Click);
            // 
            // sepSearch
            // 
            this.sepSearch.BackColor = System.Drawing.Color.White;
            this.sepSearch.Name = "sepSearch";
            this.sepSearch.Size = new System.Drawing.Size(230, 6);
            // 
            // miAttach
            // 
            this.miAttach.BackColor = System.Drawing.Color.White;
            this.miAttach.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miAttach.Name = "miAttach";
            this.miAttach.Size = new System.Drawing.Size(233, 22);
            this.miAttach.Text = "File Attachments";
            this.miAttach.Click += new System.EventHandler(this.miAttach_Click);
            // 
            // miDocWriter
            // 
            this.miDocWriter.BackColor = System.Drawing.Color.White;
            this.miDocWriter.Name = "miDocWriter";
            this.miDocWriter.Size = new System.Drawing.Size(233, 22);
            this.miDocWriter.Text = "Doc Writer";
            this.miDocWriter.Click += new System.EventHandler(this.miDocWriter_Click);
            // 
            // miCustomForms
            // 
            this.miCustomForms.BackColor = System.Drawing.Color.White;
            this.miCustomForms.Name = "miCustomForms";
            this.miCustomForms.Size = new System.Drawing.Size(233, 22);
            this.miCustomForms.Text = "Custom Tables";
            // 
            // sepLblMaker
            // 
            this.sepLblMaker.BackColor = System.Drawing.Color.White;
            this.sepLblMaker.Name = "sepLblMaker";
            this.sepLblMaker.Size = new System.Drawing.Size(230, 6);
            // 
            // miLabelMaker
            // 
            this.miLabelMaker.BackColor = System.Drawing.Color.White;
            this.miLabelMaker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miLabelMaker.Name = "miLabelMaker";
            this.miLabelMaker.Size = new System.Drawing.Size(233, 22);
            this.miLabelMaker.Text = "Label Maker";
            this.miLabelMaker.Click += new System.EventHandler(this.miLabelMaker_Click);
            // 
            // miToDo
            // 
            this.miToDo.BackColor = System.Drawing.Color.White;
            this.miToDo.Name = "miToDo";
            this.miToDo.Size = new System.Drawing.Size(233, 22);
            this.miToDo.Text = "Tasks / To-Dos";
            this.miToDo.Click += new System.EventHandler(this.miToDo_Click);
            // 
            // miMailbox
            // 
            this.miMailbox.BackColor = System.Drawing.Color.White;
            this.miMailbox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miMailbox.Name = "miMailbox";
            this.miMailbox.Size = new System.Drawing.Size(233, 22);
            this.miMailbox.Tag = "";
            this.miMailbox.Text = "Mailbox";
            this.miMailbox.Click += new System.EventHandler(this.miMailbox_Click);
            // 
            // sepMailbox
            // 
            this.sepMailbox.Name = "sepMailbox";
            this.sepMailbox.Size = new System.Drawing.Size(230, 6);
            // 
            // miReportDesigner
            // 
            this.miReportDesigner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miReportDesigner.Name = "miReportDesigner";
            this.miReportDesigner.Size = new System.Drawing.Size(233, 22);
            this.miReportDesigner.Text = "Report Designer";
            this.miReportDesigner.Click += new System.EventHandler(this.miReportDesigner_Click);
            // 
            // miFTP
            // 
            this.miFTP.Name = "miFTP";
            this.miFTP.Size = new System.Drawing.Size(233, 22);
            this.miFTP.Text = "FTP Profiles";
            this.miFTP.Click += new System.EventHandler(this.miFTP_Click);
            // 
            // mnuDBUtils
            // 
            this.mnuDBUtils.BackColor = System.Drawing.Color.White;
            this.mnuDBUtils.Font = new System.Drawing.Font("Arial", 9F);
            this.mnuDBUtils.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuDBUtils.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDBOpen,
            this.miDBList,
            this.miDBNew,
            this.sepClientRep,
            this.miRepClient,
            this.miDBChgLogin,
            this.miDBChgPwd,
            this.sepBackup,
            this.miDBBackup,
            this.miDBRestore,
            this.sepConvert,
            this.miDBConvert,
            this.miCopySQLDB,
            this.miImportV5,
            this.miQryBuilder,
            this.miBDFTable});
            this.mnuDBUtils.Name = "mnuDBUtils";
            this.mnuDBUtils.ShowImageMargin = false;
            this.mnuDBUtils.Size = new System.Drawing.Size(235, 308);
            // 
            // miDBOpen
            // 
            this.miDBOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBOpen.Name = "miDBOpen";
            this.miDBOpen.Size = new System.Drawing.Size(234, 22);
            this.miDBOpen.Tag = "U";
            this.miDBOpen.Text = "Open Database";
            this.miDBOpen.Click += new System.EventHandler(this.miDBOpen_Click);
            // 
            // miDBList
            // 
            this.miDBList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBList.Name = "miDBList";
            this.miDBList.Size = new System.Drawing.Size(234, 22);
            this.miDBList.Tag = "U";
            this.miDBList.Text = "Open Database from List";
            this.miDBList.Click += new System.EventHandler(this.miDBList_Click);
            // 
            // miDBNew
            // 
            this.miDBNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBNew.Name = "miDBNew";
            this.miDBNew.Size = new System.Drawing.Size(234, 22);
            this.miDBNew.Tag = "U";
            this.miDBNew.Text = "New Database";
            this.miDBNew.Click += new System.EventHandler(this.miDBNew_Click);
            // 
            // sepClientRep
            // 
            this.sepClientRep.Name = "sepClientRep";
            this.sepClientRep.Size = new System.Drawing.Size(231, 6);
            // 
            // miRepClient
            // 
            this.miRepClient.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miRepClient.Name = "miRepClient";
            this.miRepClient.Size = new System.Drawing.Size(234, 22);
            this.miRepClient.Tag = "L";
            this.miRepClient.Text = "Replication";
            this.miRepClient.Click += new System.EventHandler(this.miRepClient_Click);
            // 
            // miDBChgLogin
            // 
            this.miDBChgLogin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBChgLogin.Name = "miDBChgLogin";
            this.miDBChgLogin.Size = new System.Drawing.Size(234, 22);
            this.miDBChgLogin.Tag = "L";
            this.miDBChgLogin.Text = "Change Login";
            this.miDBChgLogin.Click += new System.EventHandler(this.miDBChgLogin_Click);
            // 
            // miDBChgPwd
            // 
            this.miDBChgPwd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBChgPwd.Name = "miDBChgPwd";
            this.miDBChgPwd.Size = new System.Drawing.Size(234, 22);
            this.miDBChgPwd.Tag = "L";
            this.miDBChgPwd.Text = "Change Password";
            this.miDBChgPwd.Click += new System.EventHandler(this.miDBChgPwd_Click);
            // 
            // sepBackup
            // 
            this.sepBackup.Name = "sepBackup";
            this.sepBackup.Size = new System.Drawing.Size(231, 6);
            // 
            // miDBBackup
            // 
            this.miDBBackup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBBackup.Name = "miDBBackup";
            this.miDBBackup.Size = new System.Drawing.Size(234, 22);
            this.miDBBackup.Tag = "L";
            this.miDBBackup.Text = "Backup Database";
            this.miDBBackup.Click += new System.EventHandler(this.miDBBackup_Click);
            // 
            // miDBRestore
            // 
            this.miDBRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBRestore.Name = "miDBRestore";
            this.miDBRestore.Size = new System.Drawing.Size(234, 22);
            this.miDBRestore.Tag = "L";
            this.miDBRestore.Text = "Restore Database";
            this.miDBRestore.Click += new System.EventHandler(this.miDBRestore_Click);
            // 
            // sepConvert
            // 
            this.sepConvert.Name = "sepConvert";
            this.sepConvert.Size = new System.Drawing.Size(231, 6);
            // 
            // miDBConvert
            // 
            this.miDBConvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDBConvert.Name = "miDBConvert";
            this.miDBConvert.Size = new System.Drawing.Size(234, 22);
            this.miDBConvert.Tag = "L";
            this.miDBConvert.Text = "Convert Database";
            this.miDBConvert.Click += new System.EventHandler(this.miDBConvert_Click);
            // 
            // miCopySQLDB
            // 
            this.miCopySQLDB.Name = "miCopySQLDB";
            this.miCopySQLDB.Size = new System.Drawing.Size(234, 22);
            this.miCopySQLDB.Text = "Copy SQL DB (SQL Mgmt. Studio)";
            this.miCopySQLDB.Click += new System.EventHandler(this.miCopySQLDB_Click);
            // 
            // miImportV5
            // 
            this.miImportV5.Name = "miImportV5";
            this.miImportV5.Size = new System.Drawing.Size(234, 22);
            this.miImportV5.Text = "Import from Version 5 Database";
            this.miImportV5.Click += new System.EventHandler(this.miImportV5_Click);
            // 
            // miQryBuilder
            // 
            this.miQryBuilder.Name = "miQryBuilder";
            this.miQryBuilder.Size = new System.Drawing.Size(234, 22);
            this.miQryBuilder.Text = "Read Data Through Query Builder";
            this.miQryBuilder.Click += new System.EventHandler(this.miQryBuilder_Click);
            // 
            // miBDFTable
            // 
            this.miBDFTable.Name = "miBDFTable";
            this.miBDFTable.Size = new System.Drawing.Size(234, 22);
            this.miBDFTable.Text = "Export BDF Table to Excel";
            this.miBDFTable.Click += new System.EventHandler(this.miBDFTable_Click);
            // 
            // mnuSupport
            // 
            this.mnuSupport.BackColor = System.Drawing.Color.White;
            this.mnuSupport.Font = new System.Drawing.Font("Arial", 9F);
            this.mnuSupport.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuSupport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miViewLogs,
            this.miEmailLogs,
            this.sepRegister,
            this.miRegisterLicense,
            this.sepRestart,
            this.miCloseObjects,
            this.miMoveWindows,
            this.miSystemInfo,
            this.miDevUtils,
            this.sepAbout,
            this.miWebSite,
            this.miAbout});
            this.mnuSupport.Name = "mnuSupport";
            this.mnuSupport.ShowImageMargin = false;
            this.mnuSupport.Size = new System.Drawing.Size(184, 220);
            // 
            // miViewLogs
            // 
            this.miViewLogs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miViewLogs.Name = "miViewLogs";
            this.miViewLogs.Size = new System.Drawing.Size(183, 22);
            this.miViewLogs.Text = "View Log File";
            this.miViewLogs.Click += new System.EventHandler(this.miViewLogs_Click);
            // 
            // miEmailLogs
            // 
            this.miEmailLogs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miEmailLogs.Name = "miEmailLogs";
            this.miEmailLogs.Size = new System.Drawing.Size(183, 22);
            this.miEmailLogs.Text = "Email Log File";
            this.miEmailLogs.Click += new System.EventHandler(this.miEmailLogs_Click);
            // 
            // sepRegister
            // 
            this.sepRegister.Name = "sepRegister";
            this.sepRegister.Size = new System.Drawing.Size(180, 6);
            // 
            // miRegisterLicense
            // 
            this.miRegisterLicense.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miRegisterLicense.Name = "miRegisterLicense";
            this.miRegisterLicense.Size = new System.Drawing.Size(183, 22);
            this.miRegisterLicense.Text = "Register License";
            this.miRegisterLicense.Click += new System.EventHandler(this.miRegisterLicense_Click);
            // 
            // sepRestart
            // 
            this.sepRestart.Name = "sepRestart";
            this.sepRestart.Size = new System.Drawing.Size(180, 6);
            // 
            // miCloseObjects
            // 
            this.miCloseObjects.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miCloseObjects.Name = "miCloseObjects";
            this.miCloseObjects.Size = new System.Drawing.Size(183, 22);
            this.miCloseObjects.Text = "Restart / Refresh";
            this.miCloseObjects.Click += new System.EventHandler(this.miCloseObjects_Click);
            // 
            // miMoveWindows
            // 
            this.miMoveWindows.Name = "miMoveWindows";
            this.miMoveWindows.Size = new System.Drawing.Size(183, 22);
            this.miMoveWindows.Text = "Move All Windows Home";
            this.miMoveWindows.Click += new System.EventHandler(this.miMoveWindows_Click);
            // 
            // miSystemInfo
            // 
            this.miSystemInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miSystemInfo.Name = "miSystemInfo";
            this.miSystemInfo.Size = new System.Drawing.Size(183, 22);
            this.miSystemInfo.Text = "System Info";
            this.miSystemInfo.Click += new System.EventHandler(this.miSystemInfo_Click);
            // 
            // miDevUtils
            // 
            this.miDevUtils.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miDevUtils.Name = "miDevUtils";
            this.miDevUtils.Size = new System.Drawing.Size(183, 22);
            this.miDevUtils.Text = "Developer Utilities";
            this.miDevUtils.Click += new System.EventHandler(this.miDevUtils_Click);
            // 
            // sepAbout
            // 
            this.sepAbout.Name = "sepAbout";
            this.sepAbout.Size = new System.Drawing.Size(180, 6);
            // 
            // miWebSite
            // 
            this.miWebSite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miWebSite.Name = "miWebSite";
            this.miWebSite.Size = new System.Drawing.Size(183, 22);
            this.miWebSite.Text = "Visit Us Online";
            this.miWebSite.Click += new System.EventHandler(this.miWebSite_Click);
            // 
            // miAbout
            // 
            this.miAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(183, 22);
            this.miAbout.Text = "About...";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // baseMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(387, 143);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "baseMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.mnuSystem.ResumeLayout(false);
            this.mnuTools.ResumeLayout(false);
            this.mnuFeatures.ResumeLayout(false);
            this.mnuDBUtils.ResumeLayout(false);
            this.mnuSupport.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.ContextMenuStrip mnuSystem;
        internal System.Windows.Forms.ToolStripMenuItem miCompanyInfo;
        internal System.Windows.Forms.ToolStripSeparator sepSystem;
        internal System.Windows.Forms.ToolStripMenuItem miSystemSettings;
        internal System.Windows.Forms.ToolStripMenuItem miSecurity;
        internal System.Windows.Forms.ContextMenuStrip mnuTools;
        internal System.Windows.Forms.ToolStripMenuItem miPrefs;
        internal System.Windows.Forms.ToolStripSeparator sepUser1;
        internal System.Windows.Forms.ToolStripMenuItem miFinanceCalc;
        internal System.Windows.Forms.ToolStripMenuItem miMeasurements;
        internal System.Windows.Forms.ToolStripMenuItem miImageConvert;
        internal System.Windows.Forms.ContextMenuStrip mnuFeatures;
        internal System.Windows.Forms.ToolStripMenuItem miSearchAtt;
        internal System.Windows.Forms.ToolStripMenuItem miSearch;
        internal System.Windows.Forms.ToolStripSeparator sepSearch;
        internal System.Windows.Forms.ToolStripMenuItem miAttach;
        internal System.Windows.Forms.ToolStripSeparator sepLblMaker;
        internal System.Windows.Forms.ToolStripMenuItem miLabelMaker;
        internal System.Windows.Forms.ToolStripMenuItem miToDo;
        internal System.Windows.Forms.ToolStripSeparator sepMailbox;
        internal System.Windows.Forms.ToolStripMenuItem miMailbox;
        internal System.Windows.Forms.ContextMenuStrip mnuDBUtils;
        internal System.Windows.Forms.ToolStripMenuItem miDBOpen;
        internal System.Windows.Forms.ToolStripMenuItem miDBList;
        internal System.Windows.Forms.ToolStripMenuItem miDBNew;
        internal System.Windows.Forms.ToolStripSeparator sepClientRep;
        internal System.Windows.Forms.ToolStripMenuItem miRepClient;
        internal System.Windows.Forms.ToolStripMenuItem miDBChgLogin;
        internal System.Windows.Forms.ToolStripMenuItem miDBChgPwd;
        internal System.Windows.Forms.ToolStripSeparator sepBackup;
        internal System.Windows.Forms.ToolStripMenuItem miDBBackup;
        internal System.Windows.Forms.ToolStripMenuItem miDBRestore;
        internal System.Windows.Forms.ToolStripSeparator sepConvert;
        internal System.Windows.Forms.ToolStripMenuItem miDBConvert;
        internal System.Windows.Forms.ContextMenuStrip mnuSupport;
        internal System.Windows.Forms.ToolStripMenuItem miViewLogs;
        internal System.Windows.Forms.ToolStripMenuItem miEmailLogs;
        internal System.Windows.Forms.ToolStripSeparator sepRegister;
        internal System.Windows.Forms.ToolStripMenuItem miRegisterLicense;
        internal System.Windows.Forms.ToolStripSeparator sepRestart;
        internal System.Windows.Forms.ToolStripMenuItem miCloseObjects;
        internal System.Windows.Forms.ToolStripMenuItem miSystemInfo;
        internal System.Windows.Forms.ToolStripMenuItem miDevUtils;
        internal System.Windows.Forms.ToolStripSeparator sepAbout;
        internal System.Windows.Forms.ToolStripMenuItem miWebSite;
        internal System.Windows.Forms.ToolStripMenuItem miAbout;
        internal System.Windows.Forms.ToolStripMenuItem miReportDesigner;
        internal System.Windows.Forms.ToolStripMenuItem miFTP;
        internal System.Windows.Forms.ToolStripMenuItem miCustomForms;
        internal System.Windows.Forms.ToolStripMenuItem miImportV5;
        internal System.Windows.Forms.ToolStripMenuItem miDocWriter;
        internal System.Windows.Forms.ToolStripMenuItem miCopySQLDB;
        internal System.Windows.Forms.ToolStripMenuItem miScriptMgr;
        internal System.Windows.Forms.ToolStripMenuItem miQryBuilder;
        internal System.Windows.Forms.ToolStripMenuItem miBDFTable;
        internal System.Windows.Forms.ToolStripSeparator sepCustom;
        internal System.Windows.Forms.ToolStripMenuItem miAppLookups;
        internal System.Windows.Forms.ToolStripMenuItem miMoveWindows;
        internal System.Windows.Forms.ToolStripMenuItem miRestoreDefaults;
        internal System.Windows.Forms.ToolStripMenuItem miCreateResourceFile;
        internal System.Windows.Forms.ToolStripSeparator sepResource;
    }
}
