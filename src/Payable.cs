/*
 * Produces a bills-payable report for one party code, which is either typed in or picked through a
 * lookup dialog. Three queries fill one DataSet: the account row, the party's credit ledger
 * entries grouped by date and voucher, and the party's total debits. The total debits are then
 * applied to the credit entries in date order to work out how much of each is still outstanding.
 * The DataSet is shown through a CRAllPayabl report in a new Form1 window.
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
	/// Payable.
	/// </summary>
	public class Payable : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.Button cmdAccept;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button cmdLookup;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Payable()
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
			System.Resources.ResourceManager resources = 
			new System.Resources.ResourceManager(typeof(Payable));
			this.cmdAccept = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.cmdLookup = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdAccept
			// 
			this.cmdAccept.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdAccept.Location = new System.Drawing.Point(144, 64);
			this.cmdAccept.Name = "cmdAccept";
			this.cmdAccept.Size = new System.Drawing.Size(88, 24);
			this.cmdAccept.TabIndex = 1;
			this.cmdAccept.Text = "Show";
			this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Party Code";
			// 
			// txtCode
			// 
			this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCode.Location = new System.Drawing.Point(96, 33);
			this.txtCode.MaxLength = 6;
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(88, 20);
			this.txtCode.TabIndex = 0;
			this.txtCode.Text = "";
			// 
			// cmdLookup
			// 
			this.cmdLookup.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdLookup.Location = new System.Drawing.Point(192, 32);
			this.cmdLookup.Name = "cmdLookup";
			this.cmdLookup.Size = new System.Drawing.Size(40, 23);
			this.cmdLookup.TabIndex = 77;
			this.cmdLookup.Text = " >>";
			this.cmdLookup.Click += new System.EventHandler(this.cmdLookup_Click);
			// 
			// Payable
			// 
			this.AcceptButton = this.cmdAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(256, 101);
			this.Controls.Add(this.cmdLookup);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdAccept);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Payable";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Payable";
			this.Load += new System.EventHandler(this.Payable_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdAccept_Click(object sender, System.EventArgs e)
		{
			try
			{
				int i;
				DataSet ds = new DataSet();

                string cmdText = " Select * from AccountMaster where CodeNo" +
                               "  = ?";

				OleDbDataAdapter myDataAdapter=new OleDbDataAdapter(cmdText,FrontClass.dbConnection);
				myDataAdapter.SelectCommand.Parameters.AddWithValue("?", txtCode.Text.Trim());
				myDataAdapter.Fill(ds,"Acc");
				
				//*Bill payable
				cmdText="SELECT [DATE], VR AS vnum, ACC AS CreditAccount, SUM(AmountCredit) AS Amount, CAST(0 AS float) AS Bill "+
						" FROM Ledger WHERE  acc=? and "+ 
						"  AmountCredit>0 AND (ACC LIKE '1%')  GROUP BY [DATE], VR, ACC ORDER BY [DATE],VNUM";
				myDataAdapter = new OleDbDataAdapter(cmdText,FrontClass.dbConnection);
				myDataAdapter.SelectCommand.Parameters.AddWithValue("?", txtCode.Text.Trim());
				myDataAdapter.Fill(ds,"AllPurchases");
				
				cmdText="SELECT ACC,ISNULL(SUM(amountDebit), 0) as payment FROM ledger where acc = ? group by ACC";
				myDataAdapter = new OleDbDataAdapter(cmdText,FrontClass.dbConnection);
				myDataAdapter.SelectCommand.Parameters.AddWithValue("?", txtCode.Text.Trim());
				myDataAdapter.Fill(ds,"AllPayments");
				
				// the purchase cal
				DataColumn[] PrimaryKeyColumns = new DataColumn[1];
				// Keying AllPayments on ACC lets Rows.Find locate the party's payment total for
				// each purchase row.
				PrimaryKeyColumns[0] = ds.Tables["AllPayments"].Columns["ACC"];
				ds.Tables["AllPayments"].PrimaryKey = PrimaryKeyColumns;

				
				i=0;
				double payment=0;
				
				// The payment total is used up purchase by purchase and written back each time, so
				// each row sees only what is left after the earlier ones. Example: payments of 500
				// against purchases of 300, 400 and 200 leave remainders of 200, -200 and -400,
				// which give bills of 0, 200 and 200.
				while(i < ds.Tables["AllPurchases"].Rows.Count)
				{
					payment=(double.Parse(ds.Tables["AllPayments"].Rows.Find(ds.Tables["AllPurchases"].Rows[i]["CreditAccount"])["payment"].ToString()));
					payment = payment - double.Parse(ds.Tables["AllPurchases"].Rows[i]["amount"].ToString());
					ds.Tables["AllPayments"].Rows.Find(ds.Tables["AllPurchases"].Rows[i]["CreditAccount"])["payment"] = payment;
					
					// A positive remainder means this purchase is fully covered. Otherwise the
					// bill is the shortfall, capped at the purchase amount.
					if (payment >0)
					{
						ds.Tables["AllPurchases"].Rows[i]["bill"]="0";
					}
					// if purchase avlue is less than payment value
					else if (double.Parse(ds.Tables["AllPurchases"].Rows[i]["Amount"].ToString()) < (0-payment))
					{
						ds.Tables["AllPurchases"].Rows[i]["bill"]=ds.Tables["AllPurchases"].Rows[i]["Amount"];
					}
					else
						ds.Tables["AllPurchases"].Rows[i]["bill"]=0- payment;
					i=i+1;
				}

				//*Crystal
				CRAllPayabl SelReport = new	CRAllPayabl();

				// The next line reads the "Acc" table as "ACC", which works because DataSet table
				// names match regardless of case here. An unknown code leaves that table empty, so
				// Rows[0] throws and the catch reports the code as not found.
				SelReport.SetDataSource(ds);
				((CrystalDecisions.CrystalReports.Engine.TextObject)(SelReport.Section1.ReportObjects["txtParty"])).Text=txtCode.Text.Trim() + "     " + ds.Tables["ACC"].Rows[0]["name"].ToString(); 
				
				Form1 F1=new Form1();
				F1.MdiParent=MainForm.ActiveForm;
				F1.Show();
			SelReport.Section1.ReportObjects["txtParty"].ObjectFormat.EnableSuppress = false; 
				
				SelReport.Section6.SectionFormat.EnableSuppress = true;
				SelReport.Section4.SectionFormat.EnableSuppress = true;
				
				F1.CRViewer1.ReportSource=SelReport;
				F1.CRViewer1.Show();
			}
			catch(Exception Ex)
			{
				MessageBox.Show("Code Not Found \n"+Ex.Message);
			}
		}

		private void Payable_Load(object sender, System.EventArgs e)
		{
			this.Parent.Refresh();
		}

		private void cmdLookup_Click(object sender, System.EventArgs e)
		{
			NameList nameList = new NameList("select name,codeno as Code from accountMaster where codeno like '1%'",cmdLookup);
			nameList.ShowDialog();
			try
			{
				// The second '|'-separated field of completeID is taken as the code. If there is
				// no '|', the index throws and the empty catch leaves txtCode unchanged.
				if(nameList.id !="")
					txtCode.Text = nameList.completeID.Split(new char[]{'|'})[1].Trim();
			}
			catch{}
		}
		
	}
}
