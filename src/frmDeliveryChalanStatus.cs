/*
 * Shows the delivery chalan rows whose Status is 'N' in a flex grid, filtered by an FD value that
 * is picked or typed in the combo box, and lets the user flip a row's status by double-clicking
 * it. On load, the combo already holds "All"; the distinct pending FD values are added after it,
 * and only then is CheckInt set to 1. Populate_Flex_Grid runs a query only for "All" or for text
 * that matches a combo item. Populate_Data_Grid then rebuilds the grid from a three-table join. A
 * double-click toggles the selected row's Status cell between Y and N and writes that cell back to
 * the database. Each database step closes the shared FrontClass.dbConnection if it is open and
 * reopens it before running its command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;


using System.Text;
using Microsoft.Win32;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NorreLix;




namespace NorreLix
{
	/// <summary>
	/// Summary description for frmDeliveryChalanStatus.
	/// </summary>
	public class frmDeliveryChalanStatus : System.Windows.Forms.Form
	{
		private AxMSFlexGridLib.AxMSFlexGrid RecFlexGrid;
        private System.Windows.Forms.Label DocketNoLbl;
        private ComboBox DocketNoTxt;
        /// <summary>
        /// Stays 0 until the Load handler has filled the combo and cleared its text, so the text
        /// change caused by that clearing does not load the grid; Populate_Flex_Grid and the
        /// selection handler act only when it is 1.
        /// </summary>
        public int CheckInt = 0;
        protected int intStatusPosition = 0;
        protected int intAddressPosition = 0;
        protected int intPartyCodePosition = 0;
        protected int intFdPosition = 0;
        protected int intAdvicePosition = 0;
        protected int intPartyNamePosition = 0;      
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDeliveryChalanStatus()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDeliveryChalanStatus));
            this.RecFlexGrid = new AxMSFlexGridLib.AxMSFlexGrid();
            this.DocketNoLbl = new System.Windows.Forms.Label();
            this.DocketNoTxt = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.RecFlexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // RecFlexGrid
            // 
            this.RecFlexGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RecFlexGrid.Location = new System.Drawing.Point(0, 43);
            this.RecFlexGrid.Name = "RecFlexGrid";
            this.RecFlexGrid.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("RecFlexGrid.OcxState")));
            this.RecFlexGrid.Size = new System.Drawing.Size(794, 232);
            this.RecFlexGrid.TabIndex = 3;
            this.RecFlexGrid.DblClick += new System.EventHandler(this.RecFlexGrid_DblClick);
            this.RecFlexGrid.Enter += new System.EventHandler(this.RecFlexGrid_Enter);
            // 
            // DocketNoLbl
            // 
            this.DocketNoLbl.Location = new System.Drawing.Point(24, 16);
            this.DocketNoLbl.Name = "DocketNoLbl";
            this.DocketNoLbl.Size = new System.Drawing.Size(64, 21);
            this.DocketNoLbl.TabIndex = 4;
            this.DocketNoLbl.Text = "Docket No.";
            // 
            // DocketNoTxt
            // 
            this.DocketNoTxt.Items.AddRange(new object[] {
            "All"});
            this.DocketNoTxt.Location = new System.Drawing.Point(88, 16);
            this.DocketNoTxt.Name = "DocketNoTxt";
            this.DocketNoTxt.Size = new System.Drawing.Size(121, 21);
            this.DocketNoTxt.TabIndex = 5;
            this.DocketNoTxt.TextChanged += new System.EventHandler(this.DocketNoTxt_TextChanged);
            this.DocketNoTxt.SelectedIndexChanged += new System.EventHandler(this.DocketNoTxt_SelectedIndexChanged);
            // 
            // frmDeliveryChalanStatus
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(794, 275);
            this.Controls.Add(this.DocketNoTxt);
            this.Controls.Add(this.DocketNoLbl);
            this.Controls.Add(this.RecFlexGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmDeliveryChalanStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Delivery Chalan Pending";
            this.Load += new System.EventHandler(this.frmDeliveryChalanStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RecFlexGrid)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private void frmDeliveryChalanStatus_Load(object sender, System.EventArgs e)
        {

            this.Populate_FD_ComboBox();
            DocketNoTxt.Text = "";
            CheckInt = 1;

        }
        protected void Populate_FD_ComboBox()
        {
            // Only FD values with at least one row still at Status 'N' are offered, and they are
            // appended after the designer's "All" item.
            String strSqlCommand = "Select Distinct(FD) from  DeleiveryChalanMaster where  Status ='N' order by Fd";
            // Closing first keeps Open from throwing on a connection that is already open; the
            // connection is left open after the reader is closed.
            if (FrontClass.dbConnection.State == System.Data.ConnectionState.Open) FrontClass.dbConnection.Close();
            FrontClass.dbConnection.Open();

            OleDbCommand mySqlCommand = new OleDbCommand(strSqlCommand, FrontClass.dbConnection);
            OleDbDataReader myReader = mySqlCommand.ExecuteReader();
            while (myReader.Read())
            {
                DocketNoTxt.Items.Add(myReader[0].ToString());
            }
            myReader.Close();
        }
        private void DocketNoTxt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (CheckInt == 1)
            {
                Populate_Flex_Grid();
            }
        }
        private void DocketNoTxt_Click(object sender, System.EventArgs e)
        {
            CheckInt = 1;
        }
        protected void Populate_Data_Grid(string pFD)
        {
            // Clear empties cell text, so the header is rewritten and Rows is reset to 2, which is
            // the header plus one empty row.
            RecFlexGrid.Clear();
            Set_Grid_Names();
            int numRows = 1;
            RecFlexGrid.Rows = 2;
            // These widths are set after Set_Grid_Names, so column 5 ends at 2000 rather than the
            // 3000 that method sets.
            RecFlexGrid.set_ColWidth(4, 5000);
            RecFlexGrid.set_ColWidth(5, 2000);
            string strSqlCommand;
            if (pFD == "All")
            {
                strSqlCommand = "  SELECT     DocketMaster.Party_Code , DeleiveryChalanMaster.AdviceNo , DeleiveryChalanMaster.FD ,    DeleiveryChalanMaster.[Date] , DeleiveryChalanMaster.address , DeleiveryChalanMaster.Status ,    CompanyDetails.Address_1    FROM         DocketMaster INNER JOIN     DeleiveryChalanMaster ON DocketMaster.FD = DeleiveryChalanMaster.FD INNER JOIN     CompanyFirstDetail CompanyDetails ON DocketMaster.Party_Code = CompanyDetails.code     Where status ='N'  Order by DeleiveryChalanMaster.Fd ,DeleiveryChalanMaster.AdviceNo";
            }
            else
            {
                // The '?' is an OleDb positional placeholder filled by the parameter added below;
                // the name given there plays no part in binding.
                strSqlCommand = "  SELECT     DocketMaster.Party_Code , DeleiveryChalanMaster.AdviceNo , DeleiveryChalanMaster.FD ,    DeleiveryChalanMaster.[Date] , DeleiveryChalanMaster.address , DeleiveryChalanMaster.Status ,    CompanyDetails.Address_1    FROM         DocketMaster INNER JOIN     DeleiveryChalanMaster ON DocketMaster.FD = DeleiveryChalanMaster.FD INNER JOIN     CompanyFirstDetail CompanyDetails ON DocketMaster.Party_Code = CompanyDetails.code     Where status ='N'  and DeleiveryChalanMaster.FD = ?   Order by DeleiveryChalanMaster.Fd ,DeleiveryChalanMaster.AdviceNo";
            }
            if (FrontClass.dbConnection.State == System.Data.ConnectionState.Open)
            {
                FrontClass.dbConnection.Close();
            }
            FrontClass.dbConnection.Open();

            OleDbCommand mySqlCommand = new OleDbCommand(strSqlCommand, FrontClass.dbConnection);
            if (pFD != "All")
            {
                mySqlCommand.Parameters.AddWithValue("@FD", (object)pFD ?? DBNull.Value);
            }
            OleDbDataReader myReader = mySqlCommand.ExecuteReader();
            while (myReader.Read())
            {
                // Reader columns go to grid columns out of order: Party_Code to 3, AdviceNo to 2,
                // FD to 1, Date to 0, address to 4, Status to 6 and Address_1 to 5.
                RecFlexGrid.set_TextMatrix(numRows, 3, myReader.GetString(0).Trim());
                RecFlexGrid.set_TextMatrix(numRows, 2, myReader.GetString(1).Trim());
                RecFlexGrid.set_TextMatrix(numRows, 1, myReader.GetString(2).Trim());
                RecFlexGrid.set_TextMatrix(numRows, 0, ((System.DateTime)myReader.GetValue(3)).ToShortDateString());
                RecFlexGrid.set_TextMatrix(numRows, 4, myReader.GetString(4).Trim());
                RecFlexGrid.set_TextMatrix(numRows, 6, myReader.GetString(5).Trim());
                RecFlexGrid.set_TextMatrix(numRows, 5, myReader.GetString(6).Trim());
                // Rows is kept one past the last filled row, so the grid always ends with an empty
                // row; with three records, rows 1 to 3 are filled and Rows is 5.
                numRows = numRows + 1;
                RecFlexGrid.Rows = numRows + 1;
            }
            myReader.Close();
        }
        private void RecFlexGrid_DblClick(object sender, System.EventArgs e)
        {
            // The cell is toggled first because Set_Status_In_DB reads the new value back from
            // that same cell.
            Set_Status_Flag();
            Set_Status_In_DB();
        }
        protected void Set_Status_Flag()
        {
            // Only Y and N are flipped; any other text, such as the empty cells of the trailing
            // blank row, is left unchanged.
            if (RecFlexGrid.get_TextMatrix(RecFlexGrid.RowSel, 6) == "Y")
            {
                RecFlexGrid.set_TextMatrix(RecFlexGrid.RowSel, 6, "N");
            }
            else if (RecFlexGrid.get_TextMatrix(RecFlexGrid.RowSel, 6) == "N")
            {
                RecFlexGrid.set_TextMatrix(RecFlexGrid.RowSel, 6, "Y");
            }
        }
        protected void Set_Status_In_DB()
        {
            // OleDb binds the placeholders in the order the parameters are added, so Status must
            // be added before AdviceNo.
            string strSqlQuery = " Update DeleiveryChalanMaster  set Status = ? where AdviceNo = ?";
            if (FrontClass.dbConnection.State == System.Data.ConnectionState.Open) FrontClass.dbConnection.Close();
            FrontClass.dbConnection.Open();

            OleDbCommand mySqlCommand = new OleDbCommand(strSqlQuery, FrontClass.dbConnection);
            mySqlCommand.Parameters.AddWithValue("@Status", RecFlexGrid.get_TextMatrix(RecFlexGrid.RowSel, 6));
            // The key is the advice number in column 2, so every DeleiveryChalanMaster row with
            // that number gets the new status.
            mySqlCommand.Parameters.AddWithValue("@AdviceNo", (object)RecFlexGrid.get_TextMatrix(RecFlexGrid.RowSel, 2) ?? DBNull.Value);
            mySqlCommand.ExecuteNonQuery();
        }
        protected void Set_Grid_Names()
        {
            RecFlexGrid.set_TextMatrix(0, 0, "Date");
            RecFlexGrid.set_ColAlignment(0, (short)MSFlexGridLib.AlignmentSettings.flexAlignLeftBottom);
            RecFlexGrid.set_TextMatrix(0, 1, "FD");
            RecFlexGrid.set_ColAlignment(1, (short)MSFlexGridLib.AlignmentSettings.flexAlignLeftBottom);
            RecFlexGrid.set_TextMatrix(0, 2, "Advice No");
            RecFlexGrid.set_ColAlignment(2, (short)MSFlexGridLib.AlignmentSettings.flexAlignLeftBottom);
            RecFlexGrid.set_TextMatrix(0, 3, "Party Code");
            RecFlexGrid.set_ColAlignment(3, (short)MSFlexGridLib.AlignmentSettings.flexAlignLeftBottom);
            RecFlexGrid.set_TextMatrix(0, 4, "Party Name");
            RecFlexGrid.set_ColAlignment(4, (short)MSFlexGridLib.AlignmentSettings.flexAlignLeftBottom);
            RecFlexGrid.set_TextMatrix(0, 5, "Address");
            RecFlexGrid.set_ColAlignment(5, (short)MSFlexGridLib.AlignmentSettings.flexAlignLeftBottom);
            RecFlexGrid.set_ColWidth(5, 3000);
            RecFlexGrid.set_TextMatrix(0, 6, "Status");
            RecFlexGrid.set_ColAlignment(6, (short)MSFlexGridLib.AlignmentSettings.flexAlignLeftBottom);

        }
        protected bool Check_FD_Exist(string pFD)
        {
            bool retValue;
            // FindStringExact matches a whole item without regard to case, so typed text counts
            // only when it equals an item.
            if (DocketNoTxt.FindStringExact(pFD) != -1)
            {
                retValue = true;
            }
            else
            {
                retValue = false;
            }
            return retValue;
        }
        protected void Populate_Flex_Grid()
        {
            // Text that is neither "All" nor an item, such as a partly typed FD, leaves the grid
            // as it was.
            if (CheckInt == 1)
                {
                    if (DocketNoTxt.Text == "All")
                    {
                        this.Populate_Data_Grid(DocketNoTxt.Text);
                        
                    }
                    else if (Check_FD_Exist(DocketNoTxt.Text) == true)
                    {
                        this.Populate_Data_Grid(DocketNoTxt.Text);
                       
                    }
                
            }
        }




        /// <summary>
        /// This fires on each keystroke as well as on selection, so the grid refreshes as soon as
        /// the typed text matches an item.
        /// </summary>
        private void DocketNoTxt_TextChanged(object sender, System.EventArgs e)
        {
            Populate_Flex_Grid();
        }

        private void RecFlexGrid_Enter(object sender, System.EventArgs e)
        {

        }
    }
}
