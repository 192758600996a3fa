/*
 * Builds a daily activity Crystal report for the date chosen in ctrlDate. One click runs five
 * parameterized queries: delivery chalans, dockets, sales, purchases and issue slips. Each query
 * keeps only rows dated that day and fills its own DataSet, which is attached to the matching
 * named subreport. The header date is then set and the report is shown in a new viewer form. Show
 * is also the form's AcceptButton, so Enter triggers it, and this form stays open after the report
 * appears.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
namespace NorreLix
{
	/// <summary>
	/// Summary description for ParaDaily.
	/// </summary>
	public class ParaDaily : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.Label HeadingLbl;
		private System.Windows.Forms.Button cmdShow;
		private System.ComponentModel.Container components = null;
		DateTimePicker ctrlDate;
		public ParaDaily()
		{
			InitializeComponent();
		}


		protected override void Dispose( bool disposing )
		{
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParaDaily));
			this.HeadingLbl = new System.Windows.Forms.Label();
			this.ctrlDate = new System.Windows.Forms.DateTimePicker();
			this.cmdShow = new System.Windows.Forms.Button();
			this.SuspendLayout();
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
			this.HeadingLbl.TabIndex = 29023;
			this.HeadingLbl.Text = "Daily Activity Report";
			this.HeadingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.HeadingLbl.Click += new System.EventHandler(this.HeadingLbl_Click);
			// 
			// ctrlDate
			// 
			this.ctrlDate.CustomFormat = "dd/MM/yyyy";
			this.ctrlDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ctrlDate.Location = new System.Drawing.Point(32, 58);
			this.ctrlDate.Name = "ctrlDate";
			this.ctrlDate.Size = new System.Drawing.Size(96, 20);
			this.ctrlDate.TabIndex = 29024;
			this.ctrlDate.Value = new System.DateTime(2008, 11, 17, 0, 0, 0, 0);
			this.ctrlDate.ValueChanged += new System.EventHandler(this.ctrlDate_ValueChanged);
			// 
			// cmdShow
			// 
			this.cmdShow.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdShow.Location = new System.Drawing.Point(176, 56);
			this.cmdShow.Name = "cmdShow";
			this.cmdShow.Size = new System.Drawing.Size(104, 24);
			this.cmdShow.TabIndex = 29025;
			this.cmdShow.Text = "Show";
			this.cmdShow.UseVisualStyleBackColor = false;
			this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
			// 
			// ParaDaily
			// 
			this.AcceptButton = this.cmdShow;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(304, 101);
			this.Controls.Add(this.cmdShow);
			this.Controls.Add(this.ctrlDate);
			this.Controls.Add(this.HeadingLbl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParaDaily";
			this.Text = "Daily Report";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// No try/catch here. A failing query throws out of the click before the viewer form
		/// opens.
		/// </summary>
		private void cmdShow_Click(object sender, System.EventArgs e)
		{
			// The date is converted once and bound as the same value in every query below, so all
			// five sections cover the same day.
			string strDate=FrontClass.getDate(ctrlDate.Value);
			Daily objCrystalReport=new Daily();

			/////////////////////////////////////////////////////////Delivery Chalan//////////////////////////////////////////////////////////
			DataSet chalanDataSet=new DataSet();
			// Joins each chalan header to its lines by AdviceNo, each line to its docket by sno,
			// and the docket's product code to AccountMaster for the name. The inner joins drop
			// any line that lacks one of these links.
			string query_chalan="SELECT DeleiveryChalanMaster.AdviceNo, DeleiveryChalanMaster.FD, DeleiveryChalanMaster.Date, DeleiveryChalanMaster.address, Docket.ProdCode, AccountMaster.Name, DeleiveryChalan.descrip, DeleiveryChalan.Qty" +
				"\tFROM DeleiveryChalanMaster INNER JOIN DeleiveryChalan ON " +
				"\tDeleiveryChalanMaster.AdviceNo = DeleiveryChalan.AdviceNo INNER JOIN Docket ON DeleiveryChalan.sno = Docket.sno INNER JOIN AccountMaster ON Docket.ProdCode = AccountMaster.codeNo " +
				" where DeleiveryChalanMaster.Date = ? order by DeleiveryChalanMaster.Date,DeleiveryChalanMaster.AdviceNo ";
													
			OleDbDataAdapter chalanAdap=new OleDbDataAdapter(query_chalan,FrontClass.dbConnection);
			// OleDb binds parameters by position, so the "?" name is only a label. Each query has
			// exactly one placeholder, filled by this single value.
			chalanAdap.SelectCommand.Parameters.AddWithValue("?",strDate);
			chalanAdap.Fill(chalanDataSet,"ChalanRegister");
			// OpenSubreport finds the subreport by name, and each subreport gets its own DataSet
			// holding a single table.
			objCrystalReport.OpenSubreport("DelChalan").SetDataSource(chalanDataSet);	
			//////////////////////////////////////////////////////Dockets//////////////////////////////////////////////////////////////////
			string query_Docket = "SELECT dbo.Docket.sno, dbo.Docket.FD, dbo.DocketMaster.Date AS Docket_date, " +
				"  dbo.DocketMaster.OrderDesc, dbo.Docket.ProdCode, dbo.AccountMaster.Name, dbo.Docket.ProdDesc, " +
				"  dbo.Docket.Qty AS Qty_ordered, dbo.Docket.Balance, dbo.Docket.unit FROM dbo.Docket INNER JOIN  " +
				"dbo.AccountMaster ON dbo.Docket.ProdCode = dbo.AccountMaster.codeNo INNER JOIN " +
				"dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD where dbo.DocketMaster.Date =?  order by dbo.DocketMaster.Date"; 


			
			// Docket lines reach their header through FD and their product name through
			// AccountMaster. The dbo prefix only qualifies the table owner.
			DataSet docketDataSet = new DataSet();
			OleDbDataAdapter docketAdap = new OleDbDataAdapter(query_Docket,FrontClass.dbConnection);
			docketAdap.SelectCommand.Parameters.AddWithValue("?",strDate);
			docketAdap.Fill(docketDataSet,"DocketRegister");
			objCrystalReport.OpenSubreport("Dockets").SetDataSource(docketDataSet);	
			////////////////////////////////////////////////////////Sales////////////////////////////////////////////////////////////////
			DataSet salesDataSet=new DataSet();
			// AccountMaster is joined twice, under aliases B and C, so one sales row carries both
			// the debit and the credit account names.
			string query_sales= "SELECT A.*, B.Name AS DebitName, C.Name AS CreditName FROM Sales A INNER JOIN AccountMaster B ON A.DEBIT = B.codeNo " +
				"INNER JOIN AccountMaster C ON A.CREDIT = C.codeNo where A.date=? order by A.Date "; 
			OleDbDataAdapter salesAdap=new OleDbDataAdapter(query_sales,FrontClass.dbConnection);
			salesAdap.SelectCommand.Parameters.AddWithValue("?",strDate);
			salesAdap.Fill(salesDataSet,"Sales");
            objCrystalReport.OpenSubreport("Sales").SetDataSource(salesDataSet);
			/////////////////////////////////////////////////Purchase/////////////////////////////////////////////////////////////
			DataSet purDataSet=new DataSet();
			// Uses the same double join as sales: AccountMaster_1 supplies the credit name and the
			// unaliased table supplies the debit name. INV is returned as VNum.
			string query_pur="SELECT Purchase.Date, Purchase.INV AS VNum, Purchase.Rate, Purchase.Qty, Purchase.Pieces, Purchase.Price," +
				" Purchase.Amount, Purchase.RateStx, Purchase.Stx, Purchase.AddStxRate, Purchase.ExciseDuty, Purchase.IE," +
				" AccountMaster_1.Name AS CreditName, AccountMaster.Name AS DebitName, Purchase.DebitAccount, Purchase.CreditAccount," +
				" AccountMaster_1.codeNo, AccountMaster.codeNo AS Expr1 FROM Purchase INNER JOIN AccountMaster ON Purchase.DebitAccount = AccountMaster.codeNo" +
				" INNER JOIN AccountMaster AccountMaster_1 ON Purchase.CreditAccount = AccountMaster_1.codeNo where purchase.date =? order by purchase.date";
			OleDbDataAdapter purAdap=new OleDbDataAdapter(query_pur,FrontClass.dbConnection);
			purAdap.SelectCommand.Parameters.AddWithValue("?",strDate);
			purAdap.Fill(purDataSet,"Purchase");
            objCrystalReport.OpenSubreport("Purchases").SetDataSource(purDataSet);
			///////////////////////////////////////////////Issue////////////////////////////////////////////////////////////
			DataSet issueDataSet=new DataSet();
			// Item names come from Stock, matched on StockACC, rather than from AccountMaster.
			string query_issue="SELECT IssueSlipMaster.IssueSlipNumber, IssueSlipMaster.RqNo,IssueSlipMaster.Date," +
				"IssueSlip.ItemCode, Stock.name, IssueSlip.Quantity " +
				"FROM IssueSlipMaster INNER JOIN IssueSlip ON IssueSlipMaster.IssueSlipNumber = IssueSlip.IssueSlipNumber " +
				" INNER JOIN Stock ON  IssueSlip.ItemCode = Stock.StockACC " +
				" where IssueSlipMaster.Date =? " +
				" order by IssueSlipMaster.Date,IssueSlipMaster.IssueSlipNumber ";
			
			OleDbDataAdapter issueAdap=new OleDbDataAdapter(query_issue,FrontClass.dbConnection);
			issueAdap.SelectCommand.Parameters.AddWithValue("?",strDate);
			issueAdap.Fill(issueDataSet,"IssueRegister");
			objCrystalReport.OpenSubreport("IssueRegister").SetDataSource(issueDataSet);
			/////////////////////////////////////////////////////////Date////////////////////////////////////////////////////////
			((TextObject)objCrystalReport.Section1.ReportObjects["txtDateSec1"]).Text=ctrlDate.Value.Day .ToString() +"/" + ctrlDate.Value.Month.ToString() +"/" + ctrlDate.Value.Year.ToString();
			
			// The header date set just above is built from Day, Month and Year without padding.
			// Day 5 of month 3 prints as 5/3/ followed by the year, while the picker itself
			// displays dd/MM/yyyy.
			Form1 frmrep= new Form1();
            // The form active at the moment of the click becomes the viewer's MDI parent.
            // MdiParent accepts only a form whose IsMdiContainer is true.
            frmrep.MdiParent = Form.ActiveForm;
			frmrep.Show();
			// The report source is assigned after Show, so the viewer form is already on screen
			// when the report is handed to it.
			frmrep.CRViewer1.ReportSource=objCrystalReport;		
			frmrep.CRViewer1.Show();

		}

		private void HeadingLbl_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// The picker's value is read only when Show is clicked, so nothing needs to happen here.
		/// </summary>
		private void ctrlDate_ValueChanged(object sender, EventArgs e)
		{

		}


	}
}
