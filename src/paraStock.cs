/*
 * Opens a stock ledger report for one stock item. On load, a combo box is filled with "name size
 * weight:code" entries from Stock. The button checks the typed text against that list, then
 * queries Inventory movements for the code after the colon. Each movement is joined to the issue
 * slip, requisition, docket and party it traces back to. The rows are shown in a StockLedger
 * report inside a new Form1 window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
namespace NorreLix
{
	/// <summary>
	/// paraStock.
	/// </summary>
	public class paraStock : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdRep;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public paraStock()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(paraStock));
			this.cmdRep = new System.Windows.Forms.Button();
			this.cmbName = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdRep
			// 
			this.cmdRep.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdRep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdRep.Location = new System.Drawing.Point(328, 88);
			this.cmdRep.Name = "cmdRep";
			this.cmdRep.Size = new System.Drawing.Size(88, 24);
			this.cmdRep.TabIndex = 1;
			this.cmdRep.Text = "View Report";
			this.cmdRep.Click += new System.EventHandler(this.cmdRep_Click);
			// 
			// cmbName
			// 
			this.cmbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbName.Location = new System.Drawing.Point(32, 48);
			this.cmbName.Name = "cmbName";
			this.cmbName.Size = new System.Drawing.Size(384, 24);
			this.cmbName.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Stock Account Name";
			// 
			// paraStock
			// 
			this.AcceptButton = this.cmdRep;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(432, 133);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.cmbName,
																		  this.cmdRep});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "paraStock";
			this.Text = "Stock Ledger";
			this.Load += new System.EventHandler(this.paraStock_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void paraStock_Load(object sender, System.EventArgs e)
		{
			OleDbDataReader myReader = null;
			try
			{
				// ISNULL turns a missing size or weight into "-", so GetString does not meet a
				// null in those columns. A null name or StockAcc still throws, and filling stops
				// at that row.
				string SelStrstockfill="SELECT StockAcc, [name], ISNULL([SIZE], '-'), ISNULL([weight], '-') FROM STOCK ORDER BY [name]";
				string ItemName="";
				OleDbCommand myCommand = new OleDbCommand(SelStrstockfill, FrontClass.dbConnection);
				myReader = myCommand.ExecuteReader();
				while(myReader.Read())
				{									
					ItemName=myReader.GetString(1).Trim()+ " " + myReader.GetString(2).Trim () + " " + myReader.GetString(3).Trim () + ":" + myReader.GetString(0).Trim(); 
					cmbName.Items.Add(ItemName);
				}
				myReader.Close();
			}
			catch(Exception Ex)
			{
				if (myReader != null)
					myReader.Close();
				MessageBox.Show(Ex.Message,"Error");
			}
		}

		private void cmdRep_Click(object sender, System.EventArgs e)
		{
			try
			{	
				// FindStringExact ignores case; text that matches no loaded entry is rejected
				// before any query runs.
				if (cmbName.FindStringExact(cmbName.Text.Trim())==-1)
				{
					MessageBox.Show("invalid Stock Name","Error");
					cmbName.Focus();
					return;
				}

				
				DataSet StockReportData=new DataSet();

				// The full outer joins keep inventory rows that have no issue slip chain; for
				// those rows RqNo becomes a blank and the docket and party columns stay null. The
				// WHERE on StockACC then keeps only the chosen item's rows.
				string strsql="SELECT STOCKACC.StockACC, STOCKACC.name, STOCKACC.OpeningStock, STOCKACC.[Size], STOCKACC.weight, Inventory.VNum, ISNULL(IssueSlipMaster.RqNo, ' ') AS RqNo, "+
                                "Inventory.Qty, Inventory.[Date], Inventory.PR, Inventory.Description, STOCKACC.Unit, "+
								"Inventory.codeNo,  RequisitionSlipMaster.DocketNo, DocketMaster.OrderDesc, AccountMaster.Name AS PartyName "+
							    " FROM IssueSlipMaster INNER JOIN "+
								"RequisitionSlipMaster ON IssueSlipMaster.RqNo = RequisitionSlipMaster.RqNo INNER JOIN "+
								"DocketMaster ON RequisitionSlipMaster.DocketNo = DocketMaster.FD INNER JOIN "+
								"AccountMaster ON DocketMaster.Party_Code = AccountMaster.codeNo FULL OUTER JOIN"+
								" Inventory ON IssueSlipMaster.IssueSlipNumber = Inventory.VNum FULL OUTER JOIN" +
								" Stock STOCKACC ON Inventory.codeNo = STOCKACC.StockACC WHERE (STOCKACC.StockACC=?)" +
								" ORDER BY Inventory.Date";

				OleDbDataAdapter myDataAdapter=new OleDbDataAdapter(strsql,FrontClass.dbConnection);
				// Takes six characters after the last colon. For example, "Pipe 2in 5kg:123456"
				// gives "123456".
				myDataAdapter.SelectCommand.Parameters.AddWithValue("?", cmbName.Text.Substring(cmbName.Text.LastIndexOf(":")+1,6));
				myDataAdapter.Fill(StockReportData,"StockLedger");
				
				// The window is shown before the report is built. If the report constructor or
				// SetDataSource then fails, the window stays open with no report, and the error is
				// still reported by the catch.
				Form1 F1=new Form1 ();
				F1.MdiParent=MainForm.ActiveForm;
				F1.Show();

				StockLedger Report=new StockLedger();
				Report.SetDataSource(StockReportData);
				
				F1.CRViewer1.ReportSource=Report;
			}
			catch(Exception Ex)
			{
				MessageBox.Show (Ex.Message,"ERROR");
			}
		}
	}
}
