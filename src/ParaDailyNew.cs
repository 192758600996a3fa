/*
 * Builds a one-day activity report. The Show button runs five date-filtered queries over the
 * shared connection in FrontClass: delivery challans, dockets, sales, purchases and issue slips.
 * Each query fills its own DataSet, and each DataSet is handed to the matching named subreport of
 * a new Daily report. The heading text object then gets the picked date, and only after that is
 * the report set as the viewer's source. The date picker is the only input, and each click builds
 * a fresh report.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace NorreLix
{
	/// <summary>
	/// Daily Activity Report
	/// </summary>
	public class ParaDailyNew : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdShow;
        /// <summary>
        /// Its Value feeds both the query parameter and the heading text; the dd/MM/yyyy custom
        /// format only changes what the user sees.
        /// </summary>
        private System.Windows.Forms.DateTimePicker ctrlDate;
		private System.Windows.Forms.Label HeadingLbl;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ParaDailyNew()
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
			// Child components are released only when disposing is true, that is, on an explicit
			// Dispose call.
			if( disposing )
			{
				if(components != null)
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
			this.cmdShow = new System.Windows.Forms.Button();
			this.ctrlDate = new System.Windows.Forms.DateTimePicker();
			this.HeadingLbl = new System.Windows.Forms.Label();
			this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// cmdShow
			// 
			this.cmdShow.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdShow.Location = new System.Drawing.Point(144, 56);
			this.cmdShow.Name = "cmdShow";
			this.cmdShow.Size = new System.Drawing.Size(104, 24);
			this.cmdShow.TabIndex = 29028;
			this.cmdShow.Text = "Show";
			this.cmdShow.UseVisualStyleBackColor = false;
			this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
			// 
			// ctrlDate
			// 
			this.ctrlDate.CustomFormat = "dd/MM/yyyy";
			this.ctrlDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ctrlDate.Location = new System.Drawing.Point(32, 56);
			this.ctrlDate.Name = "ctrlDate";
			this.ctrlDate.Size = new System.Drawing.Size(96, 20);
			this.ctrlDate.TabIndex = 29027;
			this.ctrlDate.Value = new System.DateTime(2008, 11, 17, 0, 0, 0, 0);
			// 
			// HeadingLbl
			// 
			this.HeadingLbl.AutoSize = true;
			this.HeadingLbl.BackColor = System.Drawing.Color.Transparent;
			this.HeadingLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HeadingLbl.ForeColor = System.Drawing.SystemColors.WindowText;
			this.HeadingLbl.Location = new System.Drawing.Point(8, 8);
			this.HeadingLbl.Name = "HeadingLbl";
			this.HeadingLbl.Size = new System.Drawing.Size(205, 25);
			this.HeadingLbl.TabIndex = 29026;
			this.HeadingLbl.Text = "Daily Activity Report";
			this.HeadingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CRViewer
			// 
			this.CRViewer.ActiveViewIndex = -1;
			this.CRViewer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
			this.CRViewer.BackColor = System.Drawing.Color.Gainsboro;
			this.CRViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CRViewer.DisplayGroupTree = false;
			this.CRViewer.Location = new System.Drawing.Point(0, 96);
			this.CRViewer.Name = "CRViewer";
			this.CRViewer.SelectionFormula = "";
			this.CRViewer.ShowGroupTreeButton = false;
			this.CRViewer.ShowTextSearchButton = false;
			this.CRViewer.Size = new System.Drawing.Size(804, 464);
			this.CRViewer.TabIndex = 29029;
			this.CRViewer.ViewTimeSelectionFormula = "";
			// 
			// ParaDailyNew
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(804, 557);
			this.Controls.Add(this.CRViewer);
			this.Controls.Add(this.cmdShow);
			this.Controls.Add(this.ctrlDate);
			this.Controls.Add(this.HeadingLbl);
			this.Name = "ParaDailyNew";
			this.Text = "Activity Report";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// All queries run synchronously on the UI thread. An exception from any Fill or subreport
		/// lookup is not handled here, so the new report is never assigned and the viewer keeps
		/// showing the previous one.
		/// </summary>
		private void cmdShow_Click(object sender, System.EventArgs e)
		{
			// This one string is bound to all five queries, so every section of the report covers
			// the same day.
			string strDate=FrontClass.getDate(ctrlDate.Value);
			Daily Daily1=new Daily();
			DataSet DeliveryChalan = new DataSet();
			
			// Because of the inner joins, a challan line appears only if its docket and that
			// docket's product account also exist.
			string SelStrChalan = "SELECT DeleiveryChalanMaster.AdviceNo, DeleiveryChalanMaster.FD, DeleiveryChalanMaster.Date, " + 
				" DeleiveryChalanMaster.address, Docket.ProdCode, AccountMaster.Name, DeleiveryChalan.descrip, DeleiveryChalan.Qty" +
				" FROM DeleiveryChalanMaster INNER JOIN DeleiveryChalan ON " +
				" DeleiveryChalanMaster.AdviceNo = DeleiveryChalan.AdviceNo INNER JOIN Docket ON DeleiveryChalan.sno = Docket.sno INNER JOIN AccountMaster ON Docket.ProdCode = AccountMaster.codeNo " +
				" where DeleiveryChalanMaster.Date = ?" +
				" order by DeleiveryChalanMaster.Date,DeleiveryChalanMaster.AdviceNo ";
			
			System.Data.OleDb.OleDbDataAdapter chalanAdapter=new System.Data.OleDb.OleDbDataAdapter(SelStrChalan, FrontClass.dbConnection);
			// OleDb binds parameters by position, so the "?" name is ignored and this value fills
			// the single placeholder in the WHERE clause.
			chalanAdapter.SelectCommand.Parameters.AddWithValue("?", strDate);
			chalanAdapter.Fill(DeliveryChalan, "ChalanRegister"); //CHALANREGISTER IS NAME OF SELECT QUERY
			Daily1.OpenSubreport("DelChalan").SetDataSource(DeliveryChalan); //DELCHALAN IS NAME OF CRYSTAL SUBREPORT
			
			// docket
			
			string SelStrDocket="SELECT dbo.Docket.sno, dbo.Docket.FD, dbo.DocketMaster.Date AS Docket_date,  "+
				" dbo.DocketMaster.OrderDesc, dbo.Docket.ProdCode, dbo.AccountMaster.Name, dbo.Docket.ProdDesc,  "+
				" dbo.Docket.Qty AS Qty_ordered, dbo.Docket.Balance, dbo.Docket.unit FROM dbo.Docket INNER JOIN "+
				" dbo.AccountMaster ON dbo.Docket.ProdCode = dbo.AccountMaster.codeNo INNER JOIN dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD "+
				" where dbo.DocketMaster.Date = ?  order by dbo.DocketMaster.Date";

			DataSet Dockets=new DataSet();
			
			
			System.Data.OleDb.OleDbDataAdapter docketAdapter= new System.Data.OleDb.OleDbDataAdapter(SelStrDocket, FrontClass.dbConnection);
			docketAdapter.SelectCommand.Parameters.AddWithValue("?", strDate);
			docketAdapter.Fill(Dockets,"DocketRegister");
			Daily1.OpenSubreport("Dockets").SetDataSource(Dockets);

			#region salesreport
			
			DataSet SALES=new DataSet(); 
			// AccountMaster is joined twice, under aliases B and C, so each sales row carries both
			// its debit and credit account names. A row whose DEBIT or CREDIT code has no
			// AccountMaster match is dropped.
			string SelStrSales = "SELECT A.*, B.Name AS DebitName, C.Name AS CreditName FROM Sales A INNER JOIN "+ 
				"AccountMaster B ON A.DEBIT = B.codeNo INNER JOIN AccountMaster C ON A.CREDIT = C.codeNo where A.date=? order by A.Date ";
			System.Data.OleDb.OleDbDataAdapter salesAdapter=new System.Data.OleDb.OleDbDataAdapter(SelStrSales, FrontClass.dbConnection);
			salesAdapter.SelectCommand.Parameters.AddWithValue("?", strDate);
			salesAdapter.Fill(SALES,"Sales"); 
			Daily1.OpenSubreport("Sales").SetDataSource(SALES);						
			#endregion
			
			#region PurchaseReports
			
			DataSet PurchaseData=new DataSet();
			// As with sales, the two AccountMaster joins resolve the credit and debit names. The
			// debit side's codeNo is renamed Expr1 so the two codeNo columns do not share a name.
			string SelStrPurchase="SELECT Purchase.Date, Purchase.INV AS VNum, Purchase.Rate, Purchase.Qty, Purchase.Pieces, Purchase.Price, Purchase.Amount, "+
				" Purchase.RateStx, Purchase.Stx, Purchase.AddStxRate, Purchase.ExciseDuty, Purchase.IE, AccountMaster_1.Name AS CreditName, "+ 
				" AccountMaster.Name AS DebitName, Purchase.DebitAccount, Purchase.CreditAccount, AccountMaster_1.codeNo, AccountMaster.codeNo AS Expr1 FROM  "+
				" Purchase INNER JOIN AccountMaster ON Purchase.DebitAccount = AccountMaster.codeNo INNER JOIN AccountMaster AccountMaster_1 ON "+
				" Purchase.CreditAccount = AccountMaster_1.codeNo where purchase.date = ? order by purchase.date";
			System.Data.OleDb.OleDbDataAdapter purchaseAdapter=new System.Data.OleDb.OleDbDataAdapter(SelStrPurchase, FrontClass.dbConnection);
			purchaseAdapter.SelectCommand.Parameters.AddWithValue("?", strDate);
			purchaseAdapter.Fill(PurchaseData,"Purchase");
			Daily1.OpenSubreport("Purchases").SetDataSource(PurchaseData);

			#endregion
			
			#region issueregister
			
			DataSet IssueRegisterdata=new DataSet();
			// Issue lines are matched to Stock by ItemCode = StockACC, so lines with no stock
			// record are left out.
			string SelStrIssue = "SELECT IssueSlipMaster.IssueSlipNumber, IssueSlipMaster.RqNo,IssueSlipMaster.Date,IssueSlip.ItemCode, " + 
				" Stock.name, IssueSlip.Quantity FROM  IssueSlipMaster INNER JOIN IssueSlip ON IssueSlipMaster.IssueSlipNumber = " + 
				" IssueSlip.IssueSlipNumber  INNER JOIN Stock ON  IssueSlip.ItemCode = Stock.StockACC  where IssueSlipMaster.Date = ? "+
				" order by IssueSlipMaster.Date,IssueSlipMaster.IssueSlipNumber ";
			System.Data.OleDb.OleDbDataAdapter issueAdapter=new System.Data.OleDb.OleDbDataAdapter(SelStrIssue,FrontClass.dbConnection); 
			issueAdapter.SelectCommand.Parameters.AddWithValue("?", strDate);
			issueAdapter.Fill(IssueRegisterdata,"IssueRegister");
			Daily1.OpenSubreport("IssueRegister").SetDataSource(IssueRegisterdata);				
			
			#endregion

			((CrystalDecisions.CrystalReports.Engine.TextObject)(Daily1.Section1.ReportObjects["txtDateSec1"])).Text=ctrlDate.Value.Day.ToString()+"/"+ctrlDate.Value.Month.ToString()+"/"+ctrlDate.Value.Year.ToString();

			// This is assigned last, so the viewer loads the report once all five subreports have
			// their data and the heading date is set. The report it showed before is then disposed.
			ReportDocument shownBefore = CRViewer.ReportSource as ReportDocument;
			CRViewer.ReportSource = Daily1;
			if (shownBefore != null) shownBefore.Dispose();
			CRViewer.Show();

		}
	}
}
