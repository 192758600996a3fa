/*
 * A window that shows an issue slip as a Crystal report. The constructor can render and print one
 * slip at once, and then fills the combo with the issue slip numbers found in IssueSlipMaster. The
 * Show button renders the slip that is selected. ShowReport loads master and detail rows from
 * FrontClass.dbConnection into one DataSet, binds the master rows to the main report and the
 * detail rows to its subreport, and swaps the result into the viewer. Close hides the form and
 * then disposes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
    public class ShowIssueSlip : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox CBISNumbers;
        private System.Windows.Forms.Button cmdShow;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdClose;
        private System.ComponentModel.Container components = null;

        public ShowIssueSlip(bool Print,string IssueSlipNumber)
        {
            InitializeComponent();
            // Printing runs before Fillcontrols, so it relies only on the number passed in and not
            // on the combo.
            if(Print)
            {
                ShowReport(true,IssueSlipNumber);
            }
            Fillcontrols();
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

        #region Windows Form Designer generated code
       

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowIssueSlip));
            this.CBISNumbers = new System.Windows.Forms.ComboBox();
            this.cmdShow = new System.Windows.Forms.Button();
            this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CBISNumbers
            // 
            this.CBISNumbers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBISNumbers.ItemHeight = 13;
            this.CBISNumbers.Location = new System.Drawing.Point(368, 0);
            this.CBISNumbers.Name = "CBISNumbers";
            this.CBISNumbers.Size = new System.Drawing.Size(96, 21);
            this.CBISNumbers.TabIndex = 28999;
            // 
            // cmdShow
            // 
            this.cmdShow.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShow.Location = new System.Drawing.Point(472, 0);
            this.cmdShow.Name = "cmdShow";
            this.cmdShow.Size = new System.Drawing.Size(88, 23);
            this.cmdShow.TabIndex = 28998;
            this.cmdShow.Text = "Show";
            this.cmdShow.UseVisualStyleBackColor = false;
            this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
            // 
            // CRViewer
            // 
            this.CRViewer.ActiveViewIndex = -1;
            this.CRViewer.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CRViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CRViewer.DisplayGroupTree = false;
            this.CRViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CRViewer.Location = new System.Drawing.Point(0, 0);
            this.CRViewer.Name = "CRViewer";
            this.CRViewer.SelectionFormula = "";
            this.CRViewer.ShowGroupTreeButton = false;
            this.CRViewer.Size = new System.Drawing.Size(1028, 752);
            this.CRViewer.TabIndex = 28997;
            this.CRViewer.ViewTimeSelectionFormula = "";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(296, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 23);
            this.label2.TabIndex = 29002;
            this.label2.Text = "Issue Slip #";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClose.Location = new System.Drawing.Point(568, 0);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(88, 23);
            this.cmdClose.TabIndex = 29003;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // ShowIssueSlip
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(1028, 752);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CBISNumbers);
            this.Controls.Add(this.cmdShow);
            this.Controls.Add(this.CRViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShowIssueSlip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Issue Slip";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ShowIssueSlip_Load);
            this.ResumeLayout(false);

        }
        #endregion
       
        public void Fillcontrols()
        {
            OleDbDataReader OReader=null;
            try
            {
                CBISNumbers.Items.Add("hello");
                // Clearing before loading means a repeated call replaces the list instead of
                // appending to it.
                CBISNumbers.Items.Clear();
                // GROUP BY returns each slip number once, even when the master table holds several
                // rows for it.
                string SqlStr="select IssueSlipNumber from IssueSlipMaster group by IssueSlipNumber";
                OleDbCommand ComObj= new OleDbCommand(SqlStr,FrontClass.dbConnection);
                OReader= ComObj.ExecuteReader();
                while(OReader.Read())
                {
                    // GetString throws if the column is not text, and that exception goes to the
                    // catch below.
                    CBISNumbers.Items.Add(OReader.GetString(0));
                }
                OReader.Close();
                ComObj.Dispose();
            }
            catch(Exception er)
            {
                // The reader is closed on failure so the shared connection can run later commands.
                if(OReader!=null)
                    OReader.Close();
                MessageBox.Show(er.Message);
            }
        }

        private void cmdShow_Click(object sender, System.EventArgs e)
        {
            // With a DropDownList and nothing selected, Text is empty, so the report is built for
            // an empty slip number.
            ShowReport(false,CBISNumbers.Text);
        }

        private void ShowReport(bool Print,string IssueSlipNumber)
        {
            try
            {
                DataSet Ds= new DataSet();
                string MasterQuery="select IssueSlipNumber,RqNo,Date from IssueSlipMaster "+ 
                    " where IssueSlipNumber= ?";
                string DetailedQuery="select I.ItemCode as ItemCode,I.Quantity as Qty,A.Name as ItemName from IssueSlip I "+
                    " inner join AccountMaster A on I.ItemCode = A.codeNo "+
                    " where IssueSlipNumber= ?";
                OleDbCommand MasterCmd= new OleDbCommand(MasterQuery,FrontClass.dbConnection);
                // OleDb matches "?" placeholders by position. A null number is sent as an empty
                // string, which matches no slip.
                MasterCmd.Parameters.AddWithValue("?",IssueSlipNumber ?? "");
                OleDbDataAdapter ODMaster= new OleDbDataAdapter(MasterCmd);
                OleDbCommand DetailedCmd= new OleDbCommand(DetailedQuery,FrontClass.dbConnection);
                DetailedCmd.Parameters.AddWithValue("?",IssueSlipNumber ?? "");
                OleDbDataAdapter ODDetailed= new OleDbDataAdapter(DetailedCmd);
                // The two tables are named so the report and subreport can each be given theirs by
                // name below.
                ODMaster.Fill(Ds,"ISMaster");
                ODDetailed.Fill(Ds,"ISDetailed");

                RptIssueSlip Rpt= new RptIssueSlip();
                Rpt.SetDataSource(Ds.Tables["ISMaster"]);
                // If RptIssueSlip has no subreport by this name, the exception is caught and shown
                // in a message box.
                ReportDocument SubRpt=Rpt.OpenSubreport("IssueSlipDetails");
                SubRpt.SetDataSource(Ds.Tables["ISDetailed"]);
                // The old report is disposed only after the new one is assigned, so the viewer
                // never holds a disposed document.
                ReportDocument shownBefore = this.CRViewer.ReportSource as ReportDocument;
                this.CRViewer.ReportSource= Rpt;
                if (shownBefore != null) shownBefore.Dispose();
                this.CRViewer.Show();
                if(Print==true)
                {
                    // The zoom is set to 100 percent just before printing.
                    CRViewer.Zoom(100);
                    CRViewer.PrintReport();
                }
  
            }
            catch(Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }



		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Hide();
            this.Dispose();
		}

		private void ShowIssueSlip_Load(object sender, System.EventArgs e)
		{
				this.Parent.Refresh();
		}
    }
   
}
