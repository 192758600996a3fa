/*
 * Maximized window that shows a delivery challan register for one docket in its own Crystal
 * Reports viewer. On load, cmbDocket is filled with every FD value in DocketMaster. View Report
 * then reads challan header and line rows, joined to Docket and AccountMaster, whose FD equals the
 * combo text, ordered by date and then advice number. The rows fill a ChalanRegister table, the
 * report's header text objects are overwritten, and the new report replaces the one shown before.
 * The date pickers and their labels start hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;





namespace NorreLix
{
	/// <summary>
	/// Summary description for RptDocketChalanRegNew.
	/// </summary>
	public class RptDocketChalanRegNew : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
		private System.Windows.Forms.Button cmdRep;
		/// <summary>
		/// CtrlDTFrom and CtrlDTTo are public and hidden; the challan query never reads them.
		/// </summary>
		public DateTimePicker CtrlDTFrom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public DateTimePicker CtrlDTTo;
		public string type;
        private System.Windows.Forms.ComboBox cmbDocket;
		private System.ComponentModel.Container components = null;

		public RptDocketChalanRegNew()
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
            this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.cmdRep = new System.Windows.Forms.Button();
            this.CtrlDTFrom = new DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.CtrlDTTo = new DateTimePicker();
            this.cmbDocket = new System.Windows.Forms.ComboBox();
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
            this.CtrlDTFrom.Location = new System.Drawing.Point(590, 16);
            this.CtrlDTFrom.Name = "CtrlDTFrom";
            this.CtrlDTFrom.Size = new System.Drawing.Size(104, 20);
            this.CtrlDTFrom.TabIndex = 89;
            this.CtrlDTFrom.Value = new System.DateTime(2008, 11, 17, 0, 0, 0, 0);
            this.CtrlDTFrom.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(700, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 87;
            this.label2.Text = "To";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(526, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 85;
            this.label3.Text = "From:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Visible = false;
            // 
            // CtrlDTTo
            // 
            this.CtrlDTTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.CtrlDTTo.Location = new System.Drawing.Point(753, 16);
            this.CtrlDTTo.Name = "CtrlDTTo";
            this.CtrlDTTo.Size = new System.Drawing.Size(105, 20);
            this.CtrlDTTo.TabIndex = 88;
            this.CtrlDTTo.Value = new System.DateTime(2006, 3, 22, 15, 20, 3, 762);
            this.CtrlDTTo.Visible = false;
            // 
            // cmbDocket
            // 
            this.cmbDocket.FormattingEnabled = true;
            this.cmbDocket.Location = new System.Drawing.Point(219, 15);
            this.cmbDocket.Name = "cmbDocket";
            this.cmbDocket.Size = new System.Drawing.Size(121, 21);
            this.cmbDocket.TabIndex = 90;
            // 
            // RptDocketChalanRegNew
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(858, 727);
            this.Controls.Add(this.cmbDocket);
            this.Controls.Add(this.cmdRep);
            this.Controls.Add(this.CtrlDTFrom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CtrlDTTo);
            this.Controls.Add(this.CRViewer);
            this.Name = "RptDocketChalanRegNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RptChalanRegNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RptDocketChalanRegNew_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the delivery challan register for the docket typed or picked in cmbDocket; the
		/// date pickers are not used by the query.
		/// </summary>
		private void cmdRep_Click(object sender, System.EventArgs e)
		{
			String strlist;
			
			DataSet ds = new DataSet();
			strlist="SELECT DeleiveryChalanMaster.AdviceNo,  DeleiveryChalanMaster.FD, "
				+" DeleiveryChalanMaster.Date,  DeleiveryChalanMaster.address, "
				+" Docket.ProdCode,  AccountMaster.Name, DeleiveryChalan.descrip, "
				+" DeleiveryChalan.Qty as Qty"
				+" FROM DeleiveryChalanMaster INNER JOIN "
				+" DeleiveryChalan ON 	DeleiveryChalanMaster.AdviceNo = DeleiveryChalan.AdviceNo INNER "
				+" JOIN Docket ON DeleiveryChalan.sno = Docket.sno INNER JOIN "
				+" AccountMaster ON Docket.ProdCode = AccountMaster.codeNo "
				+" WHERE     DeleiveryChalanMaster.FD = ? order by DeleiveryChalanMaster.Date,DeleiveryChalanMaster.AdviceNo "; 

			OleDbDataAdapter adapter1 = new OleDbDataAdapter(strlist,FrontClass.dbConnection);
			// This is an exact match, not a prefix, so a partial docket number returns no rows.
			adapter1.SelectCommand.Parameters.AddWithValue("@FD", cmbDocket.Text);
			adapter1.Fill(ds,"ChalanRegister");

			RptChalanRegister rw = new RptChalanRegister();
			// These header objects are looked up by name in Section1; a missing name makes the
			// cast or access fail, and no handler here catches it.
			TextObject from = (TextObject)rw.Section1.ReportObjects["from"];
			from.Text ="";
			TextObject text2 = (TextObject)rw.Section1.ReportObjects["Text2"];
			text2.Text ="Delivery Chalan Register of "+cmbDocket.Text;
			TextObject text6 = (TextObject)rw.Section1.ReportObjects["Text6"];
			text6.Text = "";
			TextObject text1 = (TextObject)rw.Section1.ReportObjects["Text1"];
			text1.Text="";
			TextObject to = (TextObject)rw.Section1.ReportObjects["to"];
			to.Text = "";
			rw.SetDataSource(ds);
			// The old report is kept until the viewer has switched to the new one and only then
			// disposed, so repeated clicks do not keep earlier documents alive.
			ReportDocument shownBefore = CRViewer.ReportSource as ReportDocument;
			CRViewer.ReportSource=rw;
			if (shownBefore != null) shownBefore.Dispose();

		}

        private void RptDocketChalanRegNew_Load(object sender, EventArgs e)
        {
            OleDbDataReader dr = null;
            try
            {
                cmbDocket.Items.Add("Temp Item");
                cmbDocket.Items.Clear();

                String selectStr = "select FD from DocketMaster ";

                // The shared connection has to be open already, because ExecuteReader does not
                // open it.
                OleDbCommand cmd = new OleDbCommand(selectStr, FrontClass.dbConnection);


                dr = cmd.ExecuteReader();

                // Always call Read before accessing data.
                while (dr.Read())
                {
                    // GetString throws on a null or non-string FD; the catch below then closes the
                    // reader and shows the message, leaving the list partly filled.
                    cmbDocket.Items.Add(dr.GetString(0));

                }

                // always call Close when done reading.
                dr.Close();

            }

            catch (Exception ex)
            {
                if (dr != null)
                    dr.Close();
                MessageBox.Show(ex.Message);
            }
        }

    
	}
}
