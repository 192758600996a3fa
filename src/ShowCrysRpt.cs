/*
 * Shows sales invoices from the Sales table as Crystal Reports in a Windows form, and lets the
 * user delete an invoice or open it for editing. On construction the combo box is filled with the
 * distinct vnum values in Sales. ShowBillInvoice reads the combo text, runs a summary or detailed
 * query depending on the Detailed check box, and binds the rows to the viewer. The summary layouts
 * also get an Advance subreport. ShowInvoice does the same for an invoice number passed in as an
 * argument. All queries use FrontClass.dbConnection, and Fillcontrols and the delete commands
 * execute on it without opening it, so it must already be open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;


namespace NorreLix
{
	public class ShowCrysRpt : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Every show, edit and delete action reads this control's Text, not its SelectedItem, so a
		/// number typed by hand is queried as typed.
		/// </summary>
		public System.Windows.Forms.ComboBox CBBillNumbers;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox chkDetailed;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdShow;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Fills the invoice list but shows no report until Show Invoice is pressed.
		/// </summary>
		public ShowCrysRpt()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Fillcontrols();
		}
		/// <summary>
		/// The combo text must be set before ShowBillInvoice runs, because that method queries by
		/// it. Detailed starts unchecked, so the summary query runs here with the new layout.
		/// </summary>
		public ShowCrysRpt(string Vno)
		{
			InitializeComponent();
			Fillcontrols();
			CBBillNumbers.Text=Vno;
			ShowBillInvoice("SALES TAX INVOICE / BILL",true);
		}

		#region PRIVATE METHODS

		/// <summary>
		/// Matches Sales lines either by vnum or by adv from its third character on, because
		/// SUBSTRING is 1-based. For example, an adv of "ABINV7" matches InvNo "INV7".
		/// </summary>
		public void ShowInvoice(string InvNo,string strHeading)
		{
			try
			{
				System.Data.DataSet ds=new System.Data.DataSet();
				string str1="SELECT     Sales.vnum, Sales.DATE, Sales.quantity, Sales.rate, Sales.price, Sales.RateStx, Sales.addSTXRate, Sales.AMOUNT, DocketMaster.FD,   Sales.RefNum, Sales.ODate,DocketMaster.Date as DocketDate, ISNULL(Docket.ProdDesc, AccountMaster1.Name) AS descrip, AccountMaster.Name,   CompanyDetails.Address_1, CompanyDetails.Address_2, CompanyDetails.city, CompanyDetails.postalCode, CompanyDetails.StxRegNo,  CompanyDetails.NTN,   ISNULL(Sales.discount, 0) AS discount, ISNULL(Sales.royality, 0) AS royality, ISNULL(Sales.comm, 0) AS comm, CompanyDetails.contactPerson,   Sales.adv, Sales.IE, Docket.unit, Sales.STX, Sales.ExciseDuty,Sales.ExmNote,Sales.AdviceNo   FROM         AccountMaster AS AccountMaster1 INNER JOIN  Sales ON AccountMaster1.codeNo = Sales.CREDIT INNER JOIN  AccountMaster ON Sales.DEBIT = AccountMaster.codeNo LEFT OUTER JOIN  CompanyFirstDetail CompanyDetails ON AccountMaster.codeNo = CompanyDetails.code LEFT OUTER JOIN  Docket INNER JOIN  DocketMaster ON Docket.FD = DocketMaster.FD ON Sales.sno = Docket.sno  WHERE     (Sales.vnum = ?) OR  (SUBSTRING(Sales.adv, 3, LEN(Sales.adv)) = ?) Order by Docket.Sno";


				System.Data.OleDb.OleDbDataAdapter da=new System.Data.OleDb.OleDbDataAdapter(str1,FrontClass.dbConnection);
				// OleDb binds ? placeholders by position, so the number is added once for each of
				// the two placeholders, in order.
				da.SelectCommand.Parameters.AddWithValue("?",InvNo);
				da.SelectCommand.Parameters.AddWithValue("?",InvNo);
				da.Fill(ds,"SalesInvoice");

				// The report must contain a text object named "title" in Section1, or the lookup
				// or the cast throws and the catch below reports it.
				RPTSalesInvoice crpt1 = new RPTSalesInvoice();

				((CrystalDecisions.CrystalReports.Engine.TextObject)crpt1.Section1.ReportObjects["title"]).Text=strHeading;
				
				crpt1.SetDataSource(ds);
				// The "Advance" subreport gets the advances of the dockets whose lines this
				// invoice marks as taking them (adv 'Y'), totalled per docket.
				System.Data.DataSet ds1=new System.Data.DataSet();
				System.Data.OleDb.OleDbDataAdapter da2=new System.Data.OleDb.OleDbDataAdapter("Select DocketNo, dbo.GetAdvVouchersDate(DocketNo) as [DateString],sum(Amount) as Amount,  dbo.GetAdvVouchers(DocketNo) as [VRNos] FROM Advance Where DocketNo in (SELECT fd from Sales WHERE  vnum = ? and adv = 'Y')Group by DocketNo",FrontClass.dbConnection);
				da2.SelectCommand.Parameters.AddWithValue("?",InvNo);
				da2.Fill(ds1,"Advance");
				// Binds the second DataSet to the report's subreport named "Advance". That
				// subreport must exist.
				crpt1.OpenSubreport("Advance").SetDataSource(ds1);
				CRViewer.ReportSource=crpt1;

			}
			catch(Exception ex)
			{
				// On any failure the message is shown and the viewer keeps whatever report it had
				// before.
				MessageBox.Show(ex.Message,"Error");
			}
		}
		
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

		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NorreLix.ShowCrysRpt));
            this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label1 = new System.Windows.Forms.Label();
            this.CBBillNumbers = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chkDetailed = new System.Windows.Forms.CheckBox();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdShow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CRViewer
            // 
            this.CRViewer.ActiveViewIndex = -1;
            this.CRViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.CRViewer.BackColor = System.Drawing.Color.Gainsboro;
            this.CRViewer.DisplayGroupTree = false;
            this.CRViewer.Location = new System.Drawing.Point(0, 144);
            this.CRViewer.Name = "CRViewer";
            this.CRViewer.ReportSource = null;
            this.CRViewer.ShowGroupTreeButton = false;
            this.CRViewer.ShowTextSearchButton = false;
            this.CRViewer.Size = new System.Drawing.Size(804, 408);
            this.CRViewer.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 36);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bill / Sale Invoice";
            // 
            // CBBillNumbers
            // 
            this.CBBillNumbers.ItemHeight = 13;
            this.CBBillNumbers.Location = new System.Drawing.Point(128, 57);
            this.CBBillNumbers.Name = "CBBillNumbers";
            this.CBBillNumbers.Size = new System.Drawing.Size(96, 21);
            this.CBBillNumbers.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 23);
            this.label2.TabIndex = 28991;
            this.label2.Text = "Select Invoice #";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(716, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(72, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 29021;
            this.pictureBox1.TabStop = false;
            // 
            // chkDetailed
            // 
            this.chkDetailed.Location = new System.Drawing.Point(272, 55);
            this.chkDetailed.Name = "chkDetailed";
            this.chkDetailed.Size = new System.Drawing.Size(128, 24);
            this.chkDetailed.TabIndex = 29025;
            this.chkDetailed.Text = "Detailed";
            // 
            // cmdEdit
            // 
            this.cmdEdit.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdEdit.Location = new System.Drawing.Point(112, 96);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(88, 23);
            this.cmdEdit.TabIndex = 29033;
            this.cmdEdit.Text = "Edit Invoice";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDelete.Location = new System.Drawing.Point(208, 96);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(88, 23);
            this.cmdDelete.TabIndex = 29032;
            this.cmdDelete.Text = "Delete Invoice";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClose.Location = new System.Drawing.Point(304, 96);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 23);
            this.cmdClose.TabIndex = 29031;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdShow
            // 
            this.cmdShow.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdShow.Location = new System.Drawing.Point(16, 96);
            this.cmdShow.Name = "cmdShow";
            this.cmdShow.Size = new System.Drawing.Size(88, 23);
            this.cmdShow.TabIndex = 29030;
            this.cmdShow.Text = "Show Invoice";
            this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
            // 
            // ShowCrysRpt
            // 
            this.AcceptButton = this.cmdShow;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(804, 557);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdShow);
            this.Controls.Add(this.chkDetailed);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CBBillNumbers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CRViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShowCrysRpt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bill";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.ShowCrysRpt_Resize);
            this.Load += new System.EventHandler(this.ShowCrysRpt_Load);
            this.ResumeLayout(false);
        }

		#endregion

		private void ShowCrysRpt_Load(object sender, System.EventArgs e)
		{
			this.Parent.Refresh();
		}



		/// <summary>
		/// Answering Yes selects the new layout, and the title is "Bill" instead of the sales tax
		/// heading.
		/// </summary>
		private void MakeBill_Click(object sender, System.EventArgs e)
		{
			
				bool res;
				string quest=MessageBox.Show("Do you want to show the new format?","New Format", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1).ToString();
				if(quest=="Yes")
				{
					res=true;
				}
				else
				{
					res=false;
				}
				ShowBillInvoice("Bill",res);
			

			try
			{
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error");
			}
		}

		/// <summary>
		/// pBillInvoice becomes the report title, and newFormat chooses between RPTSalesInvoiceNew
		/// and RPTSalesInvoice. The detailed path ignores both and uses RptDetailedBill.
		/// </summary>
		public void ShowBillInvoice(string pBillInvoice,bool newFormat)
		{
			try
			{
				System.Data.DataSet ds=new System.Data.DataSet();
				System.Data.DataSet ds1=new System.Data.DataSet();
				string str1="",str2="";
				if(this.chkDetailed.Checked==false)
				{ 
					// Grouping by vnum, date, docket, description, party and address merges
					// repeated lines into one row. Quantities and amounts are summed and rates
					// averaged: lines of 10 at rate 5 and 20 at rate 7 become quantity 30 at rate
					// 6. The filter sits in HAVING, applied after grouping, which works because
					// vnum and adv are grouping columns.
					str1= " SELECT     Sales.vnum, Sales.[DATE], SUM(Sales.quantity) AS quantity, AVG(Sales.rate) AS rate, SUM(Sales.price) AS price, AVG(Sales.RateStx) AS RateStx,  "+
						 " AVG(Sales.addSTXRate) AS addSTXRate,SUM(Sales.ExciseDuty) AS ExciseDuty, SUM(Sales.AMOUNT) AS AMOUNT, Docket.FD, DocketMaster.RefNum, DocketMaster.ODate,   "+
						 " ISNULL(Docket.ProdDesc, AccountMaster1.Name) AS descrip, AccountMaster_1.Name, CompanyDetails.Address_1, CompanyDetails.Address_2,   "+
						 " CompanyDetails.city, CompanyDetails.postalCode, CompanyDetails.StxRegNo, ISNULL(SUM(Sales.discount), 0) AS discount,   "+
						 " ISNULL(SUM(Sales.royality), 0) AS royality, ISNULL(SUM(Sales.comm), 0) AS comm, CompanyDetails.contactPerson, Sales.adv, Sales.IE,   "+
						 " Docket.unit ,SUM(Sales.STX) as STX,BILL,Sales.Address, AVG(Sales.ExciseRate) as ExciseRate,AccountMaster_1.GST,AccountMaster_1.NTN FROM         dbo.AccountMaster AS AccountMaster_1 INNER JOIN  dbo.AccountMaster AS AccountMaster1 INNER JOIN  dbo.Sales ON AccountMaster1.codeNo = dbo.Sales.CREDIT ON AccountMaster_1.codeNo = dbo.Sales.DEBIT LEFT OUTER JOIN  dbo.Docket INNER JOIN  dbo.DocketMaster ON dbo.Docket.FD = dbo.DocketMaster.FD ON dbo.Sales.sno = dbo.Docket.sno LEFT OUTER JOIN  dbo.CompanyDetails ON dbo.Sales.CompanyId = dbo.CompanyDetails.ID "+
						 " GROUP BY Sales.vnum, Sales.[DATE], Docket.FD, DocketMaster.RefNum, DocketMaster.ODate, ISNULL(Docket.ProdDesc, AccountMaster1.Name),   AccountMaster_1.Name, CompanyDetails.Address_1, CompanyDetails.Address_2, CompanyDetails.city, CompanyDetails.postalCode,   CompanyDetails.StxRegNo, CompanyDetails.contactPerson, Sales.adv, Sales.IE, Docket.unit,Sales.BILL,Sales.Address ,AccountMaster_1.GST,AccountMaster_1.NTN HAVING (Sales.vnum = ?) OR (SUBSTRING(Sales.adv, 3, len(Sales.adv)) = ?)";
					System.Data.OleDb.OleDbDataAdapter da=new System.Data.OleDb.OleDbDataAdapter(str1,FrontClass.dbConnection);
					da.SelectCommand.Parameters.AddWithValue("?",this.CBBillNumbers.Text);
					da.SelectCommand.Parameters.AddWithValue("?",this.CBBillNumbers.Text);
					da.Fill(ds,"SalesInvoice");

					try
					{
						// When the first row's Adv is not 'Y', the Advance subreport gets one
						// placeholder row from advance with Amount 0, under the same column names
						// the real query returns. Only the first row's Adv decides this.
						str2="Select top 1 [percent] as DocketNo, docketNo as DateString,0 as Amount,  [percent] as [VRNos] from advance";
						bool byInvoice=false;
						// Reading Rows[0] throws when the invoice has no rows. The inner catch
						// shows that error, and the report below still opens with whatever ds1
						// holds.
						if(ds.Tables[0].Rows[0]["Adv"].ToString()=="Y")
						{
							// This takes the advances of every docket on the invoice. ShowInvoice
							// instead restricts them to lines marked adv 'Y'.
							str2="Select DocketNo, dbo.GetAdvVouchersDate(DocketNo) as [DateString],sum(Amount) as Amount,  dbo.GetAdvVouchers(DocketNo) as [VRNos] FROM Advance Where DocketNo in (SELECT fd from Sales WHERE  vnum = ?)Group by DocketNo";
							byInvoice=true;
						}
						System.Data.OleDb.OleDbDataAdapter da2=new System.Data.OleDb.OleDbDataAdapter(str2,FrontClass.dbConnection);
						// Only the by-invoice query has a placeholder, so the parameter is added
						// only in that case.
						if(byInvoice)
							da2.SelectCommand.Parameters.AddWithValue("?",this.CBBillNumbers.Text);
						da2.Fill(ds1,"Advance");
					}
					catch(Exception ex)
					{MessageBox.Show(ex.Message);}
					// Both branches set the title, bind the subreport before the main data and
					// then assign the viewer. They differ only in the report class.
					if(newFormat==true)
					{
						RPTSalesInvoiceNew crpt2 = new RPTSalesInvoiceNew();
						CrystalDecisions.CrystalReports.Engine.TextObject title =(CrystalDecisions.CrystalReports.Engine.TextObject) crpt2.Section1.ReportObjects["title"];
						title.Text=pBillInvoice;

						if(ds1!=null)
							crpt2.OpenSubreport("Advance").SetDataSource(ds1);
						crpt2.SetDataSource(ds);
						CRViewer.ReportSource=crpt2;
						
					}
					else
					{
						RPTSalesInvoice crpt2 = new RPTSalesInvoice();
						CrystalDecisions.CrystalReports.Engine.TextObject title =(CrystalDecisions.CrystalReports.Engine.TextObject) crpt2.Section1.ReportObjects["title"];
						title.Text=pBillInvoice;
						if(ds1!=null)	
							crpt2.OpenSubreport("Advance").SetDataSource(ds1);
						crpt2.SetDataSource(ds);
						CRViewer.ReportSource=crpt2;
					}

				}
				else if(this.chkDetailed.Checked==true)
				{
					// Inner joins to Docket and DeleiveryChalanMaster keep only Sales lines that
					// have a docket and a matching AdviceNo. The rows are ordered by AdviceNo.
					str1= " SELECT     Sales.vnum,DeleiveryChalanMaster.[Date], Sales.quantity, Sales.AMOUNT, Docket.FD, DocketMaster.RefNum, DocketMaster.ODate, ISNULL(Docket.ProdDesc,  AccountMaster1.Name) AS descrip, AccountMaster1.Name, CompanyDetails.Address_1, CompanyDetails.Address_2, CompanyDetails.city,  CompanyDetails.postalCode, CompanyDetails.StxRegNo, CompanyDetails.contactPerson, Sales.adv, Docket.unit, Docket.ProdDesc , Sales.rate, Sales.AdviceNo "+
						  " FROM         Docket INNER JOIN  DocketMaster ON Docket.FD = DocketMaster.FD INNER JOIN  AccountMaster AccountMaster1 INNER JOIN  Sales ON AccountMaster1.codeNo = Sales.CREDIT ON Docket.sno = Sales.sno INNER JOIN  CompanyDetails ON Sales.CompanyId = CompanyDetails.id INNER JOIN  DeleiveryChalanMaster ON Sales.AdviceNo = DeleiveryChalanMaster.AdviceNo WHERE     (Sales.vnum = ?) OR  (SUBSTRING(Sales.adv, 3, LEN(Sales.adv)) = ?)  ORDER BY Sales.AdviceNo ";
					System.Data.OleDb.OleDbDataAdapter da=new System.Data.OleDb.OleDbDataAdapter(str1,FrontClass.dbConnection);
					da.SelectCommand.Parameters.AddWithValue("?",this.CBBillNumbers.Text);
					da.SelectCommand.Parameters.AddWithValue("?",this.CBBillNumbers.Text);
					// The table name "DSalesInvoice" is the one RptDetailedBill is bound to,
					// unlike "SalesInvoice" in the summary layouts.
					da.Fill(ds,"DSalesInvoice");

					RptDetailedBill crpt3 = new RptDetailedBill();
					CrystalDecisions.CrystalReports.Engine.TextObject title1 =(CrystalDecisions.CrystalReports.Engine.TextObject) crpt3.Section1.ReportObjects["title"];
					title1.Text="Vouchers Detail Sheet";
					crpt3.SetDataSource(ds);
					CRViewer.ReportSource=crpt3;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error");
			}
		}
		
		/// <summary>
		/// Reloads the distinct invoice numbers in ascending order. GetString needs vnum to be a
		/// string column, and if a read throws, the items added so far stay in the list.
		/// </summary>
		public void Fillcontrols()
		{
			System.Data.OleDb.OleDbDataReader rs=null;
			try
			{
				CBBillNumbers.Items.Add("hello");
				CBBillNumbers.Items.Clear();
				string str="Select DISTINCT vnum from Sales order by vnum";
				System.Data.OleDb.OleDbCommand com=new System.Data.OleDb.OleDbCommand(str,FrontClass.dbConnection);
				rs=com.ExecuteReader();
				while(rs.Read())
				{	
					CBBillNumbers.Items.Add(rs.GetString(0));
				}
				// On success the reader is closed here, and the catch closes it on failure, so it
				// is released on both paths.
				rs.Close();
				com.Dispose();
			}
			catch(Exception ex)
			{
				if(rs!=null)
					rs.Close();
				MessageBox.Show(ex.Message);
			}
		}
		 
		private void ShowCrysRpt_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Dispose after Hide releases the form and its report viewer, so the instance cannot be
		/// shown again.
		/// </summary>
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Hide();
			this.Dispose();

		}

		private void label2_Click(object sender, System.EventArgs e)
		{
			
		}

		private void cmdShow_Click(object sender, System.EventArgs e)
		{
			bool res;
			string quest=MessageBox.Show("Do you want to show the new format?","New Format", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1).ToString();
			if(quest=="Yes")
			{
				res=true;
			}
			else
			{
				res=false;
			}
			ShowBillInvoice("SALES TAX INVOICE / BILL",res);
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal, so the static frmAuth.Authorized flag is read only after the
			// user has closed it.
			frmAuth a = new frmAuth("newadminpassword");
				a.ShowDialog();
				if(frmAuth.Authorized==true)
				{
			string msg=MessageBox.Show("Are you sure ?","Delete",MessageBoxButtons.YesNo).ToString().Trim();
			if(msg=="Yes")
			{
				// This runs first because its subquery finds the AdviceNo values through the Sales
				// rows that the next command deletes. The matching delivery challan rows get
				// AccountEntry 'N'.
				System.Data.OleDb.OleDbCommand cmd=new System.Data.OleDb.OleDbCommand("Update DeleiveryChalan SET AccountEntry='N' Where AdviceNo in (select AdviceNo from sales where vnum=?)",FrontClass.dbConnection);
				cmd.Parameters.AddWithValue("?",this.CBBillNumbers.Text);
				cmd.ExecuteNonQuery();
				// Changing CommandText keeps the parameter collection, so the same invoice number
				// feeds all three statements.
				cmd.CommandText="delete from sales where vnum=?";
				cmd.ExecuteNonQuery();
				cmd.CommandText="delete from saleinvoice where vnum=?";
				cmd.ExecuteNonQuery();
				// The list entry removed is the selected one, and the viewer is cleared so the
				// deleted invoice is no longer shown.
				this.CBBillNumbers.Items.Remove(this.CBBillNumbers.SelectedItem);
				CRViewer.ReportSource=null;
				CRViewer.Refresh();
				this.Refresh();
			}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You do not have enough rights");
				}		
		}

		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			// FindStringExact matches the trimmed text against the list without regard to case and
			// returns -1 when no entry matches.
			if(this.CBBillNumbers.FindStringExact(CBBillNumbers.Text.Trim())==-1)
			{
				MessageBox.Show("Invalid invoice Number");
				this.CBBillNumbers.Focus();
				this.CBBillNumbers.SelectAll();
			}
			else
			{
				// The number goes into the SQL as a literal with single quotes doubled, so O'K
				// becomes 'O''K'. This method does not execute the statement; InvoiceEdit receives
				// the text along with the invoice number.
				string str="INSERT INTO SaleInvoice SELECT     Sales.sno AS itemno, Sales.[DATE], Sales.vnum, ISNULL(DeleiveryChalan.descrip, AccountMaster1.Name) AS credit, Sales.rate, cast(Sales.quantity as varchar(50))+'\r\n'+docket.unit ,  Sales.price, Sales.AMOUNT, Sales.STX AS totalStx, Sales.RateStx / 100 * Sales.price AS Stx, Sales.addSTXRate / 100 * Sales.price AS AddStx,  ISNULL(Sales.discount, 0) AS discount, ISNULL(Sales.royality, 0) AS royality, ISNULL(Sales.comm, 0) AS comm, DocketMaster.FD,  DocketMaster.ODate AS docdate, DocketMaster.refnum AS orderno, CompanyDetails.contactPerson AS contact,  CompanyDetails.Address_1 +'\n\r'+ CompanyDetails.Address_2 AS address, CompanyDetails.StxRegNo AS STXno, AccountMaster_1.Name as name,CompanyDetails.city as city , Sales.IE FROM         Docket LEFT OUTER JOIN DeleiveryChalanMaster INNER JOIN DeleiveryChalan ON DeleiveryChalanMaster.AdviceNo = DeleiveryChalan.AdviceNo INNER JOIN DocketMaster ON DeleiveryChalanMaster.FD = DocketMaster.FD ON Docket.FD = DocketMaster.FD FULL OUTER JOIN AccountMaster AccountMaster1 INNER JOIN CompanyFirstDetail CompanyDetails RIGHT OUTER JOIN AccountMaster AccountMaster_1 ON CompanyDetails.code = AccountMaster_1.codeNo INNER JOIN Sales ON AccountMaster_1.codeNo = Sales.DEBIT ON AccountMaster1.codeNo = Sales.CREDIT ON Docket.sno = Sales.sno AND  DeleiveryChalan.sno = Sales.sno AND DeleiveryChalan.AdviceNo = Sales.AdviceNo WHERE     (Sales.vnum = '"+this.CBBillNumbers.Text.Trim().Replace("'","''")+"')";
			
				InvoiceEdit obj=new InvoiceEdit(str,this.CBBillNumbers.Text.Trim());
				// Opens the editor as a child of the same MDI parent as this form.
				obj.MdiParent=this.MdiParent;
				obj.Show();
			}
		}

	}
}
