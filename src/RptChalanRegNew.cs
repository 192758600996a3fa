/*
 * Shows one of several register and tax reports for a date range picked on the form. The caller
 * sets the public type string before the button is clicked, and cmdRep_Click uses it to choose a
 * case. Each case runs its own OleDb query over FrontClass.dbConnection with the two picker dates
 * as parameters and fills a DataSet. It then creates the matching report, writes the range into
 * the report's text objects and hands the report to the viewer. The report shown before is
 * disposed only after a new one replaces it, and a type that matches no case, null included,
 * leaves the viewer as it was.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix 
{
	/// <summary>
	/// Summary description for RptChalanRegNew.
	/// </summary>
	public class RptChalanRegNew : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
		private System.Windows.Forms.Button cmdRep;
		/// <summary>
		/// Public so a caller can preset the start of the range; its value feeds the first query
		/// parameter and the report's "from" text.
		/// </summary>
		public DateTimePicker CtrlDTFrom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Public end of the range; it feeds the second query parameter and the "to" text, or the
		/// end of the heading in SalesRegister.
		/// </summary>
		public DateTimePicker CtrlDTTo;
		/// <summary>
		/// Selects the case in cmdRep_Click; the string switch is exact and case-sensitive, so any
		/// value that is not a case label does nothing on click.
		/// </summary>
		public string type;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RptChalanRegNew()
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
			// Components are released only on an explicit Dispose (disposing true); base.Dispose
			// then disposes the form and its child controls.
			if( disposing )
			{
				if (components != null) 
				{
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
            this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.cmdRep = new System.Windows.Forms.Button();
            this.CtrlDTFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CtrlDTTo = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // CRViewer
            // 
            this.CRViewer.ActiveViewIndex = -1;
            this.CRViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CRViewer.BackColor = System.Drawing.Color.Gainsboro;
            this.CRViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CRViewer.DisplayGroupTree = false;
            this.CRViewer.Location = new System.Drawing.Point(0, 58);
            this.CRViewer.Name = "CRViewer";
            this.CRViewer.SelectionFormula = "";
            this.CRViewer.ShowGroupTreeButton = false;
            this.CRViewer.ShowTextSearchButton = false;
            this.CRViewer.Size = new System.Drawing.Size(858, 672);
            this.CRViewer.TabIndex = 11;
            this.CRViewer.ViewTimeSelectionFormula = "";
            // 
            // cmdRep
            // 
            this.cmdRep.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdRep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRep.Location = new System.Drawing.Point(346, 12);
            this.cmdRep.Name = "cmdRep";
            this.cmdRep.Size = new System.Drawing.Size(88, 24);
            this.cmdRep.TabIndex = 86;
            this.cmdRep.Text = "View Report";
            this.cmdRep.UseVisualStyleBackColor = false;
            this.cmdRep.Click += new System.EventHandler(this.cmdRep_Click);
            // 
            // CtrlDTFrom
            // 
            this.CtrlDTFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CtrlDTFrom.Location = new System.Drawing.Point(72, 16);
            this.CtrlDTFrom.Name = "CtrlDTFrom";
            this.CtrlDTFrom.Size = new System.Drawing.Size(104, 20);
            this.CtrlDTFrom.TabIndex = 89;
            this.CtrlDTFrom.Value = new System.DateTime(2008, 11, 17, 0, 0, 0, 0);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(182, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 87;
            this.label2.Text = "To";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 85;
            this.label3.Text = "From:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CtrlDTTo
            // 
            this.CtrlDTTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CtrlDTTo.Location = new System.Drawing.Point(235, 16);
            this.CtrlDTTo.Name = "CtrlDTTo";
            this.CtrlDTTo.Size = new System.Drawing.Size(105, 20);
            this.CtrlDTTo.TabIndex = 88;
            this.CtrlDTTo.Value = new System.DateTime(2008, 11, 17, 0, 0, 0, 0);
            // 
            // RptChalanRegNew
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(858, 727);
            this.Controls.Add(this.cmdRep);
            this.Controls.Add(this.CtrlDTFrom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CtrlDTTo);
            this.Controls.Add(this.CRViewer);
            this.Name = "RptChalanRegNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RptChalanRegNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

		}
		#endregion

		private void cmdRep_Click(object sender, System.EventArgs e)
		{
			// Both dates become strings through FrontClass.getDate and go to every query as string
			// parameters; each query compares with >= and <=, so both bounds are inclusive.
			string fromDate = FrontClass.getDate(this.CtrlDTFrom.Value);
			string toDate = FrontClass.getDate(this.CtrlDTTo.Value);
			// The report shown before is disposed once a case has put a new one in its place.
			ReportDocument shownBefore = this.CRViewer.ReportSource as ReportDocument;
		
			// Every case follows one path: query, fill dsT, create the report, set the range text,
			// bind the data, then assign the report to the viewer. If a step inside a case's try
			// throws, a message box appears and ReportSource keeps its old value.
			switch (type)
			{
				case "ReqRegister":
				{
					try
					{
						System.Data.DataSet dsT = new System.Data.DataSet();
						// One row per requisition line with its stock name, ordered by date and
						// then requisition number; the inner joins drop lines that have no Stock
						// row for their item code.
						string strSQL= "SELECT 	RequisitionSlipMaster.RqNo," + 
							" RequisitionSlipMaster.DocketNo,  RequisitionSlipMaster.OrderingId," + 
							" RequisitionSlipMaster.Date, RequisitionSlip.ItemCode," +
							" RequisitionSlip.QuantityDemanded,  Stock.Name" +
							" FROM RequisitionSlipMaster INNER JOIN  RequisitionSlip ON " + 
							"  RequisitionSlipMaster.RqNo = RequisitionSlip.RqNo" +
							" INNER JOIN Stock ON  " + 
							"  RequisitionSlip.ItemCode = Stock.StockACC " +
							"  where RequisitionSlipMaster.Date >= ?" + 
							" and RequisitionSlipMaster.Date <= ?" + 
							" order by RequisitionSlipMaster.Date,RequisitionSlipMaster.RqNo ";
						System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL,FrontClass.dbConnection);
						// OleDb binds parameters by position, not by the "?" name, so the
						// from-date must be added before the to-date to match the two placeholders
						// in order.
						da.SelectCommand.Parameters.AddWithValue("?", fromDate);
						da.SelectCommand.Parameters.AddWithValue("?", toDate);
						da.Fill(dsT,"ReqRegister");

						ReqRegister rptRequisition = new ReqRegister();
						// If the report has no text object named "from", the cast or the Text
						// assignment below throws, and the catch shows the message without
						// replacing the viewer's report.
						TextObject txtfd = (TextObject) rptRequisition.Section1.ReportObjects["from"];
						txtfd.Text = this.CtrlDTFrom.Value.ToShortDateString();
						TextObject txttd = (TextObject) rptRequisition.Section1.ReportObjects["to"];
						txttd.Text = this.CtrlDTTo.Value.ToShortDateString();
						rptRequisition.SetDataSource(dsT);
						this.CRViewer.ReportSource= rptRequisition;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"Error");
					}
					break;
				}
				
					
				case "IssueRegister":
				{
					try
					{
						System.Data.DataSet dsT = new System.Data.DataSet();
						// Lists each issue-slip line with its stock name; lines whose item code
						// has no Stock row are left out by the inner join.
						string strSQL= "SELECT IssueSlipMaster.IssueSlipNumber, IssueSlipMaster.RqNo, " +
							" IssueSlipMaster.Date, IssueSlip.ItemCode, " +
							" Stock.name, IssueSlip.Quantity" +
							" FROM IssueSlipMaster INNER JOIN IssueSlip ON " +
							" IssueSlipMaster.IssueSlipNumber = IssueSlip.IssueSlipNumber " +
							" INNER JOIN Stock ON IssueSlip.ItemCode = Stock.StockACC " +
							" where IssueSlipMaster.Date >= ?" + 
							" and IssueSlipMaster.Date <= ?" + 
							" order by IssueSlipMaster.Date,IssueSlipMaster.IssueSlipNumber ";
						
						System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL,FrontClass.dbConnection);
						da.SelectCommand.Parameters.AddWithValue("?", fromDate);
						da.SelectCommand.Parameters.AddWithValue("?", toDate);
						da.Fill(dsT,"IssueRegister");

						IssueRegister rptIssue = new IssueRegister();
						TextObject txtfd = (TextObject) rptIssue.Section1.ReportObjects["from"];
						txtfd.Text = this.CtrlDTFrom.Value.ToShortDateString();
						TextObject txttd = (TextObject) rptIssue.Section1.ReportObjects["to"];
						txttd.Text = this.CtrlDTTo.Value.ToShortDateString();
						rptIssue.SetDataSource(dsT);
						this.CRViewer.ReportSource= rptIssue;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"Error");
					}
					break;
				}
				case "DelChalan":
				{
					try
					{
						System.Data.DataSet dsT = new System.Data.DataSet();
						// Each delivery line is joined to its docket by sno, and the docket's
						// product code is joined to AccountMaster for the account name; a line
						// that misses either match is left out.
						string strSQL=" SELECT DeleiveryChalanMaster.AdviceNo, DeleiveryChalanMaster.FD, " +
							" DeleiveryChalanMaster.Date, " +
							" DeleiveryChalanMaster.address, Docket.ProdCode, " +
							" AccountMaster.Name, DeleiveryChalan.descrip, DeleiveryChalan.Qty " +
							" FROM DeleiveryChalanMaster INNER JOIN DeleiveryChalan ON " +
							" DeleiveryChalanMaster.AdviceNo = DeleiveryChalan.AdviceNo " +
							" INNER JOIN Docket ON DeleiveryChalan.sno = Docket.sno INNER JOIN AccountMaster ON " +
							" Docket.ProdCode = AccountMaster.codeNo  where DeleiveryChalanMaster.Date >= ?" + 
							" and DeleiveryChalanMaster.Date <= ?" + 
							" order by DeleiveryChalanMaster.Date,DeleiveryChalanMaster.AdviceNo ";

						System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL,FrontClass.dbConnection);
						da.SelectCommand.Parameters.AddWithValue("?", fromDate);
						da.SelectCommand.Parameters.AddWithValue("?", toDate);
						da.Fill(dsT,"ChalanRegister");

						RptChalanRegister rptChalan = new RptChalanRegister();
						TextObject txtfd = (TextObject) rptChalan.Section1.ReportObjects["from"];
						txtfd.Text = this.CtrlDTFrom.Value.ToShortDateString();
						TextObject txttd = (TextObject) rptChalan.Section1.ReportObjects["to"];
						txttd.Text = this.CtrlDTTo.Value.ToShortDateString();
						rptChalan.SetDataSource(dsT);
						this.CRViewer.ReportSource= rptChalan;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"Error");
					}
					break;
				}
                case "statofSales":
                    {
                        System.Data.DataSet dsT = new System.Data.DataSet();
                        // The price column is net: SUM(price) minus the summed discount, royality
                        // and comm. For example, 1000 - 50 - 20 - 30 gives 900 for one group. Rows
                        // are grouped by date, voucher, credit account, both tax rates and both
                        // accounts' Misc values. The join to accounttype keeps only sales whose
                        // credit account has a type row.
                        string strSQL = "SELECT dbo.Sales.date," +
                            "dbo.Sales.vnum,dbo.Sales.credit," +
                            " SUM(Sales.price)- sum(sales.discount) - sum(sales.royality) - sum(sales.comm) as price, " +
                            " dbo.Sales.ratestx,dbo.Sales.Addstxrate," +
                            " dbo.AccountMaster.Misc AS misc,AccountMaster_1.Misc AS Pmisc,  " +
                            " sum(Sales.discount), sum(Sales.royality), sum(Sales.comm) " +
                            "FROM dbo.AccountMaster INNER JOIN dbo.Sales ON dbo.AccountMaster.codeNo = dbo.Sales.CREDIT " +
                            " INNER JOIN dbo.AccountMaster AccountMaster_1 ON dbo.Sales.DEBIT = AccountMaster_1.codeNo " +
                            " INNER JOIN  accounttype a ON a.codeno = sales.credit" +
                            " where dbo.sales.DATE >= ? and dbo.sales.DATE <= ?" +
                            " GROUP BY dbo.Sales.date,dbo.Sales.vnum,dbo.Sales.credit,dbo.Sales.ratestx,dbo.Sales.Addstxrate, " +
                            " AccountMaster.Misc, AccountMaster_1.Misc " +
                            " order by dbo.sales.DATE, vnum";

                        // Only the fill is guarded in this case. If the query throws, the message
                        // is shown and the report is still built and bound from dsT as it stands,
                        // so the viewer's report is replaced. Exceptions from the report steps
                        // below this block are not caught inside this case.
                        try
                        {
                            System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL, FrontClass.dbConnection);
                            da.SelectCommand.Parameters.AddWithValue("?", fromDate);
                            da.SelectCommand.Parameters.AddWithValue("?", toDate);
                            da.Fill(dsT, "SOS");
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        Stat_of_Sale rptStatOfSale = new Stat_of_Sale();
                        TextObject txtfd = (TextObject)rptStatOfSale.Section1.ReportObjects["from"];
                        txtfd.Text = this.CtrlDTFrom.Value.ToShortDateString();
                        TextObject txttd = (TextObject)rptStatOfSale.Section1.ReportObjects["to"];
                        txttd.Text = this.CtrlDTTo.Value.ToShortDateString();
                        rptStatOfSale.SetDataSource(dsT);
                        this.CRViewer.ReportSource = rptStatOfSale;


                        break;
                    }
				case "IncomeTaxPurchase": //For Input_Tax 
				{
					try
					{
						System.Data.DataSet dsT = new System.Data.DataSet();
						// Price is summed per invoice, date, tax rates, debit account and purchase
						// type. The type column is 'Y' when the debit account belongs to an
						// AccountMaster name starting with Paper, and null otherwise, because the
						// inner SELECT then returns no row. Purchases whose debit account has no
						// Accounttype row are dropped.
						string strSQL= " SELECT dbo.Purchase.Inv, dbo.Purchase.Date, SUM(dbo.Purchase.Price) AS Price, " +
	                        "dbo.Purchase.RateStx, dbo.Purchase.AddStxRate, dbo.Purchase.DebitAccount,(SELECT 'Y' AS type WHERE DebitAccount IN  (SELECT codeNo FROM AccountMaster WHERE Name like 'Paper%'))AS type, a.PurType " +
							" FROM dbo.Purchase INNER JOIN dbo.Accounttype a ON a.codeNo = dbo.Purchase.DebitAccount " +
							" where Purchase.Date >= ?" + 
							" and Purchase.Date <= ?" +
							" GROUP BY dbo.Purchase.Date, dbo.Purchase.Inv, dbo.Purchase.RateStx, " +
							"dbo.Purchase.AddStxRate, dbo.Purchase.DebitAccount,  a.PurType " +
							"ORDER BY Purchase.Date, Purchase.Inv";
					
						System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL,FrontClass.dbConnection);
						da.SelectCommand.Parameters.AddWithValue("?", fromDate);
						da.SelectCommand.Parameters.AddWithValue("?", toDate);
						da.Fill(dsT,"InputTaxPurchase");

						Input_Tax rptInputTax = new Input_Tax();
					    TextObject txtfd = (TextObject) rptInputTax.Section1.ReportObjects["from"];
						txtfd.Text = this.CtrlDTFrom.Value.ToShortDateString();
						TextObject txttd = (TextObject) rptInputTax.Section1.ReportObjects["to"];
						txttd.Text = this.CtrlDTTo.Value.ToShortDateString();
						rptInputTax.SetDataSource(dsT);
						this.CRViewer.ReportSource= rptInputTax;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"Error");
					}
					break;
				}
				case "Sale":
				{
					try
					{
						System.Data.DataSet dsT = new System.Data.DataSet();
						// Returns every sales line with all its columns, plus the debit and credit
						// account names; a line whose DEBIT or CREDIT has no AccountMaster row is
						// left out.
						string strSQL= "SELECT A.*, B.Name AS DebitName, C.Name AS CreditName " +
							" FROM Sales A INNER JOIN AccountMaster B ON A.DEBIT = B.codeNo INNER JOIN AccountMaster C ON A.CREDIT = C.codeNo " +
							" where A.Date >= ?" + 
							" and A.Date <= ? order by A.Date,A.VNum";						
						System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL,FrontClass.dbConnection);
						da.SelectCommand.Parameters.AddWithValue("?", fromDate);
						da.SelectCommand.Parameters.AddWithValue("?", toDate);
						da.Fill(dsT,"Sales");
						NorreLix.SalesRegisterN rptSales = new SalesRegisterN(); 
						TextObject txtfd = (TextObject) rptSales.Section1.ReportObjects["from"];
						txtfd.Text = this.CtrlDTFrom.Value.ToShortDateString();
						TextObject txttd = (TextObject) rptSales.Section1.ReportObjects["to"];
						txttd.Text = this.CtrlDTTo.Value.ToShortDateString();
						rptSales.SetDataSource(dsT);
						this.CRViewer.ReportSource= rptSales;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"Error");
					}
					break;
				}
				case "Purchase":
				{
					try
					{	                    
						System.Data.DataSet dsT = new System.Data.DataSet();
						// The LEFT JOIN keeps purchases whose credit account has no
						// CompanyFirstDetail row, and their StxRegNo comes back null. The two
						// inner joins still drop purchases whose debit or credit account is
						// unknown.
						string strSQL = "SELECT Purchase.Inv,Purchase.Date, Purchase.VNum, Purchase.Rate, Purchase.Qty, Purchase.Pieces, "+
											"Purchase.Price, Purchase.Amount, Purchase.RateStx, Purchase.Stx, Purchase.AddStxRate, "+
											"Purchase.ExciseDuty, Purchase.IE, AccountMaster_1.Name AS CreditName, AccountMaster.Name AS DebitName, "+
											"Purchase.DebitAccount, Purchase.CreditAccount, AccountMaster_1.codeNo, AccountMaster.codeNo AS Expr1, CompanyDetails.StxRegNo "+
											"FROM Purchase INNER JOIN AccountMaster ON Purchase.DebitAccount = AccountMaster.codeNo "+
											"INNER JOIN AccountMaster AccountMaster_1 ON Purchase.CreditAccount = AccountMaster_1.codeNo "+
											"LEFT JOIN CompanyFirstDetail CompanyDetails ON AccountMaster_1.codeNo =  CompanyDetails.code "+
											"where Purchase.Date >= ? and Purchase.Date <= ? order by Purchase.Date,Purchase.Inv";	
						System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL,FrontClass.dbConnection);
						da.SelectCommand.Parameters.AddWithValue("?", fromDate);
						da.SelectCommand.Parameters.AddWithValue("?", toDate);
						da.Fill(dsT,"Purchase");
						Purchase_registerN rptPurchase = new Purchase_registerN(); 
						TextObject txtfd = (TextObject) rptPurchase.Section1.ReportObjects["from"];
						txtfd.Text = this.CtrlDTFrom.Value.ToShortDateString();
						TextObject txttd = (TextObject) rptPurchase.Section1.ReportObjects["to"];
						txttd.Text = this.CtrlDTTo.Value.ToShortDateString();
						rptPurchase.SetDataSource(dsT);
						this.CRViewer.ReportSource= rptPurchase;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"ERROR");
					}
					break;
				}
				case "SalesRegister":
				{
					try
					{
						System.Data.DataSet dsT = new System.Data.DataSet();
						// One row per date, voucher, debit and credit pair: amounts are summed and
						// tax rates are averaged over the lines. The query sets no ORDER BY, so it
						// imposes no row order.
						string strSQL= "SELECT A.[DATE], A.vnum, A.DEBIT, B.Name AS DebitName, A.CREDIT, C.Name AS CreditName, " +
							" SUM(A.price) AS price, AVG(A.RateStx) AS RateStx, SUM(A.STX) AS STX, AVG(A.addSTXRate) AS addSTXRate, SUM(A.AMOUNT) AS Amount, " +
							" SUM(A.royality) AS royality, SUM(A.discount) AS discount, SUM(A.comm) AS comm " +
							" FROM Sales A INNER JOIN AccountMaster B ON A.DEBIT = B.codeNo INNER JOIN " +
							" AccountMaster C ON A.CREDIT = C.codeNo Where A.Date >= ?" + 
							" and A.Date <= ?" + 
							" GROUP BY A.[DATE], A.vnum, A.DEBIT, B.Name, A.CREDIT, C.Name";	
							
						System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(strSQL,FrontClass.dbConnection);
						da.SelectCommand.Parameters.AddWithValue("?", fromDate);
						da.SelectCommand.Parameters.AddWithValue("?", toDate);
						da.Fill(dsT,"SalesRegister");
						NorreLix.CRSalesRegisterNew rptSalesRegister = new CRSalesRegisterNew(); 
						// This report takes a single "heading" text object that holds the whole
						// range, not separate "from" and "to" objects; the dates use the current
						// culture's short date format.
						TextObject txtHeading = (TextObject) rptSalesRegister.Section1.ReportObjects["heading"];
						txtHeading.Text = "Sales Register From " + this.CtrlDTFrom.Value.ToShortDateString() + " to "+ this.CtrlDTTo.Value.ToShortDateString();
						rptSalesRegister.SetDataSource(dsT);
						this.CRViewer.ReportSource= rptSalesRegister;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"ERROR");
					}
					break;
				}
			}
			// ReportSource differs from shownBefore only when a case reached its assignment. After
			// a caught error or an unknown type, the two are the same object, so the report still
			// on screen is kept. The first click finds no earlier report, and shownBefore is null.
			if (shownBefore != null && shownBefore != this.CRViewer.ReportSource)
				shownBefore.Dispose();

		}
	}
}
