/*
 * Dialog that picks a docket filter and opens the docket register report in a separate viewer
 * window. When View Report is clicked, the checked radio button chooses one of four SQL queries.
 * Three of them match docket numbers against the prefix in OptionComboTxt through a LIKE
 * parameter; the bill-pending query takes no prefix and feeds a different report class. Results go
 * into a DataSet table named DocketRegister, which is bound to the report and shown in a Form1
 * that becomes an MDI child of the active form, and then this dialog hides itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using NorreLix.Reports;




namespace NorreLix
{
	/// <summary>
	/// Summary description for RPTDocketReg.
	/// </summary>
	public class RPTDocketReg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton RBAll;
		private System.Windows.Forms.RadioButton RBDated;
		private System.Windows.Forms.Button CmdShow;
		private System.Windows.Forms.Label LblTo;
		private System.Windows.Forms.Label LblFrom;
		private DateTimePicker dtpTo;
		private DateTimePicker dtpFrom;
		/// <summary>
		/// The four radio buttons share groupBox1, so at most one is checked; RBAll starts checked.
		/// </summary>
		private System.Windows.Forms.RadioButton RBPending;
		/// <summary>
		/// Holds the docket-number prefix; its text, not only the listed items, is used, so typed
		/// values also filter.
		/// </summary>
		private System.Windows.Forms.ComboBox OptionComboTxt;
		private System.Windows.Forms.RadioButton RBPending2;
		private System.ComponentModel.Container components = null;

		public RPTDocketReg()
		{
			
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RPTDocketReg));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.RBPending2 = new System.Windows.Forms.RadioButton();
			this.RBAll = new System.Windows.Forms.RadioButton();
			this.RBPending = new System.Windows.Forms.RadioButton();
			this.RBDated = new System.Windows.Forms.RadioButton();
			this.CmdShow = new System.Windows.Forms.Button();
			this.LblTo = new System.Windows.Forms.Label();
			this.LblFrom = new System.Windows.Forms.Label();
			this.dtpTo = new DateTimePicker();
			this.dtpFrom = new DateTimePicker();
			this.OptionComboTxt = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.RBPending2);
			this.groupBox1.Controls.Add(this.RBAll);
			this.groupBox1.Controls.Add(this.RBPending);
			this.groupBox1.Controls.Add(this.RBDated);
			this.groupBox1.Location = new System.Drawing.Point(16, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(152, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "S e l e c t";
			// 
			// RBPending2
			// 
			this.RBPending2.Location = new System.Drawing.Point(24, 120);
			this.RBPending2.Name = "RBPending2";
			this.RBPending2.Size = new System.Drawing.Size(104, 24);
			this.RBPending2.TabIndex = 1;
			this.RBPending2.Text = "Bill Pending";
			// 
			// RBAll
			// 
			this.RBAll.Checked = true;
			this.RBAll.Location = new System.Drawing.Point(24, 24);
			this.RBAll.Name = "RBAll";
			this.RBAll.Size = new System.Drawing.Size(104, 24);
			this.RBAll.TabIndex = 0;
			this.RBAll.TabStop = true;
			this.RBAll.Text = "All";
			// 
			// RBPending
			// 
			this.RBPending.Location = new System.Drawing.Point(24, 56);
			this.RBPending.Name = "RBPending";
			this.RBPending.Size = new System.Drawing.Size(120, 24);
			this.RBPending.TabIndex = 0;
			this.RBPending.Text = "Delivery Pending";
			// 
			// RBDated
			// 
			this.RBDated.Location = new System.Drawing.Point(24, 88);
			this.RBDated.Name = "RBDated";
			this.RBDated.Size = new System.Drawing.Size(104, 24);
			this.RBDated.TabIndex = 0;
			this.RBDated.Text = "Dated";
			this.RBDated.CheckedChanged += new System.EventHandler(this.RBDated_CheckedChanged);
			// 
			// CmdShow
			// 
			this.CmdShow.BackColor = System.Drawing.Color.Gainsboro;
			this.CmdShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CmdShow.Location = new System.Drawing.Point(192, 160);
			this.CmdShow.Name = "CmdShow";
			this.CmdShow.Size = new System.Drawing.Size(104, 23);
			this.CmdShow.TabIndex = 80;
			this.CmdShow.Text = "View Report";
			this.CmdShow.UseVisualStyleBackColor = false;
			this.CmdShow.Click += new System.EventHandler(this.CmdShow_Click);
			// 
			// LblTo
			// 
			this.LblTo.Location = new System.Drawing.Point(184, 120);
			this.LblTo.Name = "LblTo";
			this.LblTo.Size = new System.Drawing.Size(48, 16);
			this.LblTo.TabIndex = 79;
			this.LblTo.Text = "Date To";
			// 
			// LblFrom
			// 
			this.LblFrom.Location = new System.Drawing.Point(176, 80);
			this.LblFrom.Name = "LblFrom";
			this.LblFrom.Size = new System.Drawing.Size(64, 16);
			this.LblFrom.TabIndex = 78;
			this.LblFrom.Text = "Date From";
			// 
			// dtpTo
			// 
			this.dtpTo.Enabled = false;
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(248, 120);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(88, 20);
			this.dtpTo.TabIndex = 77;
			this.dtpTo.Value = new System.DateTime(2008, 11, 17, 0, 0, 0, 0);
			// 
			// dtpFrom
			// 
			this.dtpFrom.Enabled = false;
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFrom.Location = new System.Drawing.Point(248, 80);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(88, 20);
			this.dtpFrom.TabIndex = 76;
			this.dtpFrom.Value = new System.DateTime(2008, 11, 17, 0, 0, 0, 0);
			// 
			// OptionComboTxt
			// 
			this.OptionComboTxt.AllowDrop = true;
			this.OptionComboTxt.Items.AddRange(new object[] {
            "FD",
            "IDN",
            "IDT"});
			this.OptionComboTxt.Location = new System.Drawing.Point(208, 32);
			this.OptionComboTxt.Name = "OptionComboTxt";
			this.OptionComboTxt.Size = new System.Drawing.Size(121, 21);
			this.OptionComboTxt.Sorted = true;
			this.OptionComboTxt.TabIndex = 81;
			// 
			// RPTDocketReg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(360, 205);
			this.Controls.Add(this.OptionComboTxt);
			this.Controls.Add(this.CmdShow);
			this.Controls.Add(this.LblTo);
			this.Controls.Add(this.LblFrom);
			this.Controls.Add(this.dtpTo);
			this.Controls.Add(this.dtpFrom);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RPTDocketReg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Docket Register";
			this.Load += new System.EventHandler(this.RPTDocketReg_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The date pickers start disabled and are only enabled while Dated is checked, because
		/// only the Dated query reads them.
		/// </summary>
		private void RBDated_CheckedChanged(object sender, System.EventArgs e)
		{
			if(RBDated.Checked==true)
			{
				dtpFrom.Enabled=true;
				dtpTo.Enabled=true;
			}
			else if(RBDated.Checked==false)
			{
				dtpFrom.Enabled=false;
				dtpTo.Enabled=false;
			}
		}

		/// <summary>
		/// Builds the query for the checked option, fills a DataSet, and hands it to the matching
		/// report in a new viewer window.
		/// </summary>
		private void CmdShow_Click(object sender, System.EventArgs e)
		{
			string str1="";
		// The branches are tested in order, so only the first checked option's query is used.
		if(RBAll.Checked==true)
			{
				str1="SELECT dbo.GetBillInfo(Docket.fd)as BillInfo,dbo.Docket.Remarks,dbo.Docket.sno, dbo.Docket.FD, dbo.DocketMaster.Date AS Docket_date,   " +
"                      dbo.DocketMaster.OrderDesc, dbo.DocketMaster.Party_Code AS Code, dbo.AccountMaster.Name + ISNULL(', ' + " +
"                      CompanyDetails.Address_1, '') + ISNULL(', ' + CompanyDetails.Address_2, '') + ISNULL(', ' + CompanyDetails.City, '') AS Name, dbo.Docket.ProdDesc,   " +
"                      dbo.Docket.Qty AS Qty_ordered, isnull(dbo.Docket.Balance,dbo.Docket.Qty) as Balance, dbo.Docket.unit FROM dbo.Docket  INNER JOIN" +
"                      dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD INNER JOIN  dbo.AccountMaster ON dbo.DocketMaster.Party_Code = dbo.AccountMaster.codeNo " +
"INNER JOIN CompanyFirstDetail CompanyDetails ON AccountMaster.codeNo = CompanyDetails.code" +
"                      Where (Docket.Fd like ?) order by dbo.DocketMaster.Date";
			}
			else if(RBPending.Checked==true)
			{
				// Lists lines whose remaining balance is more than 1% of the ordered quantity; a
				// null Balance counts as the full Qty. Example: Qty 200 gives a limit of 2, so
				// Balance 3 is listed, Balance 2 is not, and a null Balance (treated as 200) is
				// listed.
				str1="SELECT dbo.GetBillInfo(Docket.fd)as BillInfo,dbo.Docket.Remarks,dbo.Docket.sno, dbo.Docket.FD, dbo.DocketMaster.Date AS Docket_date,   " +
"                      dbo.DocketMaster.OrderDesc, dbo.DocketMaster.Party_Code AS Code, dbo.AccountMaster.Name + ISNULL(', ' + " +
"                      CompanyDetails.Address_1, '') + ISNULL(', ' + CompanyDetails.Address_2, '') + ISNULL(', ' + CompanyDetails.City, '') AS Name, dbo.Docket.ProdDesc,   " +
"                      dbo.Docket.Qty AS Qty_ordered, isnull(dbo.Docket.Balance,dbo.Docket.Qty) as Balance, dbo.Docket.unit FROM dbo.Docket  INNER JOIN" +
"                      dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD INNER JOIN  dbo.AccountMaster ON dbo.DocketMaster.Party_Code = dbo.AccountMaster.codeNo " +
"INNER JOIN CompanyFirstDetail CompanyDetails ON AccountMaster.codeNo = CompanyDetails.code" +
"                       " +
"where ISNULL(dbo.Docket.Balance, dbo.Docket.Qty) > dbo.Docket.Qty*(0.01)and (Docket.Fd like ?) order by dbo.DocketMaster.Date";
			}
			else if(RBDated.Checked==true)
			{
				// The picker dates are formatted by FrontClass.getDate and placed into the SQL
				// text as literals; BETWEEN includes both end dates.
				str1="SELECT dbo.GetBillInfo(Docket.fd)as BillInfo,dbo.Docket.Remarks,dbo.Docket.sno, dbo.Docket.FD, dbo.DocketMaster.Date AS Docket_date,   " +
"                      dbo.DocketMaster.OrderDesc, dbo.DocketMaster.Party_Code AS Code, dbo.AccountMaster.Name + ISNULL(', ' + " +
"                      CompanyDetails.Address_1, '') + ISNULL(', ' + CompanyDetails.Address_2, '') + ISNULL(', ' + CompanyDetails.City, '') AS Name, dbo.Docket.ProdDesc,   " +
"                      dbo.Docket.Qty AS Qty_ordered, isnull(dbo.Docket.Balance,dbo.Docket.Qty) as Balance, dbo.Docket.unit FROM dbo.Docket  INNER JOIN" +
"                      dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD INNER JOIN  dbo.AccountMaster ON dbo.DocketMaster.Party_Code = dbo.AccountMaster.codeNo " +
"INNER JOIN CompanyFirstDetail CompanyDetails ON AccountMaster.codeNo = CompanyDetails.code" +
" where dbo.DocketMaster.Date between '"+FrontClass.getDate(this.dtpFrom.Value)+"' and ' "+FrontClass.getDate(this.dtpTo.Value)+"' AND  (Docket.Fd like ?)  order by dbo.DocketMaster.Date"; 
			}

			else if(RBPending2.Checked==true)
			{
				// Compares amounts instead of quantities: the sales rows are summed per sno and
				// subtracted from Docket.Amount, and only lines not fully billed are kept.
				// Example: Amount 1000 with sales totalling 400 gives Balance 600 and is listed;
				// sales of 1000 drop it; no sales gives Balance 1000. Docket.Rate is returned
				// under the column name sno.
				str1=	"SELECT  " +
						"Docket.Rate AS sno, Docket.unit, DocketMaster.FD AS FD, DocketMaster.[Date] AS Docket_Date, DocketMaster.Party_Code AS Code,  " +
						"AccountMaster.Name + ISNULL(', ' + CompanyDetails.Address_1, '') + ISNULL(', ' + CompanyDetails.Address_2, '') + ISNULL(', ' + CompanyDetails.city, '') AS Name,  " +
						"DocketMaster.OrderDesc AS OrderDesc, Docket.ProdDesc AS ProdDesc, Docket.Amount AS Qty_Ordered, Docket.Amount - ISNULL(Sales.amount, 0) AS Balance " +
						"FROM            AccountMaster INNER JOIN " +
						                        "Docket INNER JOIN " +
						                         "DocketMaster ON Docket.FD = DocketMaster.FD ON AccountMaster.codeNo = DocketMaster.Party_Code LEFT OUTER JOIN "+
                                                "CompanyFirstDetail CompanyDetails ON AccountMaster.codeNo = CompanyDetails.code LEFT OUTER JOIN "+
						                        "(SELECT        sno, SUM(amount) AS amount " +
                                                 "FROM            sales " +
                                                 "GROUP BY SNO) Sales ON Docket.sno = Sales.sno " +
                                                 "where ISNULL(Sales.Amount, 0) <Docket.Amount";
			

			}
			
			try
			{
              	System.Data.DataSet ds = new  System.Data.DataSet();

                OleDbDataAdapter da = new OleDbDataAdapter(str1, FrontClass.dbConnection); 
                // This query has no ? placeholder, so no parameter is added for it; the other
                // three each have exactly one. Example: prefix "IDN" becomes "IDN%", which matches
                // every FD starting with IDN, and an empty box becomes "%", which matches all of
                // them.
                if (RBPending2.Checked == false)
                {
                    da.SelectCommand.Parameters.AddWithValue("@Fd", OptionComboTxt.Text + "%");
                }
                da.Fill(ds,"DocketRegister");
			
			// The viewer window opens before the report is attached and becomes a child of
			// whichever form is active at this moment.
			Form1 frm = new Form1(); 
			frm.MdiParent=Form.ActiveForm; 
			frm.Show(); 
                if (RBPending2.Checked == true)
                {
                    // The bill-pending data has value-based columns, so it is bound to
                    // RPTDocketRegisterValue rather than RPTDocketRegister.
                    RPTDocketRegisterValue myRpt = new RPTDocketRegisterValue();
                    myRpt.SetDataSource(ds);
                    frm.CRViewer1.ReportSource = myRpt;
                    this.Hide();
                }
                else
                {

                    RPTDocketRegister myRpt = new RPTDocketRegister();
                    myRpt.SetDataSource(ds);
                    frm.CRViewer1.ReportSource = myRpt;
                    this.Hide();
                }

			}
			
			
			catch(System.Exception ex)
			{
				// Any failure while querying or building the report is shown as a message box, and
				// the dialog stays open.
				MessageBox.Show(ex.Message,"Error");
            }
		}

		private void RPTDocketReg_Load(object sender, System.EventArgs e)
		{
			// Repaints the containing control when the dialog loads.
			this.Parent.Refresh();
		}

	}
}
