using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace BaseCode6
{
    [DesignerGenerated()]
    internal partial class dlgCR : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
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

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgCR));
            tblPanelForm = new System.Windows.Forms.TableLayoutPanel();
            TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            Total_Item_Qty = new System.Windows.Forms.TextBox();
            btnAddItem = new System.Windows.Forms.PictureBox();
            Reference_No = new System.Windows.Forms.TextBox();
            Label1 = new System.Windows.Forms.Label();
            Label6 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            Label5 = new System.Windows.Forms.Label();
            Label7 = new System.Windows.Forms.Label();
            Unit_of_Measure = new System.Windows.Forms.TextBox();
            Item_Description = new System.Windows.Forms.TextBox();
            Item_Price = new System.Windows.Forms.TextBox();
            Item_Sales_Tax = new System.Windows.Forms.TextBox();
            Item_Qty = new System.Windows.Forms.TextBox();
            Total_Item_Value = new System.Windows.Forms.TextBox();
            _Is_Return_Item = new System.Windows.Forms.CheckBox();
            _Is_Return_Item.CheckStateChanged += new System.EventHandler(Is_Return_Item_CheckStateChanged);
            Label8 = new System.Windows.Forms.Label();
            Item_Comment = new System.Windows.Forms.TextBox();
            Label13 = new System.Windows.Forms.Label();
            Payment_Type = new System.Windows.Forms.ComboBox();
            Label14 = new System.Windows.Forms.Label();
            Transaction_No = new System.Windows.Forms.TextBox();
            Item_Count = new System.Windows.Forms.TextBox();
            Label22 = new System.Windows.Forms.Label();
            Label23 = new System.Windows.Forms.Label();
            Label9 = new System.Windows.Forms.Label();
            _prodLkup = new System.Windows.Forms.ComboBox();
            _prodLkup.DropDownClosed += new System.EventHandler(prodLkup_DropDownClosed);
            _Product_SKU = new System.Windows.Forms.TextBox();
            _Product_SKU.KeyDown += new System.Windows.Forms.KeyEventHandler(Product_SKU_KeyDown);
            Label20 = new System.Windows.Forms.Label();
            Label21 = new System.Windows.Forms.Label();
            Label10 = new System.Windows.Forms.Label();
            Label11 = new System.Windows.Forms.Label();
            Label12 = new System.Windows.Forms.Label();
            Receipt_Date = new System.Windows.Forms.TextBox();
            Receipt_Time = new System.Windows.Forms.TextBox();
            Receipt_SubTotal = new System.Windows.Forms.TextBox();
            Receipt_Sales_Tax = new System.Windows.Forms.TextBox();
            Receipt_Total_Sale = new System.Windows.Forms.TextBox();
            Label15 = new System.Windows.Forms.Label();
            Label16 = new System.Windows.Forms.Label();
            Label18 = new System.Windows.Forms.Label();
            Label17 = new System.Windows.Forms.Label();
            Label19 = new System.Windows.Forms.Label();
            Payment_Amount = new System.Windows.Forms.TextBox();
            Coupon_Amount = new System.Windows.Forms.TextBox();
            Coupon_No = new System.Windows.Forms.TextBox();
            Total_Received = new System.Windows.Forms.TextBox();
            Change_Returned = new System.Windows.Forms.TextBox();
            DataGridView1 = new System.Windows.Forms.DataGridView();
            Label24 = new System.Windows.Forms.Label();
            ToolStrip1 = new System.Windows.Forms.ToolStrip();
            _btnClose = new System.Windows.Forms.ToolStripButton();
            _btnClose.Click += new System.EventHandler(btnClose_Click);
            sepNew = new System.Windows.Forms.ToolStripSeparator();
            _btnNew = new System.Windows.Forms.ToolStripButton();
            _btnNew.Click += new System.EventHandler(btnNew_Click);
            sepEdit = new System.Windows.Forms.ToolStripSeparator();
            _btnDelete = new System.Windows.Forms.ToolStripButton();
            _btnDelete.Click += new System.EventHandler(btnDelete_Click);
            sepClear = new System.Windows.Forms.ToolStripSeparator();
            _btnClearItem = new System.Windows.Forms.ToolStripButton();
            _btnClearItem.Click += new System.EventHandler(btnClearItem_Click);
            sepSearch = new System.Windows.Forms.ToolStripSeparator();
            _btnSearch = new System.Windows.Forms.ToolStripButton();
            _btnSearch.Click += new System.EventHandler(btnSearch_Click);
            sepPrint = new System.Windows.Forms.ToolStripSeparator();
            _btnPrint = new System.Windows.Forms.ToolStripButton();
            _btnPrint.Click += new System.EventHandler(btnPrint_Click);
            sepRecalc = new System.Windows.Forms.ToolStripSeparator();
            _btnRecalc = new System.Windows.Forms.ToolStripButton();
            _btnRecalc.Click += new System.EventHandler(btnRecalc_Click);
            tblPanelForm.SuspendLayout();
            TableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnAddItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DataGridView1).BeginInit();
            ToolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // tblPanelForm
            // 
            tblPanelForm.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            tblPanelForm.BackColor = Color.Transparent;
            tblPanelForm.ColumnCount = 9;
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10.0f));
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPanelForm.Controls.Add(TableLayoutPanel2, 1, 13);
            tblPanelForm.Controls.Add(Reference_No, 4, 0);
            tblPanelForm.Controls.Add(Label1, 3, 0);
            tblPanelForm.Controls.Add(Label6, 0, 7);
            tblPanelForm.Controls.Add(Label2, 0, 1);
            tblPanelForm.Controls.Add(Label3, 0, 3);
            tblPanelForm.Controls.Add(Label4, 0, 4);
            tblPanelForm.Controls.Add(Label5, 0, 6);
            tblPanelForm.Controls.Add(Label7, 0, 8);
            tblPanelForm.Controls.Add(Unit_of_Measure, 1, 3);
            tblPanelForm.Controls.Add(Item_Description, 1, 4);
            tblPanelForm.Controls.Add(Item_Price, 1, 6);
            tblPanelForm.Controls.Add(Item_Sales_Tax, 1, 7);
            tblPanelForm.Controls.Add(Item_Qty, 1, 8);
            tblPanelForm.Controls.Add(Total_Item_Value, 1, 10);
            tblPanelForm.Controls.Add(_Is_Return_Item, 1, 9);
            tblPanelForm.Controls.Add(Label8, 0, 10);
            tblPanelForm.Controls.Add(Item_Comment, 1, 11);
            tblPanelForm.Controls.Add(Label13, 6, 0);
            tblPanelForm.Controls.Add(Payment_Type, 7, 0);
            tblPanelForm.Controls.Add(Label14, 6, 1);
            tblPanelForm.Controls.Add(Transaction_No, 7, 1);
            tblPanelForm.Controls.Add(Item_Count, 4, 1);
            tblPanelForm.Controls.Add(Label22, 3, 1);
            tblPanelForm.Controls.Add(Label23, 1, 0);
            tblPanelForm.Controls.Add(Label9, 0, 11);
            tblPanelForm.Controls.Add(_prodLkup, 1, 2);
            tblPanelForm.Controls.Add(_Product_SKU, 1, 1);
            tblPanelForm.Controls.Add(Label20, 3, 2);
            tblPanelForm.Controls.Add(Label21, 3, 3);
            tblPanelForm.Controls.Add(Label10, 3, 4);
            tblPanelForm.Controls.Add(Label11, 3, 5);
            tblPanelForm.Controls.Add(Label12, 3, 6);
            tblPanelForm.Controls.Add(Receipt_Date, 4, 2);
            tblPanelForm.Controls.Add(Receipt_Time, 4, 3);
            tblPanelForm.Controls.Add(Receipt_SubTotal, 4, 4);
            tblPanelForm.Controls.Add(Receipt_Sales_Tax, 4, 5);
            tblPanelForm.Controls.Add(Receipt_Total_Sale, 4, 6);
            tblPanelForm.Controls.Add(Label15, 6, 2);
            tblPanelForm.Controls.Add(Label16, 6, 3);
            tblPanelForm.Controls.Add(Label18, 6, 4);
            tblPanelForm.Controls.Add(Label17, 6, 5);
            tblPanelForm.Controls.Add(Label19, 6, 6);
            tblPanelForm.Controls.Add(Payment_Amount, 7, 2);
            tblPanelForm.Controls.Add(Coupon_Amount, 7, 3);
            tblPanelForm.Controls.Add(Coupon_No, 7, 4);
            tblPanelForm.Controls.Add(Total_Received, 7, 5);
            tblPanelForm.Controls.Add(Change_Returned, 7, 6);
            tblPanelForm.Controls.Add(DataGridView1, 3, 8);
            tblPanelForm.Controls.Add(Label24, 0, 2);
            tblPanelForm.Location = new Point(14, 61);
            tblPanelForm.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            tblPanelForm.Name = "tblPanelForm";
            tblPanelForm.RowCount = 15;
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0f));
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPanelForm.Size = new System.Drawing.Size(1128, 637);
            tblPanelForm.TabIndex = 0;
            // 
            // TableLayoutPanel2
            // 
            TableLayoutPanel2.ColumnCount = 2;
            TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            TableLayoutPanel2.Controls.Add(Total_Item_Qty, 1, 0);
            TableLayoutPanel2.Controls.Add(btnAddItem, 0, 0);
            TableLayoutPanel2.Location = new Point(122, 536);
            TableLayoutPanel2.Name = "TableLayoutPanel2";
            TableLayoutPanel2.RowCount = 1;
            TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            TableLayoutPanel2.Size = new System.Drawing.Size(323, 49);
            TableLayoutPanel2.TabIndex = 2;
            // 
            // Total_Item_Qty
            // 
            Total_Item_Qty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Total_Item_Qty.BackColor = Color.WhiteSmoke;
            Total_Item_Qty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Total_Item_Qty.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Total_Item_Qty.ForeColor = Color.MediumBlue;
            Total_Item_Qty.Location = new Point(144, 10);
            Total_Item_Qty.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Total_Item_Qty.Name = "Total_Item_Qty";
            Total_Item_Qty.ReadOnly = true;
            Total_Item_Qty.Size = new System.Drawing.Size(74, 29);
            Total_Item_Qty.TabIndex = 16;
            Total_Item_Qty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnAddItem
            // 
            btnAddItem.Anchor = System.Windows.Forms.AnchorStyles.Left;
            btnAddItem.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnAddItem.BackgroundImage");
            btnAddItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btnAddItem.Location = new Point(3, 3);
            btnAddItem.Name = "btnAddItem";
            btnAddItem.Size = new System.Drawing.Size(133, 43);
            btnAddItem.TabIndex = 39;
            btnAddItem.TabStop = false;
            // 
            // Reference_No
            // 
            Reference_No.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Reference_No.BackColor = Color.White;
            Reference_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Reference_No.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Reference_No.ForeColor = Color.MediumBlue;
            Reference_No.Location = new Point(581, 4);
            Reference_No.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Reference_No.Name = "Reference_No";
            Reference_No.ReadOnly = true;
            Reference_No.Size = new System.Drawing.Size(193, 29);
            Reference_No.TabIndex = 11;
            Reference_No.TabStop = false;
            Reference_No.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label1
            // 
            Label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label1.AutoSize = true;
            Label1.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold);
            Label1.ForeColor = Color.LimeGreen;
            Label1.Location = new Point(474, 9);
            Label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(97, 19);
            Label1.TabIndex = 10;
            Label1.Text = "Receipt No.";
            // 
            // Label6
            // 
            Label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label6.AutoSize = true;
            Label6.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label6.ForeColor = Color.White;
            Label6.Location = new Point(32, 275);
            Label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(82, 19);
            Label6.TabIndex = 7;
            Label6.Text = "Sales Tax";
            // 
            // Label2
            // 
            Label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label2.AutoSize = true;
            Label2.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label2.ForeColor = Color.White;
            Label2.Location = new Point(5, 46);
            Label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(109, 19);
            Label2.TabIndex = 3;
            Label2.Text = "Product SKU";
            // 
            // Label3
            // 
            Label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label3.AutoSize = true;
            Label3.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label3.ForeColor = Color.White;
            Label3.Location = new Point(65, 120);
            Label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(49, 19);
            Label3.TabIndex = 4;
            Label3.Text = "Units";
            // 
            // Label4
            // 
            Label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label4.AutoSize = true;
            Label4.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label4.ForeColor = Color.White;
            Label4.Location = new Point(17, 179);
            Label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label4.Name = "Label4";
            tblPanelForm.SetRowSpan(Label4, 2);
            Label4.Size = new System.Drawing.Size(97, 19);
            Label4.TabIndex = 5;
            Label4.Text = "Description";
            // 
            // Label5
            // 
            Label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label5.AutoSize = true;
            Label5.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label5.ForeColor = Color.White;
            Label5.Location = new Point(66, 238);
            Label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(48, 19);
            Label5.TabIndex = 6;
            Label5.Text = "Price";
            // 
            // Label7
            // 
            Label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label7.AutoSize = true;
            Label7.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label7.ForeColor = Color.White;
            Label7.Location = new Point(41, 312);
            Label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label7.Name = "Label7";
            Label7.Size = new System.Drawing.Size(73, 19);
            Label7.TabIndex = 8;
            Label7.Text = "Quantity";
            // 
            // Unit_of_Measure
            // 
            Unit_of_Measure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Unit_of_Measure.BackColor = Color.White;
            Unit_of_Measure.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Unit_of_Measure.ForeColor = Color.Black;
            Unit_of_Measure.Location = new Point(124, 115);
            Unit_of_Measure.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Unit_of_Measure.Name = "Unit_of_Measure";
            Unit_of_Measure.Size = new System.Drawing.Size(273, 29);
            Unit_of_Measure.TabIndex = 1;
            // 
            // Item_Description
            // 
            Item_Description.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Item_Description.BackColor = Color.White;
            Item_Description.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Item_Description.ForeColor = Color.Black;
            Item_Description.Location = new Point(124, 152);
            Item_Description.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Item_Description.Multiline = true;
            Item_Description.Name = "Item_Description";
            tblPanelForm.SetRowSpan(Item_Description, 2);
            Item_Description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            Item_Description.Size = new System.Drawing.Size(273, 73);
            Item_Description.TabIndex = 2;
            // 
            // Item_Price
            // 
            Item_Price.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Item_Price.BackColor = Color.White;
            Item_Price.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Item_Price.ForeColor = Color.Black;
            Item_Price.Location = new Point(124, 233);
            Item_Price.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Item_Price.Name = "Item_Price";
            Item_Price.Size = new System.Drawing.Size(273, 29);
            Item_Price.TabIndex = 3;
            Item_Price.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Item_Sales_Tax
            // 
            Item_Sales_Tax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Item_Sales_Tax.BackColor = Color.White;
            Item_Sales_Tax.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Item_Sales_Tax.ForeColor = Color.Black;
            Item_Sales_Tax.Location = new Point(124, 270);
            Item_Sales_Tax.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Item_Sales_Tax.Name = "Item_Sales_Tax";
            Item_Sales_Tax.Size = new System.Drawing.Size(273, 29);
            Item_Sales_Tax.TabIndex = 4;
            Item_Sales_Tax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Item_Qty
            // 
            Item_Qty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Item_Qty.BackColor = Color.White;
            Item_Qty.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Item_Qty.ForeColor = Color.Black;
            Item_Qty.Location = new Point(124, 307);
            Item_Qty.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Item_Qty.Name = "Item_Qty";
            Item_Qty.Size = new System.Drawing.Size(273, 29);
            Item_Qty.TabIndex = 5;
            // 
            // Total_Item_Value
            // 
            Total_Item_Value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Total_Item_Value.BackColor = Color.White;
            Total_Item_Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Total_Item_Value.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Total_Item_Value.ForeColor = Color.MediumBlue;
            Total_Item_Value.Location = new Point(124, 373);
            Total_Item_Value.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Total_Item_Value.Name = "Total_Item_Value";
            Total_Item_Value.ReadOnly = true;
            Total_Item_Value.Size = new System.Drawing.Size(273, 29);
            Total_Item_Value.TabIndex = 15;
            Total_Item_Value.TabStop = false;
            Total_Item_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _Is_Return_Item
            // 
            _Is_Return_Item.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _Is_Return_Item.AutoSize = true;
            _Is_Return_Item.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _Is_Return_Item.ForeColor = Color.White;
            _Is_Return_Item.Location = new Point(122, 343);
            _Is_Return_Item.Name = "Is_Return_Item";
            _Is_Return_Item.Size = new System.Drawing.Size(201, 23);
            _Is_Return_Item.TabIndex = 6;
            _Is_Return_Item.Text = "Item Is Being Returned";
            _Is_Return_Item.UseVisualStyleBackColor = true;
            // 
            // Label8
            // 
            Label8.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label8.AutoSize = true;
            Label8.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label8.ForeColor = Color.LimeGreen;
            Label8.Location = new Point(11, 378);
            Label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(103, 19);
            Label8.TabIndex = 9;
            Label8.Text = "ITEM TOTAL";
            // 
            // Item_Comment
            // 
            Item_Comment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Item_Comment.BackColor = Color.White;
            Item_Comment.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Item_Comment.ForeColor = Color.Black;
            Item_Comment.Location = new Point(124, 410);
            Item_Comment.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Item_Comment.Multiline = true;
            Item_Comment.Name = "Item_Comment";
            Item_Comment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            Item_Comment.Size = new System.Drawing.Size(273, 99);
            Item_Comment.TabIndex = 7;
            // 
            // Label13
            // 
            Label13.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label13.AutoSize = true;
            Label13.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label13.ForeColor = Color.White;
            Label13.Location = new Point(797, 9);
            Label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label13.Name = "Label13";
            Label13.Size = new System.Drawing.Size(131, 19);
            Label13.TabIndex = 26;
            Label13.Text = "PAYMENT TYPE";
            // 
            // Payment_Type
            // 
            Payment_Type.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Payment_Type.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            Payment_Type.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            Payment_Type.BackColor = Color.White;
            Payment_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Payment_Type.ForeColor = Color.Black;
            Payment_Type.FormattingEnabled = true;
            Payment_Type.Location = new Point(936, 8);
            Payment_Type.Name = "Payment_Type";
            Payment_Type.Size = new System.Drawing.Size(219, 30);
            Payment_Type.TabIndex = 9;
            // 
            // Label14
            // 
            Label14.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label14.AutoSize = true;
            Label14.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label14.ForeColor = Color.White;
            Label14.Location = new Point(840, 46);
            Label14.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label14.Name = "Label14";
            Label14.Size = new System.Drawing.Size(88, 19);
            Label14.TabIndex = 28;
            Label14.Text = "Check No.";
            // 
            // Transaction_No
            // 
            Transaction_No.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Transaction_No.BackColor = Color.White;
            Transaction_No.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Transaction_No.ForeColor = Color.Black;
            Transaction_No.Location = new Point(938, 41);
            Transaction_No.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Transaction_No.Name = "Transaction_No";
            Transaction_No.Size = new System.Drawing.Size(217, 29);
            Transaction_No.TabIndex = 10;
            // 
            // Item_Count
            // 
            Item_Count.Anchor = System.Windows.Forms.AnchorStyles.None;
            Item_Count.BackColor = Color.White;
            Item_Count.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Item_Count.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Item_Count.ForeColor = Color.MediumBlue;
            Item_Count.Location = new Point(581, 41);
            Item_Count.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Item_Count.Name = "Item_Count";
            Item_Count.ReadOnly = true;
            Item_Count.Size = new System.Drawing.Size(193, 29);
            Item_Count.TabIndex = 14;
            Item_Count.TabStop = false;
            Item_Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Label22
            // 
            Label22.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label22.AutoSize = true;
            Label22.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold);
            Label22.ForeColor = Color.LimeGreen;
            Label22.Location = new Point(472, 46);
            Label22.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label22.Name = "Label22";
            Label22.Size = new System.Drawing.Size(99, 19);
            Label22.TabIndex = 37;
            Label22.Text = "No. of Items";
            // 
            // Label23
            // 
            Label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Label23.AutoSize = true;
            Label23.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label23.ForeColor = Color.SkyBlue;
            Label23.Location = new Point(124, 9);
            Label23.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label23.Name = "Label23";
            Label23.Size = new System.Drawing.Size(188, 19);
            Label23.TabIndex = 38;
            Label23.Text = "Enter SKU or Scan Item";
            // 
            // Label9
            // 
            Label9.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label9.AutoSize = true;
            Label9.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label9.ForeColor = Color.White;
            Label9.Location = new Point(69, 450);
            Label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label9.Name = "Label9";
            Label9.Size = new System.Drawing.Size(45, 19);
            Label9.TabIndex = 17;
            Label9.Text = "Note";
            // 
            // prodLkup
            // 
            _prodLkup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            _prodLkup.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            _prodLkup.BackColor = Color.White;
            _prodLkup.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _prodLkup.ForeColor = Color.MediumBlue;
            _prodLkup.FormattingEnabled = true;
            _prodLkup.Location = new Point(122, 77);
            _prodLkup.Name = "prodLkup";
            _prodLkup.Size = new System.Drawing.Size(275, 26);
            _prodLkup.TabIndex = 39;
            // 
            // Product_SKU
            // 
            _Product_SKU.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _Product_SKU.BackColor = Color.White;
            _Product_SKU.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _Product_SKU.ForeColor = Color.Black;
            _Product_SKU.Location = new Point(124, 41);
            _Product_SKU.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            _Product_SKU.Name = "Product_SKU";
            _Product_SKU.Size = new System.Drawing.Size(273, 29);
            _Product_SKU.TabIndex = 2;
            // 
            // Label20
            // 
            Label20.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label20.AutoSize = true;
            Label20.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold);
            Label20.ForeColor = Color.LimeGreen;
            Label20.Location = new Point(527, 83);
            Label20.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label20.Name = "Label20";
            Label20.Size = new System.Drawing.Size(44, 19);
            Label20.TabIndex = 36;
            Label20.Text = "Date";
            // 
            // Label21
            // 
            Label21.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label21.AutoSize = true;
            Label21.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold);
            Label21.ForeColor = Color.LimeGreen;
            Label21.Location = new Point(525, 120);
            Label21.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label21.Name = "Label21";
            Label21.Size = new System.Drawing.Size(46, 19);
            Label21.TabIndex = 37;
            Label21.Text = "Time";
            // 
            // Label10
            // 
            Label10.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label10.AutoSize = true;
            Label10.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label10.ForeColor = Color.LimeGreen;
            Label10.Location = new Point(475, 157);
            Label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label10.Name = "Label10";
            Label10.Size = new System.Drawing.Size(96, 19);
            Label10.TabIndex = 20;
            Label10.Text = "SUBTOTAL";
            // 
            // Label11
            // 
            Label11.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label11.AutoSize = true;
            Label11.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label11.ForeColor = Color.LimeGreen;
            Label11.Location = new Point(473, 197);
            Label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label11.Name = "Label11";
            Label11.Size = new System.Drawing.Size(98, 19);
            Label11.TabIndex = 22;
            Label11.Text = "SALES TAX";
            // 
            // Label12
            // 
            Label12.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label12.AutoSize = true;
            Label12.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label12.ForeColor = Color.LimeGreen;
            Label12.Location = new Point(463, 238);
            Label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label12.Name = "Label12";
            Label12.Size = new System.Drawing.Size(108, 19);
            Label12.TabIndex = 24;
            Label12.Text = "TOTAL SALE";
            // 
            // Receipt_Date
            // 
            Receipt_Date.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Receipt_Date.BackColor = Color.White;
            Receipt_Date.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Receipt_Date.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Receipt_Date.ForeColor = Color.MediumBlue;
            Receipt_Date.Location = new Point(581, 78);
            Receipt_Date.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Receipt_Date.Name = "Receipt_Date";
            Receipt_Date.ReadOnly = true;
            Receipt_Date.Size = new System.Drawing.Size(193, 29);
            Receipt_Date.TabIndex = 12;
            Receipt_Date.TabStop = false;
            Receipt_Date.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Receipt_Time
            // 
            Receipt_Time.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Receipt_Time.BackColor = Color.White;
            Receipt_Time.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Receipt_Time.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Receipt_Time.ForeColor = Color.MediumBlue;
            Receipt_Time.Location = new Point(581, 115);
            Receipt_Time.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Receipt_Time.Name = "Receipt_Time";
            Receipt_Time.ReadOnly = true;
            Receipt_Time.Size = new System.Drawing.Size(193, 29);
            Receipt_Time.TabIndex = 13;
            Receipt_Time.TabStop = false;
            Receipt_Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Receipt_SubTotal
            // 
            Receipt_SubTotal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Receipt_SubTotal.BackColor = Color.White;
            Receipt_SubTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Receipt_SubTotal.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Receipt_SubTotal.ForeColor = Color.MediumBlue;
            Receipt_SubTotal.Location = new Point(581, 152);
            Receipt_SubTotal.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Receipt_SubTotal.Name = "Receipt_SubTotal";
            Receipt_SubTotal.ReadOnly = true;
            Receipt_SubTotal.Size = new System.Drawing.Size(193, 29);
            Receipt_SubTotal.TabIndex = 21;
            Receipt_SubTotal.TabStop = false;
            Receipt_SubTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Receipt_Sales_Tax
            // 
            Receipt_Sales_Tax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Receipt_Sales_Tax.BackColor = Color.White;
            Receipt_Sales_Tax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Receipt_Sales_Tax.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Receipt_Sales_Tax.ForeColor = Color.MediumBlue;
            Receipt_Sales_Tax.Location = new Point(581, 192);
            Receipt_Sales_Tax.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Receipt_Sales_Tax.Name = "Receipt_Sales_Tax";
            Receipt_Sales_Tax.ReadOnly = true;
            Receipt_Sales_Tax.Size = new System.Drawing.Size(193, 29);
            Receipt_Sales_Tax.TabIndex = 23;
            Receipt_Sales_Tax.TabStop = false;
            Receipt_Sales_Tax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Receipt_Total_Sale
            // 
            Receipt_Total_Sale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Receipt_Total_Sale.BackColor = Color.White;
            Receipt_Total_Sale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Receipt_Total_Sale.Font = new Font("Arial", 14.25f);
            Receipt_Total_Sale.ForeColor = Color.MediumBlue;
            Receipt_Total_Sale.Location = new Point(581, 233);
            Receipt_Total_Sale.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Receipt_Total_Sale.Name = "Receipt_Total_Sale";
            Receipt_Total_Sale.ReadOnly = true;
            Receipt_Total_Sale.Size = new System.Drawing.Size(193, 29);
            Receipt_Total_Sale.TabIndex = 25;
            Receipt_Total_Sale.TabStop = false;
            Receipt_Total_Sale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label15
            // 
            Label15.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label15.AutoSize = true;
            Label15.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label15.ForeColor = Color.White;
            Label15.Location = new Point(822, 83);
            Label15.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label15.Name = "Label15";
            Label15.Size = new System.Drawing.Size(106, 19);
            Label15.TabIndex = 29;
            Label15.Text = "Paid Amount";
            // 
            // Label16
            // 
            Label16.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label16.AutoSize = true;
            Label16.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label16.ForeColor = Color.White;
            Label16.Location = new Point(794, 120);
            Label16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label16.Name = "Label16";
            Label16.Size = new System.Drawing.Size(134, 19);
            Label16.TabIndex = 29;
            Label16.Text = "Coupon Amount";
            // 
            // Label18
            // 
            Label18.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label18.AutoSize = true;
            Label18.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label18.ForeColor = Color.White;
            Label18.Location = new Point(827, 157);
            Label18.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label18.Name = "Label18";
            Label18.Size = new System.Drawing.Size(101, 19);
            Label18.TabIndex = 31;
            Label18.Text = "Coupon No.";
            // 
            // Label17
            // 
            Label17.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label17.AutoSize = true;
            Label17.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label17.ForeColor = Color.LimeGreen;
            Label17.Location = new Point(835, 197);
            Label17.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label17.Name = "Label17";
            Label17.Size = new System.Drawing.Size(93, 19);
            Label17.TabIndex = 30;
            Label17.Text = "RECEIVED";
            // 
            // Label19
            // 
            Label19.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label19.AutoSize = true;
            Label19.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label19.ForeColor = Color.LimeGreen;
            Label19.Location = new Point(859, 238);
            Label19.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label19.Name = "Label19";
            Label19.Size = new System.Drawing.Size(69, 19);
            Label19.TabIndex = 34;
            Label19.Text = "Change";
            // 
            // Payment_Amount
            // 
            Payment_Amount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Payment_Amount.BackColor = Color.White;
            Payment_Amount.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Payment_Amount.ForeColor = Color.Black;
            Payment_Amount.Location = new Point(938, 78);
            Payment_Amount.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Payment_Amount.Name = "Payment_Amount";
            Payment_Amount.Size = new System.Drawing.Size(217, 29);
            Payment_Amount.TabIndex = 11;
            // 
            // Coupon_Amount
            // 
            Coupon_Amount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Coupon_Amount.BackColor = Color.White;
            Coupon_Amount.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Coupon_Amount.ForeColor = Color.Black;
            Coupon_Amount.Location = new Point(938, 115);
            Coupon_Amount.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Coupon_Amount.Name = "Coupon_Amount";
            Coupon_Amount.Size = new System.Drawing.Size(217, 29);
            Coupon_Amount.TabIndex = 12;
            // 
            // Coupon_No
            // 
            Coupon_No.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Coupon_No.BackColor = Color.White;
            Coupon_No.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Coupon_No.ForeColor = Color.Black;
            Coupon_No.Location = new Point(938, 152);
            Coupon_No.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Coupon_No.Name = "Coupon_No";
            Coupon_No.Size = new System.Drawing.Size(217, 29);
            Coupon_No.TabIndex = 13;
            // 
            // Total_Received
            // 
            Total_Received.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Total_Received.BackColor = Color.White;
            Total_Received.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Total_Received.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Total_Received.ForeColor = Color.MediumBlue;
            Total_Received.Location = new Point(938, 192);
            Total_Received.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Total_Received.Name = "Total_Received";
            Total_Received.ReadOnly = true;
            Total_Received.Size = new System.Drawing.Size(217, 29);
            Total_Received.TabIndex = 35;
            Total_Received.TabStop = false;
            Total_Received.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Change_Returned
            // 
            Change_Returned.Anchor = System.Windows.Forms.AnchorStyles.Left;
            Change_Returned.BackColor = Color.White;
            Change_Returned.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Change_Returned.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Change_Returned.ForeColor = Color.MediumBlue;
            Change_Returned.Location = new Point(938, 233);
            Change_Returned.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Change_Returned.Name = "Change_Returned";
            Change_Returned.ReadOnly = true;
            Change_Returned.Size = new System.Drawing.Size(217, 29);
            Change_Returned.TabIndex = 22;
            Change_Returned.TabStop = false;
            Change_Returned.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DataGridView1
            // 
            DataGridView1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            DataGridView1.BackgroundColor = Color.WhiteSmoke;
            DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tblPanelForm.SetColumnSpan(DataGridView1, 6);
            DataGridView1.Location = new Point(461, 306);
            DataGridView1.Name = "DataGridView1";
            tblPanelForm.SetRowSpan(DataGridView1, 7);
            DataGridView1.Size = new System.Drawing.Size(696, 328);
            DataGridView1.TabIndex = 38;
            // 
            // Label24
            // 
            Label24.Anchor = System.Windows.Forms.AnchorStyles.Right;
            Label24.AutoSize = true;
            Label24.Font = new Font("Arial", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            Label24.ForeColor = Color.SkyBlue;
            Label24.Location = new Point(33, 84);
            Label24.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            Label24.Name = "Label24";
            Label24.Size = new System.Drawing.Size(81, 16);
            Label24.TabIndex = 40;
            Label24.Text = "SKU Lookup";
            // 
            // ToolStrip1
            // 
            ToolStrip1.Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            ToolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { _btnClose, sepNew, _btnNew, sepEdit, _btnDelete, sepClear, _btnClearItem, sepSearch, _btnSearch, sepPrint, _btnPrint, sepRecalc, _btnRecalc });
            ToolStrip1.Location = new Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            ToolStrip1.Size = new System.Drawing.Size(1180, 39);
            ToolStrip1.TabIndex = 1;
            ToolStrip1.Text = "ToolStrip1";
            // 
            // btnClose
            // 
            _btnClose.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _btnClose.ForeColor = Color.Black;
            _btnClose.Image = (System.Drawing.Image)resources.GetObject("btnClose.Image");
            _btnClose.ImageTransparentColor = Color.Magenta;
            _btnClose.Name = "btnClose";
            _btnClose.Size = new System.Drawing.Size(89, 36);
            _btnClose.Text = "Close";
            // 
            // sepNew
            // 
            sepNew.Name = "sepNew";
            sepNew.Size = new System.Drawing.Size(6, 39);
            // 
            // btnNew
            // 
            _btnNew.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _btnNew.ForeColor = Color.Black;
            _btnNew.ImageTransparentColor = Color.Magenta;
            _btnNew.Name = "btnNew";
            _btnNew.Size = new System.Drawing.Size(47, 36);
            _btnNew.Text = "New";
            // 
            // sepEdit
            // 
            sepEdit.Name = "sepEdit";
            sepEdit.Size = new System.Drawing.Size(6, 39);
            // 
            // btnDelete
            // 
            _btnDelete.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _btnDelete.ForeColor = Color.Black;
            _btnDelete.ImageTransparentColor = Color.Magenta;
            _btnDelete.Name = "btnDelete";
            _btnDelete.Size = new System.Drawing.Size(47, 36);
            _btnDelete.Text = "Void";
            // 
            // sepClear
            // 
            sepClear.Name = "sepClear";
            sepClear.Size = new System.Drawing.Size(6, 39);
            // 
            // btnClearItem
            // 
            _btnClearItem.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _btnClearItem.ForeColor = Color.Black;
            _btnClearItem.ImageTransparentColor = Color.Magenta;
            _btnClearItem.Name = "btnClearItem";
            _btnClearItem.Size = new System.Drawing.Size(89, 36);
            _btnClearItem.Text = "Clear Item";
            // 
            // sepSearch
            // 
            sepSearch.Name = "sepSearch";
            sepSearch.Size = new System.Drawing.Size(6, 39);
            // 
            // btnSearch
            // 
            _btnSearch.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _btnSearch.ForeColor = Color.Black;
            _btnSearch.ImageTransparentColor = Color.Magenta;
            _btnSearch.Name = "btnSearch";
            _btnSearch.Size = new System.Drawing.Size(67, 36);
            _btnSearch.Text = "Search";
            // 
            // sepPrint
            // 
            sepPrint.Name = "sepPrint";
            sepPrint.Size = new System.Drawing.Size(6, 39);
            // 
            // btnPrint
            // 
            _btnPrint.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _btnPrint.ForeColor = Color.Black;
            _btnPrint.ImageTransparentColor = Color.Magenta;
            _btnPrint.Name = "btnPrint";
            _btnPrint.Size = new System.Drawing.Size(49, 36);
            _btnPrint.Text = "Print";
            // 
            // sepRecalc
            // 
            sepRecalc.Name = "sepRecalc";
            sepRecalc.Size = new System.Drawing.Size(6, 39);
            // 
            // btnRecalc
            // 
            _btnRecalc.Font = new Font("Arial", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            _btnRecalc.ForeColor = Color.Black;
            _btnRecalc.ImageTransparentColor = Color.Magenta;
            _btnRecalc.Name = "btnRecalc";
            _btnRecalc.Size = new System.Drawing.Size(179, 36);
            _btnRecalc.Text = "Recalculate Summary";
            // 
            // dlgCR
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(11.0f, 22.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = Color.Black;
            ClientSize = new System.Drawing.Size(1180, 711);
            ControlBox = false;
            Controls.Add(ToolStrip1);
            Controls.Add(tblPanelForm);
            Font = new Font("Arial", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte("0"));
            ForeColor = Color.Black;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            Name = "dlgCR";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Cash Register";
            tblPanelForm.ResumeLayout(false);
            tblPanelForm.PerformLayout();
            TableLayoutPanel2.ResumeLayout(false);
            TableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btnAddItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)DataGridView1).EndInit();
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel _tblPanelForm;

        internal virtual System.Windows.Forms.TableLayoutPanel tblPanelForm
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _tblPanelForm;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tblPanelForm = value;
            }
        }

        private System.Windows.Forms.ToolStrip _ToolStrip1;

        internal virtual System.Windows.Forms.ToolStrip ToolStrip1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.ToolStripButton _btnClose;

        internal virtual System.Windows.Forms.ToolStripButton btnClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnClose;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnClose = _btnClose;
                if (withEventsField_btnClose != null)
                {
                    withEventsField_btnClose.Click -= btnClose_Click;
                }

                _btnClose = value;
                if (_btnClose != null)
                {
                    _btnClose.Click += btnClose_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sepNew;

        internal virtual System.Windows.Forms.ToolStripSeparator sepNew
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _sepNew;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepNew = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnNew;

        internal virtual System.Windows.Forms.ToolStripButton btnNew
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnNew;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnNew = _btnNew;
                if (withEventsField_btnNew != null)
                {
                    withEventsField_btnNew.Click -= btnNew_Click;
                }

                _btnNew = value;
                if (_btnNew != null)
                {
                    _btnNew.Click += btnNew_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sepEdit;

        internal virtual System.Windows.Forms.ToolStripSeparator sepEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _sepEdit;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepEdit = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnDelete;

        internal virtual System.Windows.Forms.ToolStripButton btnDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnDelete;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnDelete = _btnDelete;
                if (withEventsField_btnDelete != null)
                {
                    withEventsField_btnDelete.Click -= btnDelete_Click;
                }

                _btnDelete = value;
                if (_btnDelete != null)
                {
                    _btnDelete.Click += btnDelete_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sepSearch;

        internal virtual System.Windows.Forms.ToolStripSeparator sepSearch
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _sepSearch;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepSearch = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnSearch;

        internal virtual System.Windows.Forms.ToolStripButton btnSearch
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnSearch;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnSearch = _btnSearch;
                if (withEventsField_btnSearch != null)
                {
                    withEventsField_btnSearch.Click -= btnSearch_Click;
                }

                _btnSearch = value;
                if (_btnSearch != null)
                {
                    _btnSearch.Click += btnSearch_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _btnPrint;

        internal virtual System.Windows.Forms.ToolStripButton btnPrint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnPrint;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnPrint = _btnPrint;
                if (withEventsField_btnPrint != null)
                {
                    withEventsField_btnPrint.Click -= btnPrint_Click;
                }

                _btnPrint = value;
                if (_btnPrint != null)
                {
                    _btnPrint.Click += btnPrint_Click;
                }
            }
        }

        private System.Windows.Forms.Label _Label6;

        internal virtual System.Windows.Forms.Label Label6
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label2;

        internal virtual System.Windows.Forms.Label Label2
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }

        private System.Windows.Forms.Label _Label3;

        internal virtual System.Windows.Forms.Label Label3
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label4;

        internal virtual System.Windows.Forms.Label Label4
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }

        private System.Windows.Forms.Label _Label5;

        internal virtual System.Windows.Forms.Label Label5
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label7;

        internal virtual System.Windows.Forms.Label Label7
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.TextBox _Unit_of_Measure;

        internal virtual System.Windows.Forms.TextBox Unit_of_Measure
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Unit_of_Measure;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Unit_of_Measure = value;
            }
        }

        private System.Windows.Forms.TextBox _Item_Description;

        internal virtual System.Windows.Forms.TextBox Item_Description
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Item_Description;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Item_Description = value;
            }
        }

        private System.Windows.Forms.TextBox _Item_Price;

        internal virtual System.Windows.Forms.TextBox Item_Price
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Item_Price;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Item_Price = value;
            }
        }

        private System.Windows.Forms.TextBox _Item_Sales_Tax;

        internal virtual System.Windows.Forms.TextBox Item_Sales_Tax
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Item_Sales_Tax;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Item_Sales_Tax = value;
            }
        }

        private System.Windows.Forms.TextBox _Item_Qty;

        internal virtual System.Windows.Forms.TextBox Item_Qty
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Item_Qty;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Item_Qty = value;
            }
        }

        private System.Windows.Forms.TextBox _Total_Item_Value;

        internal virtual System.Windows.Forms.TextBox Total_Item_Value
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Total_Item_Value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Total_Item_Value = value;
            }
        }

        private System.Windows.Forms.CheckBox _Is_Return_Item;

        internal virtual System.Windows.Forms.CheckBox Is_Return_Item
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Is_Return_Item;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField__Is_Return_Item = _Is_Return_Item;
                if (withEventsField__Is_Return_Item != null)
                {
                    withEventsField__Is_Return_Item.CheckStateChanged -= Is_Return_Item_CheckStateChanged;
                }

                _Is_Return_Item = value;
                if (_Is_Return_Item != null)
                {
                    _Is_Return_Item.CheckStateChanged += Is_Return_Item_CheckStateChanged;
                }
            }
        }

        private System.Windows.Forms.Label _Label8;

        internal virtual System.Windows.Forms.Label Label8
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label8;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label8 = value;
            }
        }

        private System.Windows.Forms.Label _Label9;

        internal virtual System.Windows.Forms.Label Label9
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label9;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label9 = value;
            }
        }

        private System.Windows.Forms.TextBox _Item_Comment;

        internal virtual System.Windows.Forms.TextBox Item_Comment
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Item_Comment;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Item_Comment = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnClearItem;

        internal virtual System.Windows.Forms.ToolStripButton btnClearItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnClearItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnClearItem = _btnClearItem;
                if (withEventsField_btnClearItem != null)
                {
                    withEventsField_btnClearItem.Click -= btnClearItem_Click;
                }

                _btnClearItem = value;
                if (_btnClearItem != null)
                {
                    _btnClearItem.Click += btnClearItem_Click;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sepClear;

        internal virtual System.Windows.Forms.ToolStripSeparator sepClear
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _sepClear;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepClear = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sepPrint;

        internal virtual System.Windows.Forms.ToolStripSeparator sepPrint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _sepPrint;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepPrint = value;
            }
        }

        private System.Windows.Forms.Label _Label10;

        internal virtual System.Windows.Forms.Label Label10
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label10;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label10 = value;
            }
        }

        private System.Windows.Forms.TextBox _Receipt_SubTotal;

        internal virtual System.Windows.Forms.TextBox Receipt_SubTotal
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Receipt_SubTotal;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Receipt_SubTotal = value;
            }
        }

        private System.Windows.Forms.Label _Label11;

        internal virtual System.Windows.Forms.Label Label11
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.TextBox _Receipt_Sales_Tax;

        internal virtual System.Windows.Forms.TextBox Receipt_Sales_Tax
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Receipt_Sales_Tax;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Receipt_Sales_Tax = value;
            }
        }

        private System.Windows.Forms.Label _Label12;

        internal virtual System.Windows.Forms.Label Label12
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label12;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label12 = value;
            }
        }

        private System.Windows.Forms.TextBox _Receipt_Total_Sale;

        internal virtual System.Windows.Forms.TextBox Receipt_Total_Sale
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Receipt_Total_Sale;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Receipt_Total_Sale = value;
            }
        }

        private System.Windows.Forms.Label _Label13;

        internal virtual System.Windows.Forms.Label Label13
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label13;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label13 = value;
            }
        }

        private System.Windows.Forms.Label _Label16;

        internal virtual System.Windows.Forms.Label Label16
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label15;

        internal virtual System.Windows.Forms.Label Label15
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label15;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label15 = value;
            }
        }

        private System.Windows.Forms.Label _Label14;

        internal virtual System.Windows.Forms.Label Label14
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label17;

        internal virtual System.Windows.Forms.Label Label17
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label18;

        internal virtual System.Windows.Forms.Label Label18
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label19;

        internal virtual System.Windows.Forms.Label Label19
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.TextBox _Item_Count;

        internal virtual System.Windows.Forms.TextBox Item_Count
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Item_Count;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Item_Count = value;
            }
        }

        private System.Windows.Forms.TextBox _Receipt_Date;

        internal virtual System.Windows.Forms.TextBox Receipt_Date
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Receipt_Date;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Receipt_Date = value;
            }
        }

        private System.Windows.Forms.TextBox _Reference_No;

        internal virtual System.Windows.Forms.TextBox Reference_No
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Reference_No;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Reference_No = value;
            }
        }

        private System.Windows.Forms.Label _Label1;

        internal virtual System.Windows.Forms.Label Label1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        private System.Windows.Forms.TextBox _Receipt_Time;

        internal virtual System.Windows.Forms.TextBox Receipt_Time
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Receipt_Time;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Receipt_Time = value;
            }
        }

        private System.Windows.Forms.Label _Label22;

        internal virtual System.Windows.Forms.Label Label22
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label21;

        internal virtual System.Windows.Forms.Label Label21
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.Label _Label20;

        internal virtual System.Windows.Forms.Label Label20
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.DataGridView _DataGridView1;

        internal virtual System.Windows.Forms.DataGridView DataGridView1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _DataGridView1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _DataGridView1 = value;
            }
        }

        private System.Windows.Forms.Label _Label23;

        internal virtual System.Windows.Forms.Label Label23
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.TextBox _Total_Item_Qty;

        internal virtual System.Windows.Forms.TextBox Total_Item_Qty
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Total_Item_Qty;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Total_Item_Qty = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sepRecalc;

        internal virtual System.Windows.Forms.ToolStripSeparator sepRecalc
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _sepRecalc;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sepRecalc = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _btnRecalc;

        internal virtual System.Windows.Forms.ToolStripButton btnRecalc
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnRecalc;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField_btnRecalc = _btnRecalc;
                if (withEventsField_btnRecalc != null)
                {
                    withEventsField_btnRecalc.Click -= btnRecalc_Click;
                }

                _btnRecalc = value;
                if (_btnRecalc != null)
                {
                    _btnRecalc.Click += btnRecalc_Click;
                }
            }
        }

        private System.Windows.Forms.PictureBox _btnAddItem;

        internal virtual System.Windows.Forms.PictureBox btnAddItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnAddItem;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnAddItem = value;
            }
        }

        private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel2;

        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel2
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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

        private System.Windows.Forms.ComboBox _Payment_Type;

        internal virtual System.Windows.Forms.ComboBox Payment_Type
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Payment_Type;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Payment_Type = value;
            }
        }

        private System.Windows.Forms.TextBox _Transaction_No;

        internal virtual System.Windows.Forms.TextBox Transaction_No
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Transaction_No;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Transaction_No = value;
            }
        }

        private System.Windows.Forms.TextBox _Payment_Amount;

        internal virtual System.Windows.Forms.TextBox Payment_Amount
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Payment_Amount;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Payment_Amount = value;
            }
        }

        private System.Windows.Forms.TextBox _Coupon_Amount;

        internal virtual System.Windows.Forms.TextBox Coupon_Amount
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Coupon_Amount;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Coupon_Amount = value;
            }
        }

        private System.Windows.Forms.TextBox _Coupon_No;

        internal virtual System.Windows.Forms.TextBox Coupon_No
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Coupon_No;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Coupon_No = value;
            }
        }

        private System.Windows.Forms.TextBox _Total_Received;

        internal virtual System.Windows.Forms.TextBox Total_Received
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Total_Received;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Total_Received = value;
            }
        }

        private System.Windows.Forms.TextBox _Change_Returned;

        internal virtual System.Windows.Forms.TextBox Change_Returned
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Change_Returned;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Change_Returned = value;
            }
        }

        private System.Windows.Forms.ComboBox _prodLkup;

        internal virtual System.Windows.Forms.ComboBox prodLkup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _prodLkup;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField__prodLkup = _prodLkup;
                if (withEventsField__prodLkup != null)
                {
                    withEventsField__prodLkup.DropDownClosed -= prodLkup_DropDownClosed;
                }

                _prodLkup = value;
                if (_prodLkup != null)
                {
                    _prodLkup.DropDownClosed += prodLkup_DropDownClosed;
                }
            }
        }

        private System.Windows.Forms.TextBox _Product_SKU;

        internal virtual System.Windows.Forms.TextBox Product_SKU
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Product_SKU;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var withEventsField__Product_SKU = _Product_SKU;
                if (withEventsField__Product_SKU != null)
                {
                    withEventsField__Product_SKU.KeyDown -= Product_SKU_KeyDown;
                }

                _Product_SKU = value;
                if (_Product_SKU != null)
                {
                    _Product_SKU.KeyDown += Product_SKU_KeyDown;
                }
            }
        }

        private System.Windows.Forms.Label _Label24;

        internal virtual System.Windows.Forms.Label Label24
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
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
    }
}
