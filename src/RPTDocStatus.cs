/*
 * A dialog where the user picks a docket number, loaded from DocketMaster, and opens one of two
 * Crystal reports for it in a new viewer window. On load it fills the docket combo box through the
 * shared FrontClass.dbConnection. View Status runs only when reportName is "Docket"; it fills
 * three tables and binds them to RPTDocketStatus. View Issues fills one table for RPTDocketIssues.
 * Both buttons reject text that is not an exact list entry, show database errors in a message box,
 * and hide the dialog once the viewer opens.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
 using System.Data.OleDb;

namespace NorreLix
{
    public class RPTDocStatus : System.Windows.Forms.Form
    {
		/// <summary>
		/// Set by the caller. cmdEnter_Click acts only when this equals "Docket"; any other value,
		/// null included, makes View Status do nothing.
		/// </summary>
		public string reportName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.ComboBox cmbDocketNo;
		private System.Windows.Forms.Button cmdIssue;
		/// <summary>
		/// Laid out but hidden, and nothing here reads it.
		/// </summary>
		private System.Windows.Forms.ComboBox txtPartyName;
      
		/// <summary>
		/// Never assigned in InitializeComponent, so the null check in Dispose skips it unless
		/// components are added.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public RPTDocStatus()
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

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RPTDocStatus));
            this.cmbDocketNo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdEnter = new System.Windows.Forms.Button();
            this.cmdIssue = new System.Windows.Forms.Button();
            this.txtPartyName = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.cmbDocketNo.Location = new System.Drawing.Point(72, 40);
            this.cmbDocketNo.Name = "cmbDocketNo";
            this.cmbDocketNo.Size = new System.Drawing.Size(144, 21);
            this.cmbDocketNo.TabIndex = 0;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Docket Number";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdEnter.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdEnter.Location = new System.Drawing.Point(24, 104);
            this.cmdEnter.Name = "cmdEnter";
            this.cmdEnter.Size = new System.Drawing.Size(104, 24);
            this.cmdEnter.TabIndex = 2;
            this.cmdEnter.Text = "View Status";
            this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
            this.cmdIssue.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdIssue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdIssue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdIssue.Location = new System.Drawing.Point(160, 104);
            this.cmdIssue.Name = "cmdIssue";
            this.cmdIssue.Size = new System.Drawing.Size(104, 24);
            this.cmdIssue.TabIndex = 3;
            this.cmdIssue.Text = "View Issues";
            this.cmdIssue.Click += new System.EventHandler(this.cmdIssue_Click);
            this.txtPartyName.Location = new System.Drawing.Point(72, 64);
            this.txtPartyName.Name = "txtPartyName";
            this.txtPartyName.Size = new System.Drawing.Size(144, 21);
            this.txtPartyName.TabIndex = 4;
            this.txtPartyName.Visible = false;
            this.AcceptButton = this.cmdEnter;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(296, 141);
            this.Controls.Add(this.txtPartyName);
            this.Controls.Add(this.cmdIssue);
            this.Controls.Add(this.cmdEnter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbDocketNo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RPTDocStatus";
            this.Text = "RPTDocStatus";
            this.Load += new System.EventHandler(this.RPTDocStatus_Load);
            this.ResumeLayout(false);
		}

		/// <summary>
		/// ExecuteReader needs the shared connection to be open already. Each FD is read with
		/// GetString, so a null or non-string value throws, ends the fill at that row, keeps the
		/// items added so far and shows the error.
		/// </summary>
		private void RPTDocStatus_Load(object sender, System.EventArgs e)
		{				this.Parent.Refresh();			try				{			cmbDocketNo.Items.Add("Temp Item");			cmbDocketNo.Items.Clear();			string SQLString=" select FD from DocketMaster ";			OleDbCommand CMD = new OleDbCommand(SQLString,FrontClass.dbConnection);			OleDbDataReader reader1=CMD.ExecuteReader(); 			while(reader1.Read())			{				cmbDocketNo.Items.Add(reader1.GetString(0));			}			reader1.Close();		}			catch (Exception er)				{			MessageBox.Show(er.Message);		}		}
		/// <summary>
		/// FindStringExact returns -1 when the trimmed text matches no list item, so only docket
		/// numbers loaded at startup pass. Each of the three queries below takes that same trimmed
		/// text as its one positional ? parameter, which OLE DB binds by order, not by name.
		/// </summary>
		private void cmdEnter_Click(object sender, System.EventArgs e)
		       
			{			if (reportName == "Docket")			{				if(cmbDocketNo.FindStringExact(cmbDocketNo.Text.Trim())==-1)				{					MessageBox.Show("Invalid Docket Number","Error");				}				else					{						try									
                        {
                            System.Data.DataSet ds = new System.Data.DataSet();
                            // Planned lines of the docket, each product name taken from Stock by
                            // matching ProdID to StockACC.
                            string SQLString1 = "Select P.DocketID, P.ProdID, S.name, P.Quantity from Planned P, Stock S where P.docketID=? AND S.StockACC = P.ProdID";
			                string SQLString2 = "Select * from TView where DocketID=?";
                            // Grouping by Docket.sno keeps each docket line separate; the line's
                            // sales and deliveries are each summed before the join, so neither
                            // multiplies the other, and order amount, quantity and rate are
                            // averaged. Example: ordered qty 100 with deliveries of 30 and 20 gives
                            // Qty_Issued 50 and Balance 50.
                            string SQLString3 = @"SELECT     Docket.FD,  
                                                DocketMaster.[Date] AS Docket_date,   
                                                avg(isnull(Docket.Amount,0)) AS OrderRs,  
                                                Docket.ProdCode AS ProdCode, 
                                                Docket.ProdDesc AS Name,   
                                                SUM(isnull(Sales.AMOUNT,0)) AS SuppliedRs,   
                                                AVG(isnull(Docket.Qty,0)) AS Qty_Ordered,   
                                                AVG(isnull(Docket.Qty,0)) - SUM(isnull(DeleiveryChalan.Qty,0)) AS Balance,  
                                                DocketMaster.ODate AS Date,   
                                                SUM(isnull(DeleiveryChalan.Qty,0)) AS Qty_Issued,  
                                                Docket.unit AS Unit,  
                                                AccountMaster_1.Name + isnull(' ' + CompanyDetails.Address_1, '') + isnull(' ' + CompanyDetails.Address_2, '') AS Party,  
                                                DocketMaster.RefNum AS RefNum,   
                                                isnull(AVG(Docket.Amount),0) - isnull(AVG(Sales.AMOUNT),0) AS BalanceRs,   
                                                AVG(isnull(Docket.Rate,0)) AS Rate  
                                                FROM         Docket INNER JOIN 
                                                DocketMaster ON Docket.FD = DocketMaster.FD INNER JOIN  
                                                AccountMaster AccountMaster_1 ON DocketMaster.Party_Code = AccountMaster_1.codeNo INNER JOIN  
                                                CompanyFirstDetail CompanyDetails ON AccountMaster_1.codeNo = CompanyDetails.code LEFT OUTER JOIN  
                                                (SELECT sno, SUM(AMOUNT) AS AMOUNT FROM Sales GROUP BY sno) Sales ON Docket.sno = Sales.sno LEFT OUTER JOIN  
                                                (SELECT sno, SUM(Qty) AS Qty FROM DeleiveryChalan GROUP BY sno) DeleiveryChalan ON Docket.sno = DeleiveryChalan.sno  
                                                WHERE     (Docket.FD = ?)  GROUP BY Docket.sno, Docket.ProdCode,  Docket.FD, DocketMaster.[Date], " +
                                        @"Docket.unit, Docket.ProdDesc, AccountMaster_1.Name, DocketMaster.RefNum,  DocketMaster.ODate,  
                                         CompanyDetails.Address_1,  CompanyDetails.Address_2";

                            // SQLString2 fills DocketPlan and SQLString1 fills DocketNo, so the
                            // table names do not follow the numbering of the query strings.
                            OleDbDataAdapter da1 = new OleDbDataAdapter(SQLString2,FrontClass.dbConnection); 
                            da1.SelectCommand.Parameters.AddWithValue("?", cmbDocketNo.Text.Trim());
			                da1.Fill(ds,"DocketPlan");
			                OleDbDataAdapter da2 = new OleDbDataAdapter(SQLString1,FrontClass.dbConnection); 
                            da2.SelectCommand.Parameters.AddWithValue("?", cmbDocketNo.Text.Trim());
			                da2.Fill(ds,"DocketNo");
			                OleDbDataAdapter da3 = new OleDbDataAdapter(SQLString3,FrontClass.dbConnection); 
                            da3.SelectCommand.Parameters.AddWithValue("?", cmbDocketNo.Text.Trim());
			                da3.Fill(ds,"DocketStatus");
			
			                // Form1 becomes an MDI child of whichever form is active at this
			                // moment, and gets the report only after SetDataSource has bound all
			                // three tables.
			                RPTDocketStatus rpDocket = new RPTDocketStatus();
			                Form1 frm = new Form1();
			                frm.MdiParent = System.Windows.Forms.Form.ActiveForm;
			                frm.Show();
			                rpDocket.SetDataSource(ds);
			                frm.CRViewer1.ReportSource = rpDocket;
			                // Hidden rather than closed, so this instance keeps its loaded list
			                // and reportName if shown again.
			                this.Hide();
						}					catch(Exception exp)
						{
						
						// If the failure comes after frm.Show, the viewer window stays open
						// without a report.
						MessageBox.Show(exp.Message,"Error");
						}		
				}
			}			else			{
			
			}
		}
		/// <summary>
		/// Unlike View Status, this path ignores reportName.
		/// </summary>
		private void cmdIssue_Click(object sender, System.EventArgs e)
		{				
			// Uses the same exact-match check as View Status. The query chains inner joins from
			// docket to requisition slip, issue slip, issue lines, stock and party. A docket with
			// no requisition or no issue therefore gives an empty DocketIssues table, not an
			// error.
			if(cmbDocketNo.FindStringExact(cmbDocketNo.Text.Trim())==-1)			{				MessageBox.Show("Invalid Docket Number","Error");			}			else				{					try								
                    {                        System.Data.DataSet ds = new System.Data.DataSet();                        string SQLString = @"SELECT dbo.DocketMaster.FD, dbo.DocketMaster.[Date], dbo.DocketMaster.OrderDesc, dbo.RequisitionSlipMaster.RqNo, 
                        dbo.IssueSlipMaster.IssueSlipNumber, dbo.IssueSlipMaster.[Date] AS IssueDate, dbo.IssueSlip.ItemCode, dbo.IssueSlip.Quantity, 
                        dbo.Stock.name, dbo.Stock.unit , AccountMaster.codeNo, 
                        AccountMaster.Name AS PartyName FROM    dbo.DocketMaster INNER JOIN 
                            dbo.RequisitionSlipMaster ON dbo.DocketMaster.FD = dbo.RequisitionSlipMaster.DocketNo INNER JOIN 
                            dbo.IssueSlipMaster ON dbo.RequisitionSlipMaster.RqNo = dbo.IssueSlipMaster.RqNo INNER JOIN 
                            dbo.IssueSlip ON dbo.IssueSlipMaster.IssueSlipNumber = dbo.IssueSlip.IssueSlipNumber INNER JOIN 
                            dbo.Stock ON dbo.IssueSlip.ItemCode = dbo.Stock.StockACC INNER JOIN AccountMaster ON DocketMaster.Party_Code = AccountMaster.codeNo 
                            where DocketMaster.FD=?";

						OleDbDataAdapter da1 = new OleDbDataAdapter(SQLString,FrontClass.dbConnection); 
						da1.SelectCommand.Parameters.AddWithValue("?", cmbDocketNo.Text.Trim());
						da1.Fill(ds,"DocketIssues");
			
						// The viewer opens before the report is built, so an exception from
						// RPTDocketIssues or SetDataSource leaves an empty viewer open.
						Form1 frm = new Form1();
						frm.MdiParent = System.Windows.Forms.Form.ActiveForm;
						frm.Show();

						RPTDocketIssues rpDocket = new RPTDocketIssues();
						rpDocket.SetDataSource(ds);
						frm.CRViewer1.ReportSource = rpDocket;
						this.Hide();
					}					catch(Exception exp)
					{
						
						MessageBox.Show(exp.Message,"Error");
					}			}	
		}
    }
}
