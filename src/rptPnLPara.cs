/*
 * Collects a date range and a heading, then runs ledger queries over OleDb and opens the result as
 * a Crystal report in a new viewer window. btnViewRpt_Click picks the Trading path when the form
 * caption is exactly "Trading" and the PandL path otherwise. Both paths convert the two pickers
 * through FrontClass.getDate, bind the dates with AddDateParameters, fill one DataSet and hand it
 * to the report. Any error along the way is shown in a message box instead of being thrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace NorreLix
{
	/// <summary>
	/// Summary description for rptPnLPara.
	/// </summary>
	public class rptPnLPara : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker DtpFrom;
		private System.Windows.Forms.DateTimePicker DtpTo;
		private System.Windows.Forms.Label LblFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnViewRpt;
		/// <summary>
		/// Its text becomes the report heading, but only on the Trading path; PandL builds its
		/// heading from the fiscal year instead.
		/// </summary>
		private System.Windows.Forms.TextBox txtTitle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public rptPnLPara()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DtpFrom = new System.Windows.Forms.DateTimePicker();
			this.DtpTo = new System.Windows.Forms.DateTimePicker();
			this.LblFrom = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnViewRpt = new System.Windows.Forms.Button();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// DtpFrom
			// 
			this.DtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DtpFrom.Location = new System.Drawing.Point(136, 48);
			this.DtpFrom.Name = "DtpFrom";
			this.DtpFrom.Size = new System.Drawing.Size(86, 20);
			this.DtpFrom.TabIndex = 0;
			// 
			// DtpTo
			// 
			this.DtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DtpTo.Location = new System.Drawing.Point(264, 48);
			this.DtpTo.Name = "DtpTo";
			this.DtpTo.Size = new System.Drawing.Size(88, 20);
			this.DtpTo.TabIndex = 1;
			// 
			// LblFrom
			// 
			this.LblFrom.Location = new System.Drawing.Point(96, 48);
			this.LblFrom.Name = "LblFrom";
			this.LblFrom.Size = new System.Drawing.Size(32, 19);
			this.LblFrom.TabIndex = 2;
			this.LblFrom.Text = "From";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(240, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "To";
			// 
			// btnViewRpt
			// 
			this.btnViewRpt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnViewRpt.Location = new System.Drawing.Point(200, 88);
			this.btnViewRpt.Name = "btnViewRpt";
			this.btnViewRpt.Size = new System.Drawing.Size(80, 23);
			this.btnViewRpt.TabIndex = 4;
			this.btnViewRpt.Text = "View Report";
			this.btnViewRpt.Click += new System.EventHandler(this.btnViewRpt_Click);
			// 
			// txtTitle
			// 
			this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTitle.Location = new System.Drawing.Point(9, 16);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(440, 20);
			this.txtTitle.TabIndex = 5;
			this.txtTitle.Text = "SEPARATE TRADING ACCOUNT ";
			this.txtTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
			// 
			// rptPnLPara
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(464, 117);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.btnViewRpt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LblFrom);
			this.Controls.Add(this.DtpTo);
			this.Controls.Add(this.DtpFrom);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "rptPnLPara";
			this.Text = "Profit and Loss";
			this.ResumeLayout(false);

		}
		#endregion

		// Adds the from/to dates for the two dated ledger subqueries, in placeholder order.
		private static void AddDateParameters(OleDbDataAdapter da, object fromDate, object toDate)
		{
			// OleDb binds "?" placeholders by position, not by name, so these four must follow the
			// order of the four BETWEEN ? AND ? clauses: the prefix-grouped subquery first, then
			// the full-account subquery.
			da.SelectCommand.Parameters.AddWithValue("?", fromDate);
			da.SelectCommand.Parameters.AddWithValue("?", toDate);
			da.SelectCommand.Parameters.AddWithValue("?", fromDate);
			da.SelectCommand.Parameters.AddWithValue("?", toDate);
		}
		
		private void Trading()
		{
			DataSet dsRptLedger = new DataSet();
			try
			{
				object fromDate = FrontClass.getDate(DtpFrom.Value);
				object toDate = FrontClass.getDate(DtpTo.Value);
				// Three unioned parts: dated ledger totals per three-character prefix and per full
				// account, matched to trading1 expense or revenue codes; opening stock from
				// LastYearBalance with ACC built as '400' + stocks; and undated stock totals with
				// debit and credit swapped, under ACC '300' + code. For example, stocks '123'
				// yields ACC '400123' and looks up codeNo '123000'. Only the first part has date
				// placeholders.
				String strSQL = "SELECT dbo.trading1.id, BalanceSheet.ACC, dbo.AccountMaster.Name, BalanceSheet.amountDebit, BalanceSheet.amountCredit  FROM dbo.trading1 INNER JOIN  (SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  WHERE ledger.date BETWEEN ? AND ? GROUP BY SUBSTRING(ACC, 1, 3)  UNION  SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  WHERE ledger.date BETWEEN ? AND ? GROUP BY ACC) BalanceSheet ON dbo.trading1.expences = SUBSTRING(BalanceSheet.ACC, 1, 3) OR  dbo.trading1.revenue = SUBSTRING(BalanceSheet.ACC, 1, 3) INNER JOIN  dbo.AccountMaster ON BalanceSheet.ACC = dbo.AccountMaster.codeNo  UNION  SELECT dbo.trading1.id, '400' + dbo.Trading1.stocks AS ACC, dbo.AccountMaster.Name, AccountMaster.LastYearBalance AS AmountDebit,  0 AS amountCredit  FROM dbo.trading1 INNER JOIN  dbo.AccountMaster ON dbo.Trading1.stocks + '000' = dbo.AccountMaster.codeNo  UNION  SELECT dbo.trading1.id, '300' + BalanceSheet.ACC AS ACC, dbo.AccountMaster.Name, BalanceSheet.amountCredit AS amountDebit,  BalanceSheet.amountDebit AS AmountCredit  FROM dbo.trading1 INNER JOIN  (SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  GROUP BY SUBSTRING(ACC, 1, 3)  UNION  SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  GROUP BY ACC) BalanceSheet ON dbo.trading1.stocks = BalanceSheet.ACC INNER JOIN  dbo.AccountMaster ON BalanceSheet.ACC + '000' = dbo.AccountMaster.codeNo";
				String strSQL2 = "Select * from trading1 where show='Y'";
		
				OleDbDataAdapter da = new OleDbDataAdapter(strSQL, FrontClass.dbConnection);
				OleDbDataAdapter da2 = new OleDbDataAdapter(strSQL2, FrontClass.dbConnection);
				// Only da is parameterised, because strSQL2 has no placeholders.
				AddDateParameters(da, fromDate, toDate);
		
				// The DataSet table names are the names the report's tables are matched against
				// when the data source is set.
				da.Fill(dsRptLedger , "trading_view");
				da2.Fill(dsRptLedger , "trading1");
				CRTrading r = new CRTrading();
				
				r.SetDataSource(dsRptLedger);
				
				(r.Section2.ReportObjects["Text1"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =this.txtTitle.Text;
				(r.Section2.ReportObjects["Text1"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =this.txtTitle.Text;
				Form1 frm = new Form1();
				frm.MdiParent=Form.ActiveForm;
				
				frm.Show();
				// The report is assigned after the viewer window is shown, so the window opens
				// first and then loads the report.
				frm.CRViewer1.ReportSource = r;
				frm.CRViewer1.Show();
			}
			catch(Exception eReports)
			{
				// Failures in the query, the fill or the report setup all end here, and no viewer
				// content is set.
				MessageBox.Show(eReports.Message);
			} 
		}


        private void PandL()
		{
            DataSet dsRptLedger = new DataSet();
            try
            {
                object fromDate = FrontClass.getDate(DtpFrom.Value);
                object toDate = FrontClass.getDate(DtpTo.Value);
                // Uses the trading union as derived table a and sums it per trading1 id and
                // description, giving one row per trading line. All four placeholders sit inside
                // that derived table.
                String strSQL = " SELECT     a.id AS ACC, b.Description AS Name, SUM(a.amountDebit) AS DebitAmount, SUM(a.amountCredit) AS CreditAmount  FROM (SELECT dbo.trading1.id, BalanceSheet.ACC, dbo.AccountMaster.Name, BalanceSheet.amountDebit, BalanceSheet.amountCredit  FROM dbo.trading1 INNER JOIN  (SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  WHERE ledger.date BETWEEN ? AND ? GROUP BY SUBSTRING(ACC, 1, 3)  UNION  SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  WHERE ledger.date BETWEEN ? AND ? GROUP BY ACC) BalanceSheet ON dbo.trading1.expences = SUBSTRING(BalanceSheet.ACC, 1, 3) OR  dbo.trading1.revenue = SUBSTRING(BalanceSheet.ACC, 1, 3) INNER JOIN  dbo.AccountMaster ON BalanceSheet.ACC = dbo.AccountMaster.codeNo  UNION  SELECT dbo.trading1.id, '400' + dbo.Trading1.stocks AS ACC, dbo.AccountMaster.Name, AccountMaster.LastYearBalance AS AmountDebit,  0 AS amountCredit  FROM dbo.trading1 INNER JOIN  dbo.AccountMaster ON dbo.Trading1.stocks + '000' = dbo.AccountMaster.codeNo  UNION  SELECT dbo.trading1.id, '300' + BalanceSheet.ACC AS ACC, dbo.AccountMaster.Name, BalanceSheet.amountCredit AS amountDebit,  BalanceSheet.amountDebit AS AmountCredit  FROM dbo.trading1 INNER JOIN  (SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  GROUP BY SUBSTRING(ACC, 1, 3)  UNION  SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  GROUP BY ACC) BalanceSheet ON dbo.trading1.stocks = BalanceSheet.ACC INNER JOIN  dbo.AccountMaster ON BalanceSheet.ACC + '000' = dbo.AccountMaster.codeNo) a INNER JOIN  trading1 b ON a.id = b.id  GROUP BY a.id, b.Description ";
                // Dated totals per prefix and per full account, kept only when the first character
                // of ACC sorts above '4' as text and debit plus credit is above zero. For example,
                // '512' is kept and '412' is dropped.
                String strSQLExpenses = "SELECT BalanceSheet.ACC, B.Name, BalanceSheet.amountDebit as DebitAmount, BalanceSheet.amountCredit as CreditAmount FROM (SELECT SUBSTRING(ACC, 1, 3) AS ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  WHERE ledger.date BETWEEN ? AND ? GROUP BY SUBSTRING(ACC, 1, 3)  UNION  SELECT ACC, SUM(AmountDebit) AS amountDebit, SUM(AmountCredit) AS amountCredit  FROM dbo.Ledger  WHERE ledger.date BETWEEN ? AND ? GROUP BY ACC)BalanceSheet  INNER JOIN  AccountMaster B ON BalanceSheet.ACC = B.codeNo  where subString(acc,1,1)>'4' and (BalanceSheet.amountDebit + BalanceSheet.amountCredit)>0 ";

                OleDbDataAdapter da = new OleDbDataAdapter(strSQL, FrontClass.dbConnection);
                OleDbDataAdapter da2 = new OleDbDataAdapter(strSQLExpenses, FrontClass.dbConnection);
                // Each query has its own four placeholders, so both adapters need the same four
                // values in the same order.
                AddDateParameters(da, fromDate, toDate);
                AddDateParameters(da2, fromDate, toDate);

                da.Fill(dsRptLedger, "PandLGProfit");
                da2.Fill(dsRptLedger, "PandLExpenses");
                CRPandL r = new CRPandL();

                // The GProfit subreport has to be given its own data source. Here it gets the same
                // DataSet as the main report.
                r.OpenSubreport("GProfit").SetDataSource(dsRptLedger);
                // The heading set next uses the second '|'-separated field of
                // FrontClass.CurrentFiscalYear. A value without '|' throws, and the handler below
                // catches it.
                r.SetDataSource(dsRptLedger);

                (r.Section2.ReportObjects["txtYear"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text ="FOR THE YEAR ENDED "+ FrontClass.CurrentFiscalYear.Split(new char[] { '|' })[1];

                Form1 frm = new Form1();
                frm.MdiParent = Form.ActiveForm;

                frm.Show();
                frm.CRViewer1.ReportSource = r;
                frm.CRViewer1.Show();
            }
            catch (Exception eReports)
            {
                MessageBox.Show(eReports.Message);
            } 
		}

		private void btnViewRpt_Click(object sender, System.EventArgs e)
		{
			// This is a case-sensitive match on the caption. The designer caption "Profit and
			// Loss" falls through to PandL.
			if(this.Text=="Trading")
			{
				Trading();
			}
			else
			{
				PandL();
			}
		}

		private void txtTitle_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
