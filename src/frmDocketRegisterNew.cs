/*
 * Builds a docket register report from the radio-button mode, an FD prefix typed or picked in
 * OptionComboTxt, and an optional column "like" filter. It fills a DataSet through OleDb and binds
 * it to a Crystal report in the viewer. The "Delivery Pending" mode first runs two UPDATE
 * statements that resynchronise the stored balances and amounts before selecting. The "Bill
 * Pending" mode calls a stored procedure through GetBillPendingSQL, and the export button reuses
 * that same command to write a styled Excel workbook with one sheet per sales person.
 * getFilterText and EscapeSql feed every query builder, while the CheckedChanged handlers decide
 * when the date pickers and the export group are usable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Drawing.Printing;
using System.Security.Principal;
using System.Data.Sql;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Data;
using System.Drawing.Imaging;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NorreLix.Reports;
using AxMSFlexGridLib;
using OfficeOpenXml;


namespace NorreLix
{
	/// <summary>
	/// Report form holding four query modes and one Excel export. Nothing is cached between clicks:
	/// every View Report or Export reads the current control values and queries the database again.
	/// </summary>
	public class frmDocketRegisterNew : System.Windows.Forms.Form
	{

		/// <summary>
		/// Receives a newly built report object on each View Report click. It is anchored on all
		/// sides, so it grows with the maximised form.
		/// </summary>
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Of these four radio buttons only RBDated and RBBillPending have CheckedChanged handlers.
		/// Switching to All or Delivery Pending still updates the pickers, because the button
		/// losing its check raises its own handler.
		/// </summary>
		private System.Windows.Forms.RadioButton RBBillPending;
		private System.Windows.Forms.RadioButton RBAll;
		private System.Windows.Forms.RadioButton RBPending;
		private System.Windows.Forms.RadioButton RBDated;
		/// <summary>
		/// Its text is used as a prefix match on Docket.FD, so "IND" becomes FD LIKE 'IND%'. The
		/// combo is editable, and empty text matches every non-null FD.
		/// </summary>
		private System.Windows.Forms.ComboBox OptionComboTxt;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LblTo;
		private System.Windows.Forms.Label LblFrom;
		/// <summary>
		/// Both pickers start disabled and are enabled only while Dated or Bill Pending is checked.
		/// CmdShow_Click reads them only in those two modes.
		/// </summary>
		private DateTimePicker dtpTo;
		private DateTimePicker dtpFrom;
		private System.Windows.Forms.Button CmdShow;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Its SelectedIndex is used directly as an index into the FilterField array in
		/// getFilterText. The item order added in the Load handler must therefore stay aligned with
		/// that array.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbFilter;
        /// <summary>
        /// Hidden until Bill Pending is selected. It holds the export button, so the export is only
        /// reachable in that mode.
        /// </summary>
        private System.Windows.Forms.GroupBox grpBillPending;
        private Button cmdExport;
        private System.ComponentModel.Container components = null;
		public frmDocketRegisterNew()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring. RBAll is the initial mode, and the export group and
		/// both date pickers start hidden or disabled.
		/// </summary>
		private void InitializeComponent()
		{
            this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.RBBillPending = new System.Windows.Forms.RadioButton();
            this.RBAll = new System.Windows.Forms.RadioButton();
            this.RBPending = new System.Windows.Forms.RadioButton();
            this.RBDated = new System.Windows.Forms.RadioButton();
            this.OptionComboTxt = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LblTo = new System.Windows.Forms.Label();
            this.LblFrom = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.CmdShow = new System.Windows.Forms.Button();
            this.grpBillPending = new System.Windows.Forms.GroupBox();
            this.cmdExport = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.grpBillPending.SuspendLayout();
            this.SuspendLayout();
            // 
            // CRViewer
            // 
            this.CRViewer.ActiveViewIndex = -1;
            this.CRViewer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.CRViewer.BackColor = System.Drawing.Color.Gainsboro;
            this.CRViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CRViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.CRViewer.Location = new System.Drawing.Point(0, 120);
            this.CRViewer.Name = "CRViewer";
            this.CRViewer.SelectionFormula = "";
            this.CRViewer.ShowCloseButton = false;
            this.CRViewer.ShowGroupTreeButton = false;
            this.CRViewer.ShowRefreshButton = false;
            this.CRViewer.Size = new System.Drawing.Size(804, 440);
            this.CRViewer.TabIndex = 10;
            this.CRViewer.ViewTimeSelectionFormula = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtFilter);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.RBBillPending);
            this.groupBox1.Controls.Add(this.RBAll);
            this.groupBox1.Controls.Add(this.RBPending);
            this.groupBox1.Controls.Add(this.RBDated);
            this.groupBox1.Location = new System.Drawing.Point(198, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 69);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Show";
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(184, 35);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(163, 20);
            this.txtFilter.TabIndex = 90;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(151, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Like";
            // 
            // cmbFilter
            // 
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(24, 35);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(121, 21);
            this.cmbFilter.TabIndex = 2;
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // RBBillPending
            // 
            this.RBBillPending.AutoSize = true;
            this.RBBillPending.Location = new System.Drawing.Point(76, 11);
            this.RBBillPending.Name = "RBBillPending";
            this.RBBillPending.Size = new System.Drawing.Size(80, 17);
            this.RBBillPending.TabIndex = 1;
            this.RBBillPending.Text = "Bill Pending";
            this.RBBillPending.CheckedChanged += new System.EventHandler(this.RBBillPending_CheckedChanged);
            // 
            // RBAll
            // 
            this.RBAll.AutoSize = true;
            this.RBAll.Checked = true;
            this.RBAll.Location = new System.Drawing.Point(24, 11);
            this.RBAll.Name = "RBAll";
            this.RBAll.Size = new System.Drawing.Size(36, 17);
            this.RBAll.TabIndex = 0;
            this.RBAll.TabStop = true;
            this.RBAll.Text = "All";
            // 
            // RBPending
            // 
            this.RBPending.AutoSize = true;
            this.RBPending.Location = new System.Drawing.Point(242, 11);
            this.RBPending.Name = "RBPending";
            this.RBPending.Size = new System.Drawing.Size(105, 17);
            this.RBPending.TabIndex = 0;
            this.RBPending.Text = "Delivery Pending";
            // 
            // RBDated
            // 
            this.RBDated.AutoSize = true;
            this.RBDated.Location = new System.Drawing.Point(172, 11);
            this.RBDated.Name = "RBDated";
            this.RBDated.Size = new System.Drawing.Size(54, 17);
            this.RBDated.TabIndex = 0;
            this.RBDated.Text = "Dated";
            this.RBDated.CheckedChanged += new System.EventHandler(this.RBDated_CheckedChanged);
            // 
            // OptionComboTxt
            // 
            this.OptionComboTxt.AllowDrop = true;
            this.OptionComboTxt.Items.AddRange(new object[] {
            "Fd",
            "IND",
            "SD"});
            this.OptionComboTxt.Location = new System.Drawing.Point(24, 40);
            this.OptionComboTxt.Name = "OptionComboTxt";
            this.OptionComboTxt.Size = new System.Drawing.Size(121, 21);
            this.OptionComboTxt.Sorted = true;
            this.OptionComboTxt.TabIndex = 82;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 25);
            this.label1.TabIndex = 83;
            this.label1.Text = "Docket Register";
            // 
            // LblTo
            // 
            this.LblTo.Location = new System.Drawing.Point(216, 96);
            this.LblTo.Name = "LblTo";
            this.LblTo.Size = new System.Drawing.Size(48, 16);
            this.LblTo.TabIndex = 87;
            this.LblTo.Text = "Date To";
            // 
            // LblFrom
            // 
            this.LblFrom.Location = new System.Drawing.Point(16, 96);
            this.LblFrom.Name = "LblFrom";
            this.LblFrom.Size = new System.Drawing.Size(64, 16);
            this.LblFrom.TabIndex = 86;
            this.LblFrom.Text = "Date From";
            // 
            // dtpTo
            // 
            this.dtpTo.Enabled = false;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(280, 96);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(88, 20);
            this.dtpTo.TabIndex = 85;
            this.dtpTo.Value = new System.DateTime(2005, 11, 11, 10, 42, 19, 328);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(88, 96);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(88, 20);
            this.dtpFrom.TabIndex = 84;
            this.dtpFrom.Value = new System.DateTime(2005, 11, 11, 10, 42, 19, 328);
            // 
            // CmdShow
            // 
            this.CmdShow.BackColor = System.Drawing.Color.Gainsboro;
            this.CmdShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CmdShow.Location = new System.Drawing.Point(408, 96);
            this.CmdShow.Name = "CmdShow";
            this.CmdShow.Size = new System.Drawing.Size(104, 23);
            this.CmdShow.TabIndex = 88;
            this.CmdShow.Text = "View Report";
            this.CmdShow.UseVisualStyleBackColor = false;
            this.CmdShow.Click += new System.EventHandler(this.CmdShow_Click);
            // 
            // grpBillPending
            // 
            this.grpBillPending.Controls.Add(this.cmdExport);
            this.grpBillPending.Location = new System.Drawing.Point(564, 24);
            this.grpBillPending.Name = "grpBillPending";
            this.grpBillPending.Size = new System.Drawing.Size(120, 69);
            this.grpBillPending.TabIndex = 90;
            this.grpBillPending.TabStop = false;
            this.grpBillPending.Text = "Bill Pending";
            this.grpBillPending.Visible = false;
            // 
            // cmdExport
            // 
            this.cmdExport.Location = new System.Drawing.Point(25, 32);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(89, 23);
            this.cmdExport.TabIndex = 0;
            this.cmdExport.Text = "&Export to CSV";
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // frmDocketRegisterNew
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(804, 557);
            this.Controls.Add(this.grpBillPending);
            this.Controls.Add(this.CmdShow);
            this.Controls.Add(this.LblTo);
            this.Controls.Add(this.LblFrom);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OptionComboTxt);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CRViewer);
            this.Name = "frmDocketRegisterNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Docket Register";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmDocketRegisterNew_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpBillPending.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		/// <summary>
		/// Chooses one SQL text per checked mode, appends the shared filter, fills table
		/// "DocketRegister" and binds it to the matching report class. The checks run in a fixed
		/// order, and only the first checked mode is used.
		/// </summary>
		private void CmdShow_Click(object sender, System.EventArgs e)
		{
            // Stays empty if no branch matches, and the empty command is then handed to the
            // adapter inside the try block below.
            string strSQL="";
            
            // Computed once and appended to every mode. It is either empty or begins with " and ",
            // so it can follow the existing WHERE conditions directly.
            string strFilter = getFilterText();
			if(RBAll.Checked)
			{
                   // "All" mode. Balance is computed live as ordered Qty minus the summed
                   // DeleiveryChalan Qty for that sno, not read from the stored column. Sales and
                   // deliveries are pre-aggregated per sno, so each LEFT JOIN adds at most one row
                   // per docket line. Billed is NULL when no sales exist. The INNER JOIN to
                   // CompanyFirstDetail drops dockets whose party has no detail row.
                   strSQL= @" SELECT      Docket.sno ,Docket.FD, DocketMaster.[Date] AS Docket_date, DocketMaster.OrderDesc,  DocketMaster.Party_Code AS Code, AccountMaster.Name AS Name,  Docket.ProdDesc, Docket.Qty AS Qty_ordered, ISNULL(Docket.Qty, 0) - ISNULL(Supply.Qty, 0) AS Balance, Docket.Rate, Docket.unit, dbo.GetBillInfo(Docket.FD) AS BillInfo, Docket.Remarks , dbo.GetVoucherInfo(Docket.FD) as VoucherInfo, CompletionDate,Sales.Quantity as Billed,DocketMaster.RefNum FROM         Docket INNER JOIN  DocketMaster ON Docket.FD = DocketMaster.FD INNER JOIN  AccountMaster ON DocketMaster.Party_Code = AccountMaster.codeNo INNER JOIN  CompanyFirstDetail ON AccountMaster.codeNo = CompanyFirstDetail.code LEFT OUTER JOIN 
 (SELECT        sno, SUM(AMOUNT) AS amount, Sum(Quantity) as Quantity 
   FROM            dbo.Sales 
   GROUP BY sno) AS Sales ON dbo.Docket.sno = Sales.sno LEFT OUTER JOIN 
 (Select sno, Sum(Qty) as Qty from[dbo].[DeleiveryChalan] group by sno) as Supply on dbo.Docket.sno = Supply.sno 
 WHERE     (Docket.FD LIKE '"+EscapeSql(OptionComboTxt.Text)+@"%') "+strFilter+" ORDER BY DocketMaster.[Date]";
			}
			else if(RBPending.Checked)
			{
                // The maintenance updates are isolated here. A failure only shows a message, and
                // the pending select below still runs.
                try
                {
                    String strSQL1 = "";
                    
                    // Rewrites Docket.Balance only where it differs from Qty minus delivered, so
                    // the affected-row count equals the number of corrected lines. Example: Qty
                    // 100 with challans of 30 and 20 gives Balance 50. A row already holding 50 is
                    // not touched.
                    strSQL1 = " update docket set Balance=Qty-ISNULL ((SELECT     SUM(Qty) FROM         DeleiveryChalan WHERE     sno = Docket.Sno), 0) WHERE     (Qty - ISNULL ((SELECT     SUM(Qty) FROM         DeleiveryChalan WHERE     sno = Docket.Sno), 0) <> ISNULL(Balance, 0))";

                    int Count1 = Connection.executeNonQuery(strSQL1);
                    strSQL1 = "update docketMaster set Amount=Round((SELECT     SUM(Qty*Rate) from docket where Docket.FD = DocketMaster.FD),0) WHERE     (Amount <> ROUND ((SELECT     SUM(Qty * Rate) FROM         docket WHERE     Docket.FD = DocketMaster.FD), 0)) ";

                    // Count1 accumulates the affected rows from both updates. A message appears
                    // only when at least one row changed.
                    Count1+= Connection.executeNonQuery(strSQL1);
                    if (Count1 > 0)
                        MessageBox.Show("Total " + Count1.ToString() + " descripencies found and has been fixed", "Docket Balance Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);       

                }
                catch
                {
                    // Catches any exception from either update without detail and then continues
                    // to the select.
                    MessageBox.Show("Unable to update docket balances", "Docket Balance Updated",MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                // "Delivery Pending" mode filters on the stored Balance that was just refreshed.
                // ISNULL(Balance, Qty) > 0 together with Balance <> 0 keeps only lines whose
                // Balance is non-null and positive, because NULL <> 0 is not true. FDs marked
                // 'Closed' in docketStatus are excluded. The displayed Balance column is still
                // computed live from the deliveries.
                strSQL = @" SELECT      Docket.sno ,Docket.FD, DocketMaster.[Date] AS Docket_date, DocketMaster.OrderDesc,  DocketMaster.Party_Code AS Code, AccountMaster.Name AS Name,  Docket.ProdDesc, Docket.Qty AS Qty_ordered, ISNULL(Docket.Qty, 0) - ISNULL(Supply.Qty, 0) AS Balance, Docket.Rate, Docket.unit, dbo.GetBillInfo(Docket.FD) AS BillInfo, Docket.Remarks , dbo.GetVoucherInfo(Docket.FD) as VoucherInfo, CompletionDate,Sales.Quantity as Billed,DocketMaster.RefNum FROM         Docket INNER JOIN  DocketMaster ON Docket.FD = DocketMaster.FD INNER JOIN  AccountMaster ON DocketMaster.Party_Code = AccountMaster.codeNo INNER JOIN  CompanyFirstDetail ON AccountMaster.codeNo = CompanyFirstDetail.code LEFT OUTER JOIN 
 (SELECT        sno, SUM(isnull(AMOUNT,0)) AS amount, Sum(Quantity) as Quantity 
   FROM            dbo.Sales 
   GROUP BY sno) AS Sales ON dbo.Docket.sno = Sales.sno LEFT OUTER JOIN 
 (Select sno, Sum(Qty) as Qty from[dbo].[DeleiveryChalan] group by sno) as Supply on dbo.Docket.sno = Supply.sno 
 WHERE     (Docket.FD LIKE '" + EscapeSql(OptionComboTxt.Text) + @"%') AND (ISNULL(Docket.Balance, Docket.Qty) > 0) AND (Docket.Balance <> 0)"+ strFilter + @"
And (Docket.FD not in (Select fd from docketStatus where BillingStatus='Closed') ) 
 ORDER BY DocketMaster.[Date]";

			}
			else if(RBDated.Checked)
			{
                   // "Dated" mode selects DocketMaster.Date BETWEEN the two pickers, both bounds
                   // inclusive. The Name column appends address parts, and ISNULL(', ' + part, '')
                   // drops the comma when a part is NULL. Example: name N, Address_1 A1, Address_2
                   // NULL, City C gives "N, A1, C". Balance here is the stored column, falling
                   // back to Qty, and deliveries are not joined.
                   strSQL="SELECT dbo.Docket.sno, dbo.Docket.FD,  dbo.DocketMaster.Date AS Docket_date,   dbo.DocketMaster.OrderDesc, dbo.DocketMaster.Party_Code AS Code,  dbo.AccountMaster.Name + ISNULL(', ' + CompanyFirstDetail.Address_1, '') + ISNULL(', ' + CompanyFirstDetail.Address_2, '') + ISNULL(', ' + CompanyFirstDetail.City, '') AS Name, dbo.Docket.ProdDesc,   dbo.Docket.Qty AS Qty_ordered, isnull(dbo.Docket.Balance,dbo.Docket.Qty) as Balance, Docket.Rate,   dbo.Docket.unit, dbo.GetBillInfo(Docket.fd)as BillInfo,dbo.Docket.Remarks,dbo.GetVoucherInfo(Docket.FD) as VoucherInfo, CompletionDate,Sales.Quantity as Billed,DocketMaster.RefNum FROM dbo.Docket  INNER JOIN dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD INNER JOIN  dbo.AccountMaster ON  dbo.DocketMaster.Party_Code = dbo.AccountMaster.codeNo INNER JOIN CompanyFirstDetail ON AccountMaster.codeNo = CompanyFirstDetail.code LEFT OUTER JOIN \n (SELECT        sno, SUM(AMOUNT) AS amount, Sum(Quantity) as Quantity \n FROM            dbo.Sales \n GROUP BY sno) AS Sales ON dbo.Docket.sno = Sales.sno \n where dbo.DocketMaster.Date between '" + FrontClass.getDate(dtpFrom.Value) + "' and ' " + FrontClass.getDate(dtpTo.Value) + "' AND  (Docket.Fd like '" + EscapeSql(OptionComboTxt.Text) + "%')  " + strFilter+ "order by dbo.DocketMaster.Date";
			}
            else if (RBBillPending.Checked)
            {
                // The whole filter clause is passed to the procedure as a string argument rather
                // than appended to SQL.
                strSQL = GetBillPendingSQL(strFilter);
            }
			try
			{
				// The adapter fills a table named "DocketRegister" inside a new DataSet on every
				// click. The old report source is simply replaced.
				DataSet DSet  = new DataSet();				
				OleDbDataAdapter DAdapter = new OleDbDataAdapter(strSQL,FrontClass.dbConnection);
				DAdapter.Fill(DSet,"DocketRegister");
                // The bill-pending report binds only the first table, while the register report is
                // given the whole DataSet. Both set the text object "txtCompany" in their header
                // section before binding.
                if (RBBillPending.Checked)
                {
                    RPTDocketRegisterBill report = new RPTDocketRegisterBill();
                    ((TextObject)report.GroupHeaderSection1.ReportObjects["txtCompany"]).Text = "Riverside Printing Works";
                    report.SetDataSource(DSet.Tables[0]);
                    CRViewer.ReportSource = report; 
                }
                else
                {
                    RPTDocketRegister report = new RPTDocketRegister();
                    ((TextObject)report.Section1.ReportObjects["txtCompany"]).Text = "Riverside Printing Works";
                    report.SetDataSource(DSet);
                    CRViewer.ReportSource = report;
                }
			}
			catch(Exception E)
			{
				// Shows any failure from the query, the report objects or the binding as a plain
				// message. The viewer keeps its previous report.
				MessageBox.Show(E.Message,"Error");
			}
		}

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal; for example, O'Neil
        /// becomes O''Neil. Null becomes "". LIKE wildcards such as % and _ pass through unchanged
        /// and act as wildcards.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the EXEC text shared by View Report and the export. Dates use the "dd/MMM/yyyy"
        /// pattern, with the month abbreviation taken from the current culture. The filter is
        /// escaped a second time so its own quotes survive as one literal. Example: " and
        /// dbo.Docket.unit like '%kg%' " is sent as " and dbo.Docket.unit like ''%kg%'' ".
        /// </summary>
        private string GetBillPendingSQL(string filter)
        {
            return "exec[dbo].[GetBillPending] '" + dtpFrom.Value.ToString("dd/MMM/yyyy") + "','" + dtpTo.Value.ToString("dd/MMM/yyyy") + "','" + EscapeSql(OptionComboTxt.Text) + "','" + EscapeSql(filter) + "'";
        }
        /// <summary>
        /// Maps the selected filter column to a SQL expression and wraps the escaped text in a
        /// contains-style LIKE.
        /// </summary>
        private string getFilterText()
        {
            string strFilter = "";
            // Index 0 is the "(No Filter)" slot and stays empty. Index 1 repeats the
            // name-plus-address expression from the Dated query, so "Client Name" also matches
            // city or address text. Every expression names tables that are joined in all three
            // SELECTs.
            string[] FilterField = { "", "dbo.AccountMaster.Name + ISNULL(', ' + CompanyFirstDetail.Address_1, '') + ISNULL(', ' + CompanyFirstDetail.Address_2, '') + ISNULL(', ' + CompanyFirstDetail.City, '') ", "dbo.DocketMaster.OrderDesc", "dbo.Docket.ProdDesc", "dbo.Docket.unit", "dbo.Docket.Remarks" };
            // SelectedIndex is -1 before any choice and 0 for "(No Filter)", and both yield an
            // empty filter. With a column chosen and empty text, LIKE '%%' still drops rows where
            // that column is NULL.
            if (cmbFilter.SelectedIndex > 0)
            {
                strFilter = " and " + FilterField[cmbFilter.SelectedIndex] + " like '%" + EscapeSql(txtFilter.Text) + "%' ";
            }

            return strFilter;
        }
        /// <summary>
        /// Also runs when Dated loses its check, which is how the pickers are disabled after
        /// switching to All or Delivery Pending. Testing both buttons keeps the result identical to
        /// the Bill Pending handler.
        /// </summary>
        private void RBDated_CheckedChanged(object sender, System.EventArgs e)
		{
			if(RBBillPending.Checked ||RBDated.Checked)
			{
				dtpFrom.Enabled =  true;
				dtpTo.Enabled =  true;
			}
			else
			{
				dtpFrom.Enabled =  false;
				dtpTo.Enabled =  false;
			}

		}

        /// <summary>
        /// Adds the filter choices in the exact order of the FilterField array in getFilterText.
        /// Inserting or reordering items here changes which column each choice filters.
        /// </summary>
        private void frmDocketRegisterNew_Load(object sender, EventArgs e)
        {
            cmbFilter.Items.Add("(No Filter)");
            cmbFilter.Items.Add("Client Name");
            cmbFilter.Items.Add("Order Description");
            cmbFilter.Items.Add("Items Description");
            cmbFilter.Items.Add("Units");
            cmbFilter.Items.Add("Remarks");
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the same picker rule as the Dated handler and additionally shows the export
        /// group only while Bill Pending is checked.
        /// </summary>
        private void RBBillPending_CheckedChanged(object sender, EventArgs e)
        {
            if (RBBillPending.Checked || RBDated.Checked)
            {
                dtpFrom.Enabled = true;
                dtpTo.Enabled = true;
            }
            else
            {
                dtpFrom.Enabled = false;
                dtpTo.Enabled = false;
            }
            if(RBBillPending.Checked)
            {
                grpBillPending.Visible = true;
            }
            else
            {
                grpBillPending.Visible = false;
            }
        }

        /// <summary>
        /// Runs the bill-pending procedure again with the current pickers, prefix and filter,
        /// independent of what the viewer shows. It writes an .xlsx workbook through OfficeOpenXml.
        /// Rows are grouped by changes between consecutive rows: a new sheet per sales person, a
        /// header block per client, and a subtotal row per FD.
        /// </summary>
        private void cmdExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "BillPending.xlsx";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = saveFileDialog.FileName;
                string sql = GetBillPendingSQL(getFilterText());
                // The procedure must return the columns SalesPerson, FD, Name, Docket_Date,
                // OrderDesc, ProdDesc, OrderedQty, Unit, Rate, SuppliedQty and BilledQty. The
                // query runs before the wait cursor is set.
                DataTable data = Connection.executeQuery(sql);
                Cursor = Cursors.WaitCursor;
                using (var package = new OfficeOpenXml.ExcelPackage())
                {
                    ExcelWorksheet worksheet;
                    // r is the next row to write, and sr is the first row of the current FD block,
                    // used as the start of its subtotal range. Both begin at the title area's last
                    // row.
                    int r = 3;
                    int sr = 3;
                    // All three trackers start empty, so the first row opens a new sheet unless
                    // its sales person is itself an empty string.
                    string oldSalesPerson = "";
                    string oldFd = "";
                    string oldClient = "";
                    string salesPerson;
                    // Rows are written to this first sheet only while the sales person is an empty
                    // string. Any other value creates its own sheet before the row is written.
                    worksheet = package.Workbook.Worksheets.Add("Company Dockets");


                    worksheet.Cells["A1:M1"].Merge = true;
                    worksheet.Cells["A1"].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    worksheet.Cells["A1"].Style.Font.Size = 14f;
                    worksheet.Cells["A1"].Style.Font.Bold = true;
                    worksheet.Cells["A1"].Value = "Riverside Printing Works";

                    worksheet.Cells["A2:M2"].Merge = true;
                    worksheet.Cells["A2"].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    worksheet.Cells["A2"].Style.Font.Size = 12f;
                    worksheet.Cells["A2"].Value = "Docket Register";

                    worksheet.Cells["A3"].Value = "Pending Bill Amount";
                    // SUBTOTAL with function 9 sums column M while skipping cells that are
                    // themselves SUBTOTAL formulas, so the per-FD subtotal rows are not counted
                    // twice. Example: items of 100 and 50 plus their subtotal of 150 give 150.
                    worksheet.Cells["C3"].Formula = "=SUBTOTAL(9,M:M)";
                    worksheet.Cells["C3"].Style.Numberformat.Format = "#,##0.00";
                    worksheet.Cells["A3:C3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                    worksheet.Cells["A3:C3"].Style.Fill.BackgroundColor.SetColor(Color.LightGreen);

                    r = 3;
                    sr = 3;

                    foreach (System.Data.DataRow dr in data.Rows)
                    {
                        salesPerson = dr["SalesPerson"].ToString();
                        // A change of FD closes the previous block. This runs before the
                        // sales-person check, so the subtotal row lands on the old sheet. Example:
                        // with sr = 7 and data in rows 7–8, row 9 gets SUBTOTAL(9,M7:M8), and r
                        // and sr both become 10.
                        if (oldFd != dr["FD"].ToString() && oldFd != "")
                        {
                            worksheet.Cells["A" + r.ToString() + ":M" + r.ToString()].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                            worksheet.Cells["A" + r.ToString() + ":M" + r.ToString()].Style.Fill.BackgroundColor.SetColor(Color.LightBlue);
                            worksheet.Cells["M" + r.ToString()].Formula = "=SUBTOTAL(9,M" + sr.ToString() + ":M" + (r - 1).ToString() + ")";
                            worksheet.Cells["M" + r.ToString()].Style.Numberformat.Format = "#,##0";
                            r++;
                            sr = r;
                        }
                        // Starts a sheet named after the sales person with the same title rows. r
                        // and sr are reset to 3, so the next client header begins at row 4.
                        if (salesPerson != oldSalesPerson)
                        {
                            worksheet = package.Workbook.Worksheets.Add(salesPerson);


                            worksheet.Cells["A1:M1"].Merge = true;
                            worksheet.Cells["A1"].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                            worksheet.Cells["A1"].Style.Font.Size = 14f;
                            worksheet.Cells["A1"].Style.Font.Bold = true;
                            worksheet.Cells["A1"].Value = "Riverside Printing Works";

                            worksheet.Cells["A2:M2"].Merge = true;
                            worksheet.Cells["A2"].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                            worksheet.Cells["A2"].Style.Font.Size = 12f;
                            worksheet.Cells["A2"].Value = "Docket Register";

                            worksheet.Cells["A3"].Value = "Pending Bill Amount";
                            worksheet.Cells["C3"].Formula = "=SUBTOTAL(9,M:M)";
                            worksheet.Cells["C3"].Style.Numberformat.Format = "#,##0";
                            worksheet.Cells["A3:C3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                            worksheet.Cells["A3:C3"].Style.Fill.BackgroundColor.SetColor(Color.LightGreen);

                            oldSalesPerson = salesPerson;
                            r = 3;
                            sr = 3;
                        }
                        // These four columns must hold parseable numbers in the current culture. A
                        // DBNull converts to an empty string, which double.Parse rejects.
                        double ordered = double.Parse(dr["OrderedQty"].ToString());
                        double delivered = double.Parse(dr["SuppliedQty"].ToString());
                        double billed = double.Parse(dr["BilledQty"].ToString());
                        double rate = double.Parse(dr["Rate"].ToString());
                        // A new client name writes a header block first. With r = 3, the name goes
                        // to row 4, the grouped titles to row 5, the column titles to row 6, and
                        // data starts at row 7. Rows inside an FD subtotal range that hold text
                        // add nothing to the sum.
                        if (oldClient != dr["Name"].ToString())
                        {
                            worksheet.Column(2).Width = 12;
                            worksheet.Column(3).Width = 16;
                            worksheet.Column(4).Width = 25;

                            // Pre-increment leaves a blank row before the name, and the
                            // post-increment on the next line writes the name to that same row
                            // before advancing.
                            worksheet.Cells["A" + (++r).ToString()].Style.Font.Bold = true;
                            worksheet.Cells["A" + r++.ToString()].Value = dr["Name"].ToString();
                            worksheet.Cells["C" + r.ToString() + ":D" + r.ToString()].Merge = true;
                            worksheet.Cells["C" + r.ToString() + ":D" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                            worksheet.Cells["C" + r.ToString() + ":D" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["C" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["C" + r.ToString()].Value = "Description";
                            worksheet.Cells["H" + r.ToString() + ":J" + r.ToString()].Merge = true;
                            worksheet.Cells["H" + r.ToString() + ":J" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                            worksheet.Cells["H" + r.ToString() + ":J" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["H" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["H" + r.ToString()].Value = "Supplied";
                            worksheet.Cells["K" + r.ToString() + ":M" + r.ToString()].Merge = true;
                            worksheet.Cells["K" + r.ToString() + ":M" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                            worksheet.Cells["K" + r.ToString() + ":M" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["K" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["K" + r.ToString()].Value = "Billed";

                            // Moves below the grouped titles, Description in C:D, Supplied in H:J
                            // and Billed in K:M, to the per-column titles.
                            r++;
                            worksheet.Cells["A" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["A" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["A" + r.ToString()].Value = "FD";
                            worksheet.Cells["B" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["B" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["B" + r.ToString()].Value = "Date";
                            worksheet.Cells["C" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["C" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["C" + r.ToString()].Value = "Order";
                            worksheet.Cells["D" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["D" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["D" + r.ToString()].Value = "Items";
                            worksheet.Cells["E" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["E" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["E" + r.ToString()].Value = "Ordered";
                            worksheet.Cells["F" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["F" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["F" + r.ToString()].Value = "Unit";
                            worksheet.Cells["G" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["G" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["G" + r.ToString()].Value = "Rate";
                            worksheet.Cells["H" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["H" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["H" + r.ToString()].Value = "Quantity";
                            worksheet.Cells["I" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["I" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["I" + r.ToString()].Value = "Balance";
                            worksheet.Cells["J" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["J" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["J" + r.ToString()].Style.WrapText = true;
                            worksheet.Cells["J" + r.ToString()].Value = "Balance Amount";

                            worksheet.Cells["K" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["K" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["K" + r.ToString()].Value = "Quantity";
                            worksheet.Cells["L" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["L" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["L" + r.ToString()].Value = "Balance";
                            worksheet.Cells["M" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                            worksheet.Cells["M" + r.ToString()].Style.Font.Bold = true;
                            worksheet.Cells["M" + r.ToString()].Style.WrapText = true;
                            worksheet.Cells["M" + r.ToString()].Value = "Balance Amount";

                            r++;
                            oldClient = dr["Name"].ToString();
                        }
                        // One sheet row per result row. Columns E, G, H and K are written as text,
                        // while I, J, L and M are numbers, and only M feeds the subtotals.
                        worksheet.Cells["A" + r.ToString()].Value = dr["FD"].ToString();
                        worksheet.Cells["A" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["A" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["B" + r.ToString()].Value = DateTime.Parse(dr["Docket_Date"].ToString());
                        worksheet.Cells["B" + r.ToString()].Style.Numberformat.Format = "dd-mmm-yyyy";
                        worksheet.Cells["B" + r.ToString()].Style.WrapText = true;
                        worksheet.Cells["B" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["B" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["C" + r.ToString()].Value = dr["OrderDesc"].ToString();
                        worksheet.Cells["C" + r.ToString()].Style.WrapText = true;
                        worksheet.Cells["C" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["C" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["D" + r.ToString()].Value = dr["ProdDesc"].ToString();
                        worksheet.Cells["D" + r.ToString()].Style.WrapText = true;
                        worksheet.Cells["D" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["D" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["E" + r.ToString()].Value = dr["OrderedQty"].ToString();
                        worksheet.Cells["E" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["E" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["F" + r.ToString()].Value = dr["Unit"].ToString();
                        worksheet.Cells["F" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["F" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["G" + r.ToString()].Value = dr["Rate"].ToString();
                        worksheet.Cells["G" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["G" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["H" + r.ToString()].Value = dr["SuppliedQty"].ToString();
                        worksheet.Cells["H" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["H" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        // Example: ordered 100, delivered 60, billed 40 and rate 2.5 give I = 40,
                        // J = 100, L = 20 and M = 50.
                        worksheet.Cells["I" + r.ToString()].Value = ordered - delivered;
                        worksheet.Cells["I" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["I" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["J" + r.ToString()].Value = rate * (ordered - delivered);
                        worksheet.Cells["J" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["J" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);

                        worksheet.Cells["K" + r.ToString()].Value = dr["BilledQty"].ToString();
                        worksheet.Cells["K" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["K" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["L" + r.ToString()].Value = delivered - billed;
                        worksheet.Cells["L" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["L" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        worksheet.Cells["M" + r.ToString()].Value = rate * (delivered - billed);
                        worksheet.Cells["M" + r.ToString()].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        worksheet.Cells["M" + r.ToString()].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                        // Rows where ordered equals delivered minus billed are filled green. For
                        // example, ordered 50, delivered 50 and billed 0 matches. The comparison
                        // is exact on doubles.
                        if (ordered == delivered - billed)
                        {
                            worksheet.Cells["A" + r.ToString() + ":M" + r.ToString()].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                            worksheet.Cells["A" + r.ToString() + ":M" + r.ToString()].Style.Fill.BackgroundColor.SetColor(Color.LightGreen);
                        }
                        oldFd = dr["FD"].ToString();
                        r++;
                    }
                    // Closes the last FD block the same way as the loop does. oldFd remains empty
                    // when the result has no rows, so an empty export gets no subtotal row.
                    if (oldFd != "")
                    {
                        worksheet.Cells["A" + r.ToString() + ":M" + r.ToString()].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        worksheet.Cells["A" + r.ToString() + ":M" + r.ToString()].Style.Fill.BackgroundColor.SetColor(Color.LightBlue);
                        worksheet.Cells["M" + r.ToString()].Formula = "=SUBTOTAL(9,M" + sr.ToString() + ":M" + (r - 1).ToString() + ")";
                        worksheet.Cells["M" + r.ToString()].Style.Numberformat.Format = "#,##0";
                    }
                    // The package is saved to the path chosen in the dialog, and the using block
                    // then disposes it.
                    FileInfo excelFile = new FileInfo(path);
                    package.SaveAs(excelFile);
                }
                
                Cursor = Cursors.Arrow;
                MessageBox.Show("File has been saved", "Information!", MessageBoxButtons.OK);
            }
            else
            {
                // Shown when the save dialog is cancelled. No query runs in that case.
                MessageBox.Show("File not selected export not done");
            }
        }
    }
}
