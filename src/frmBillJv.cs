/*
 * Builds and saves a journal voucher that starts with a credit to one party for a given amount and
 * lets the user add balancing lines. The constructor stores the party and the amount. Load calls
 * NewVoucher, which fills both account combo columns from AccountMaster, seeds a one-row table
 * shaped like JVouchers and binds it to the grid. Cell edits keep debit and credit exclusive
 * within a row and recompute the totals that both save buttons check. Saving turns the table's
 * deleted, added and modified rows into SQL batches, then either closes the form or starts a fresh
 * voucher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorreLix
{
    public class frmBillJv : Form
    {
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label label1;
        private DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtVR;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgDetails;
        private System.Windows.Forms.DataGridViewComboBoxColumn ACC;
        private System.Windows.Forms.DataGridViewComboBoxColumn AccName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Details;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmountDebit;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmountCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.TextBox txtTotalCredit;
        private System.Windows.Forms.TextBox txtTotalDebit;
        private System.Windows.Forms.Button cmdAddAnother;

        /// <summary>
        /// The order of the columns added to dgDetails fixes the indices the handlers use: 0 and 1
        /// are the two account pickers, both bound to AccountCode, 2 is Details, 3 debit, 4 credit
        /// and 5 the hidden TransID. Enter triggers cmdSave and Esc triggers cmdCancel through
        /// AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle debitCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle creditCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVR = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dgDetails = new System.Windows.Forms.DataGridView();
            this.ACC = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AccName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Details = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmountDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmountCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtTotalCredit = new System.Windows.Forms.TextBox();
            this.txtTotalDebit = new System.Windows.Forms.TextBox();
            this.dtpDate = new DateTimePicker();
            this.cmdAddAnother = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Location = new System.Drawing.Point(497, 293);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(84, 23);
            this.cmdSave.TabIndex = 7;
            this.cmdSave.Text = "&Save && Close";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(416, 293);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Date";
            // 
            // txtVR
            // 
            this.txtVR.Enabled = false;
            this.txtVR.Location = new System.Drawing.Point(84, 6);
            this.txtVR.Name = "txtVR";
            this.txtVR.ReadOnly = true;
            this.txtVR.Size = new System.Drawing.Size(100, 20);
            this.txtVR.TabIndex = 1;
            this.txtVR.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Voucher No.";
            // 
            // dgDetails
            // 
            this.dgDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ACC,
            this.AccName,
            this.Details,
            this.AmountDebit,
            this.AmountCredit,
            this.ID});
            this.dgDetails.Location = new System.Drawing.Point(14, 57);
            this.dgDetails.Name = "dgDetails";
            this.dgDetails.Size = new System.Drawing.Size(657, 204);
            this.dgDetails.TabIndex = 4;
            this.dgDetails.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDetails_CellValueChanged);
            this.dgDetails.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgDetails_CellBeginEdit);
            this.dgDetails.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgDetails_UserAddedRow);
            this.dgDetails.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgDetails_DefaultValuesNeeded);
            this.dgDetails.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgDetails_DataError);
            // 
            // ACC
            // 
            this.ACC.DataPropertyName = "AccountCode";
            this.ACC.HeaderText = "A/Code";
            this.ACC.Name = "ACC";
            this.ACC.Width = 80;
            // 
            // AccName
            // 
            this.AccName.DataPropertyName = "AccountCode";
            this.AccName.HeaderText = "Title";
            this.AccName.Name = "AccName";
            this.AccName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AccName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.AccName.Width = 200;
            // 
            // Details
            // 
            this.Details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Details.DataPropertyName = "Details";
            this.Details.HeaderText = "Details";
            this.Details.Name = "Details";
            // 
            // AmountDebit
            // 
            this.AmountDebit.DataPropertyName = "DebitAmount";
            debitCellStyle.Format = "N2";
            debitCellStyle.NullValue = null;
            this.AmountDebit.DefaultCellStyle = debitCellStyle;
            this.AmountDebit.HeaderText = "Debit";
            this.AmountDebit.Name = "AmountDebit";
            this.AmountDebit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AmountCredit
            // 
            this.AmountCredit.DataPropertyName = "CreditAmount";
            creditCellStyle.Format = "N2";
            creditCellStyle.NullValue = "0";
            this.AmountCredit.DefaultCellStyle = creditCellStyle;
            this.AmountCredit.HeaderText = "Credit";
            this.AmountCredit.Name = "AmountCredit";
            this.AmountCredit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "TransID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // txtTotalCredit
            // 
            this.txtTotalCredit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalCredit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalCredit.Location = new System.Drawing.Point(569, 267);
            this.txtTotalCredit.MaxLength = 10;
            this.txtTotalCredit.Name = "txtTotalCredit";
            this.txtTotalCredit.ReadOnly = true;
            this.txtTotalCredit.Size = new System.Drawing.Size(102, 20);
            this.txtTotalCredit.TabIndex = 6;
            this.txtTotalCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalDebit
            // 
            this.txtTotalDebit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalDebit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalDebit.Location = new System.Drawing.Point(469, 267);
            this.txtTotalDebit.MaxLength = 10;
            this.txtTotalDebit.Name = "txtTotalDebit";
            this.txtTotalDebit.ReadOnly = true;
            this.txtTotalDebit.Size = new System.Drawing.Size(101, 20);
            this.txtTotalDebit.TabIndex = 5;
            this.txtTotalDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dtpDate
            // 
            this.dtpDate.CalendarForeColor = System.Drawing.Color.MidnightBlue;
            this.dtpDate.CalendarTitleBackColor = System.Drawing.Color.LightSteelBlue;
            this.dtpDate.CalendarTitleForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.dtpDate.CalendarTrailingForeColor = System.Drawing.Color.Salmon;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(84, 31);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(91, 20);
            this.dtpDate.TabIndex = 3;
            this.dtpDate.Value = new System.DateTime(2008, 12, 26, 4, 34, 16, 0);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // cmdAddAnother
            // 
            this.cmdAddAnother.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddAnother.Location = new System.Drawing.Point(587, 293);
            this.cmdAddAnother.Name = "cmdAddAnother";
            this.cmdAddAnother.Size = new System.Drawing.Size(84, 23);
            this.cmdAddAnother.TabIndex = 9;
            this.cmdAddAnother.Text = "&Add Another";
            this.cmdAddAnother.UseVisualStyleBackColor = true;
            this.cmdAddAnother.Click += new System.EventHandler(this.cmdAddAnother_Click);
            // 
            // frmBillJv
            // 
            this.AcceptButton = this.cmdSave;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(683, 328);
            this.Controls.Add(this.cmdAddAnother);
            this.Controls.Add(this.txtTotalCredit);
            this.Controls.Add(this.txtTotalDebit);
            this.Controls.Add(this.dgDetails);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtVR);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdSave);
            this.Name = "frmBillJv";
            this.Text = "Add Bill ";
            this.Load += new System.EventHandler(this.frmBillJv_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Running sums of the grid's debit and credit columns, rewritten by calculateJvTotals and
        /// compared by both save buttons.
        /// </summary>
        public double totalDebit = 0;
        public double totalCredit = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Amount and account code of the seed row that NewVoucher credits; the parameterless
        /// constructor leaves them at 0 and empty.
        /// </summary>
        private double voucherAmount = 0;
        private string partyCode = "";

        private frmBillJv()
        {
            InitializeComponent();
        }

        public frmBillJv(DateTime vrDate, string supplierCode, double Amount)
        {
            InitializeComponent(); dtpDate.Value = vrDate;
            partyCode = supplierCode;
           voucherAmount=Amount;
        }

        private void frmBillJv_Load(System.Object sender, System.EventArgs e)
        {
            NewVoucher();
        }

        private void NewVoucher()
        {
            txtVR.Text = GenerateVoucherNumber(dtpDate.Value);
           
            dgDetails.AutoGenerateColumns = false;
            // Two lookups of the same accounts. One is ordered by code for the code column; the
            // other appends the code to the name and is sorted by name for the title column. Both
            // use CodeNo as the value, so either picker sets the same AccountCode.
            string str = "Select CodeNo,Name from AccountMaster where type<>'C'  order by CodeNo";
            DataTable dtbl = Connection.executeQuery(str);
             string  str2 = "Select CodeNo,Name +'('+codeNo+')' as Name from AccountMaster where type<>'C' order by Name";
            DataTable dtbl1 = Connection.executeQuery(str2);
       
 
                ACC.DataSource = dtbl;
                ACC.ValueMember = "CodeNo";
                AccName.DataSource = dtbl1;
                AccName.DisplayMember = "Name";
                AccName.ValueMember = "CodeNo";
                
        
                // A condition that matches no row returns only the JVouchers schema, giving an
                // empty table whose columns the seed row and later saves rely on.
                str = "Select *  from JVouchers where 1=0";
                dtbl = Connection.executeQuery(str);
                DataRow dr = dtbl.NewRow();
                dr["date"] = dtpDate.Value;
                dr["Details"] = "To Record Bill of";
                dr["AccountCode"] = partyCode;
                dr["CreditAmount"] = voucherAmount;
                dr["DebitAmount"] = 0;
                
                

                dtbl.Rows.Add(dr);
                dgDetails.Rows[0].Cells[0].ReadOnly = true;
                dgDetails.Rows[0].Cells[1].ReadOnly = true;
                dgDetails.DataSource = dtbl;
                calculateJvTotals();

            
        }

        /// <summary>
        /// Numbers restart for each date: the next number is one more than the largest VNo on that
        /// date, padded to four digits. A largest VNo of 7 gives '0008', and a date with no
        /// vouchers gives isnull(...,0)+1 = 1, so '0001'. Past 9999, right() keeps only the last
        /// four digits. A failure shows the message and returns "-1".
        /// </summary>
        public string GenerateVoucherNumber(System.DateTime vrDate)
        {
            try
            {
                string id = "-1";

                string dt = vrDate.ToString("dd-MMM-yyyy");

                string str = "select right('000'+ltrim(str(isnull(max(VNo),0)+1)),4) from JVouchers where Date='" + dt + "'";

                id = Connection.executeScalarQuery(str);
                // A "-1" result from the scalar call falls back to the first number of the day.
                if (id == "-1")
                {
                    return "0001";
                }
                return id;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return "-1";
            }
        }

      
        private void calculateJvTotals()
        {
            try
            {
                totalCredit = 0;
                totalDebit = 0;

                // Every grid row is summed, including the new-row placeholder. A cell whose value
                // is null or not a number throws, and the loop moves on to the next row. The debit
                // is added before the credit is parsed, so a row with debit 50 and an empty credit
                // still adds 50 to the debit total.
                for (int i = 0; i < dgDetails.Rows.Count; i++)
                {
                    try
                    {
                        totalDebit = totalDebit + Double.Parse(dgDetails[3, i].Value.ToString());
                        totalCredit = totalCredit + Double.Parse(dgDetails[4, i].Value.ToString());
                    }
                    catch
                    {
                    }

                }
                txtTotalDebit.Text = totalDebit.ToString();
                txtTotalCredit.Text = totalCredit.ToString();
            }
            catch
            {
                totalDebit = 0;
                totalCredit = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            txtVR.Text = GenerateVoucherNumber(dtpDate.Value);
         }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgDetails_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A value the grid cannot convert is replaced with 0 instead of raising the error
            // dialog; an account column keeps its value, as 0 is no account in its list either.
            if (!(dgDetails.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn))
                dgDetails[e.ColumnIndex, e.RowIndex].Value = 0;
            e.Cancel = false;
        }

        private void dgDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // Indices follow the column order set in InitializeComponent.
            switch (e.ColumnIndex)
            {
                // Both account columns show the same AccountCode, so a change in one is redrawn in
                // the other.
                case 0:
                    dgDetails.Refresh();
                    break;

                case 1:
                    dgDetails.Refresh();
                    
                    break;

                    // A positive debit clears the row's credit. Writing 0 there raises this
                    // handler again for column 4, which leaves the debit alone because 0 is not
                    // above 0.
                    case 3:
                    if ((dgDetails[e.ColumnIndex, e.RowIndex].Value != System.DBNull.Value))
                        if ((double.Parse(dgDetails[e.ColumnIndex, e.RowIndex].Value.ToString()) > 0))
                            dgDetails[4, e.RowIndex].Value = 0;
                    calculateJvTotals();
                    break;
                // Mirror of the debit case: a positive credit clears the row's debit.
                case 4:
                    if ((dgDetails[e.ColumnIndex, e.RowIndex].Value != System.DBNull.Value))
                        if ((double.Parse(dgDetails[e.ColumnIndex, e.RowIndex].Value.ToString()) > 0))
                            dgDetails[3, e.RowIndex].Value = 0;
                    calculateJvTotals();
                    break;

            }
        }

        /// <summary>
        /// Nothing is saved, and no message is shown, unless debits and credits agree within 0.01.
        /// An exception from SaveVoucher shows its message and keeps the form open.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {

            calculateJvTotals();
           
            if (Math.Abs(totalCredit - totalDebit) < 0.01)
            {
                try
                {
                    SaveVoucher();
                    this.Close();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; a DBNull
        /// value becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Skips all writes when Connection.checkClosingDate reports true for the voucher date and
        /// only shows a warning. It then returns normally, so the caller still closes the form or
        /// starts a new voucher.
        /// </summary>
        private void SaveVoucher()
        {
            DataTable deletedRows; DataTable newRows; DataTable modifiedRows;
            string dt = dtpDate.Value.ToString("dd-MMM-yyyy");

            string VrNo = txtVR.Text;
            if (!Connection.checkClosingDate("'" + dt + "'"))
            {

                DataTable dtbl = (DataTable)dgDetails.DataSource;
                // GetChanges returns null when no row is in that state, hence the null checks
                // below.
                deletedRows = dtbl.GetChanges(DataRowState.Deleted);
                newRows = dtbl.GetChanges(DataRowState.Added);
                modifiedRows = dtbl.GetChanges(DataRowState.Modified);

                String deletedQry = "";
                if (deletedRows != null)
                {
                    foreach (DataRow dr in deletedRows.Rows)
                    {
                        // A deleted row's current values can't be read, so its key comes from the
                        // Original version.
                        string id = dr["TransId", DataRowVersion.Original].ToString();
                        deletedQry = deletedQry + "Delete from JVouchers where TRansId=" + id + ";";
                    }
                }
                string modifiedQry = "";
                if (modifiedRows != null)
                    foreach (DataRow dr in modifiedRows.Rows)
                    {
                        string id = dr["TransId", DataRowVersion.Original].ToString();
                        // Updates change only the details, account and amounts; an empty amount is
                        // written as 0.
                        modifiedQry = modifiedQry + "Update JVouchers Set Details='" + SqlText(dr["Details"]) + "',AccountCode='" + SqlText(dr["AccountCode"]) + "',DebitAmount=" + (dr["DebitAmount"] == DBNull.Value ? "0" : dr["DebitAmount"].ToString()) + ",CreditAmount=" + (dr["CreditAmount"] == DBNull.Value ? "0" : dr["CreditAmount"].ToString()) + " where TRansId=" + id + ";";
                    }

                string newQry = "";
                if (newRows != null)
                    foreach (DataRow dr in newRows.Rows)
                    {
                        // Inserts take the voucher number and date shown on the form rather than
                        // the row's own date column.
                        newQry = newQry + "insert into JVouchers (VNO,Date,Details,AccountCode,DebitAmount,CreditAmount) values('" + SqlText(VrNo) + "','" + dt + "','" + SqlText(dr["Details"]) + "','" + SqlText(dr["AccountCode"]) + "'," + (dr["DebitAmount"] == DBNull.Value ? "0" : dr["DebitAmount"].ToString()) + "," + (dr["CreditAmount"] == DBNull.Value ? "0" : dr["CreditAmount"].ToString()) + ");";
                    }
                // The three batches run as separate calls: deletes first, then inserts, then
                // updates.
                Connection.executeNonQuery(deletedQry);
                Connection.executeNonQuery(newQry);
                Connection.executeNonQuery(modifiedQry);
                MessageBox.Show("Transaction committed successfully", "Transaction Successfull", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
            }
            else
            {
                MessageBox.Show("Database is locked", "Transaction ussuccessfull", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgDetails_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        private void dgDetails_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

            // Keeps the party's account on row 0 fixed by cancelling edits of either account cell
            // there.
            if (e.RowIndex==0 && (e.ColumnIndex==1 || e.ColumnIndex==0))
                e.Cancel = true;
        }

        private void dgDetails_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // Each new line starts with the Details text of the party row.
            e.Row.Cells[2].Value = dgDetails[2, 0].Value;

        }

        /// <summary>
        /// Uses the same balance check as Save &amp; Close. After saving, NewVoucher reloads the
        /// accounts, takes the next voucher number for the date and reseeds the grid with the same
        /// party and amount in a new table, so the saved rows are not written again.
        /// </summary>
        private void cmdAddAnother_Click(object sender, EventArgs e)
        {
            calculateJvTotals();

            if (Math.Abs(totalCredit - totalDebit) < 0.01)
            {
                try
                {
                    SaveVoucher();
                    this.NewVoucher();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
