/*
 * Builds a profit and loss Crystal report from BalanceSheet rows joined to AccountMaster and shows
 * it in a new viewer form, titled with the text in txtTitle. Both buttons run the same steps and
 * differ only in how the account code is padded before the join. On success this form closes
 * itself. On any error it shows the message and stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
	/// <summary>
	/// Summary description for PandL.
	/// </summary>
	public class PandL : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdShow;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Button cmdDetailed;
		private System.ComponentModel.Container components = null;

		//constructor
		public PandL()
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
			this.cmdShow = new System.Windows.Forms.Button();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.cmdDetailed = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdShow
			// 
			this.cmdShow.Location = new System.Drawing.Point(216, 64);
			this.cmdShow.Name = "cmdShow";
			this.cmdShow.Size = new System.Drawing.Size(80, 24);
			this.cmdShow.TabIndex = 1;
			this.cmdShow.Text = "&Summarized";
			this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(16, 32);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(568, 20);
			this.txtTitle.TabIndex = 0;
			this.txtTitle.Text = "Profit and Loss Account for the period of ";
			this.txtTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cmdDetailed
			// 
			this.cmdDetailed.Location = new System.Drawing.Point(303, 64);
			this.cmdDetailed.Name = "cmdDetailed";
			this.cmdDetailed.Size = new System.Drawing.Size(80, 24);
			this.cmdDetailed.TabIndex = 2;
			this.cmdDetailed.Text = "&Detailed";
			this.cmdDetailed.Click += new System.EventHandler(this.cmdDetailed_Click);
			// 
			// PandL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 93);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.cmdDetailed,
            this.txtTitle,
            this.cmdShow});
			this.MaximizeBox = false;
			this.Name = "PandL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Profit and Loss";
			this.ResumeLayout(false);

		}
		#endregion
		private void cmdShow_Click(object sender, System.EventArgs e)
		{
			DataSet objDataSet=new DataSet();
	

	
			try
			{
				// Appends three zeros to ACC before matching codeNo, so ACC "12" joins on "12000".
				// The inner join drops balance rows that have no matching account.
				string queryBS="SELECT ACC+'000' as ACC,AccountMaster.Name as Name,AmountDebit AS DebitAmount,AmountCredit AS CreditAmount " +
					"FROM  BalanceSheet inner join Accountmaster on ACC+'000'=codeNo order by ACC";
					
				OleDbDataAdapter objAdapBS=new OleDbDataAdapter(queryBS,FrontClass.dbConnection);
				objAdapBS.Fill(objDataSet,"BalanceSheet");

				CRProfitLoss objCrystalReport=new CRProfitLoss();
				// Fill names the DataSet table BalanceSheet, and the whole DataSet becomes the
				// report's data source.
				objCrystalReport.SetDataSource(objDataSet);
				((TextObject)objCrystalReport.Section2.ReportObjects["Text1"]).Text=txtTitle.Text;

                Form1 objReportViewer = new Form1();
				objReportViewer.Show();

				objReportViewer.CRViewer1.ReportSource=objCrystalReport;		
				objReportViewer.CRViewer1.Show();
				// Close runs only after the viewer is shown, so a failure at any earlier step
				// keeps this form open for another try.
				Close();			
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}

		/// <summary>
		/// Wired to the Detailed button. The padded code is cut to 6 characters, so "1234" becomes
		/// "123400". Rows that share a code after the cut are each shown.
		/// </summary>
		private void cmdDetailed_Click(object sender, EventArgs e)
		{
			DataSet objDataSet=new DataSet();
	

	
			try
			{
				// Unlike the summarized query, a long code cannot grow past six characters:
				// "123456" plus "000" is cut back to "123456" before the join.
				string queryBS="SELECT left(ACC+'000',6) as ACC,AccountMaster.Name as Name,AmountDebit AS DebitAmount,AmountCredit AS CreditAmount " +
					"FROM  BalanceSheet inner join Accountmaster on left(ACC+'000',6)=codeNo order by ACC";
					
				OleDbDataAdapter objAdapBS=new OleDbDataAdapter(queryBS,FrontClass.dbConnection);
				objAdapBS.Fill(objDataSet,"BalanceSheet");

				CRProfitLoss objCrystalReport=new CRProfitLoss();
				objCrystalReport.SetDataSource(objDataSet);
				((TextObject)objCrystalReport.Section2.ReportObjects["Text1"]).Text=txtTitle.Text;

                Form1 objReportViewer = new Form1();
				objReportViewer.Show();

				objReportViewer.CRViewer1.ReportSource=objCrystalReport;		
				objReportViewer.CRViewer1.Show();
				Close();			
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}
	}
}
