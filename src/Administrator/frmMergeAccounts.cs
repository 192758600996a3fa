/*
 * Lets an administrator fold one account code into another over a date range. Typing a full
 * six-character code into either box looks up its name in AccountMaster and shows it beside the
 * box. The merge button rewrites the ACC2 code as the ACC1 code in the listed columns of sales,
 * purchases, vouchers, journal vouchers, closing entries, deductions and dockets, only for rows
 * dated from dtpFrom through dtpTo. It appends what each statement returns to txtLog, and every
 * typed code goes through Escape before being placed in the SQL text.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NorreLix.Administrator
{
    public partial class frmMergeAccounts : System.Windows.Forms.Form
    {
        private Button cmdMerge;
        private Label label5;
        private Label lblName2;
        private Label lblName1;
        private TextBox txtAcc_2;
        private Label label2;
        private TextBox txtAcc_1;
        private Label label1;
        private TextBox txtLog;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label label3;
        private Label label4;

        public frmMergeAccounts()
        {
            this.InitializeComponent();
           
        }

        /// <summary>
        /// Doubles each single quote so the typed value stays inside one quoted SQL literal, e.g.
        /// A'B becomes A''B.
        /// </summary>
        private static string Escape(string text)
        {
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Both account boxes share this handler; the sender says which box fired, and its Name
        /// picks the label to fill.
        /// </summary>
        private void txtAcc_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox txtTemp = (TextBox)sender;
            if (txtTemp.SelectionLength == 0)
            {
                // With MaxLength 6 and nothing selected, a caret at position 6 means a full code
                // has been typed, so the lookup waits for a complete code instead of querying on
                // each keystroke.
                if(txtTemp.SelectionStart == 6)
                {
                    string strName = "";
                    try
                    {
                        strName = Connection.executeScalarQuery("Select Name from AccountMaster where codeno='" + Escape(txtTemp.Text) + "'");
                    }
                      catch{}

                      // If the lookup throws, strName stays the empty string, so the label is
                      // cleared rather than keeping an earlier name.
                      if (txtTemp.Name == "txtAcc_1")
                          this.lblName1.Text = strName;
                      else if (txtTemp.Name == "txtAcc_2")
                          this.lblName2.Text = strName;
                }
            }
        }

        private void cmdMerge_Click(object sender, EventArgs e)
        {
            // Debit and credit are separate statements, so an entry with ACC2 on both sides gets
            // both replaced.
            // The statements run in one transaction: if one fails, none of them stays.
            Connection.executeNonQuery("begin transaction");
            try
            {
                // Both date bounds are inclusive and use only the date part of each picker,
                // formatted as yyyy-MM-dd. The number executeNonQuery returns is logged as that
                // table's row count.
                txtLog.Text += "Update Sales:Debit in " + Connection.executeNonQuery("update sales set debit='" + Escape(txtAcc_1.Text) + "' where debit='" + Escape(txtAcc_2.Text) + "' and date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";            
                txtLog.Text += "Update Sales:Credit in " + Connection.executeNonQuery("update sales set Credit ='" + Escape(txtAcc_1.Text) + "' where Credit ='" + Escape(txtAcc_2.Text) + "' and date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";            
                txtLog.Text += "Update Purchase:DebitAccount in " + Connection.executeNonQuery("update purchase set debitAccount='" + Escape(txtAcc_1.Text) + "' where debitAccount='" + Escape(txtAcc_2.Text) + "' and date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";
                txtLog.Text += "Update Purchase:CreditAccount  in " + Connection.executeNonQuery("update purchase set CreditAccount ='" + Escape(txtAcc_1.Text) + "' where CreditAccount ='" + Escape(txtAcc_2.Text) + "' and date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";
                txtLog.Text += "Update Vouchers:DebitAccount  in " + Connection.executeNonQuery("update vouchers set debitAccount='" + Escape(txtAcc_1.Text) + "' where debitAccount='" + Escape(txtAcc_2.Text) + "' and dateofrecp>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and dateofrecp<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";
                txtLog.Text += "Update Vouchers:CreditAccount in " + Connection.executeNonQuery("update vouchers set CreditAccount ='" + Escape(txtAcc_1.Text) + "' where CreditAccount ='" + Escape(txtAcc_2.Text) + "' and dateofrecp>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and dateofrecp<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";
                txtLog.Text += "Update JVouchers:AccountCode in " + Connection.executeNonQuery("update Jvouchers set AccountCode='" + Escape(txtAcc_1.Text) + "' where AccountCode='" + Escape(txtAcc_2.Text) + "' and date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";
                txtLog.Text += "Update closingJvs:AccountCode in " + Connection.executeNonQuery("update closingJvs set AccountCode='" + Escape(txtAcc_1.Text) + "' where AccountCode='" + Escape(txtAcc_2.Text) + "' and date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";
                // Deductions are picked through their voucher: only rows whose voucherID matches a
                // Vouchers.vcount dated in the range change. That subquery filters by date alone,
                // so the earlier vouchers updates do not alter the match.
                txtLog.Text += "Update deductions:Acc in " + Connection.executeNonQuery("update deductions set Acc='" + Escape(txtAcc_1.Text) + "' where Acc='" + Escape(txtAcc_2.Text) + "' and voucherID in (select vcount from Vouchers where  dateofrecp>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and dateofrecp<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"') ") + "Rows.\r\n";
                // Docket rows are dated through DocketMaster by FD; the subquery checks date only,
                // so updating DocketMaster next does not change it.
                txtLog.Text += "Update Docket:ProdCode in " + Connection.executeNonQuery("update Docket set ProdCode ='" + Escape(txtAcc_1.Text) + "' where ProdCode='" + Escape(txtAcc_2.Text) + "' and  FD in (select fd from docketMaster where  Date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"')") + "Rows.\r\n";
                txtLog.Text += "Update DocketMaster:Party_Code in " + Connection.executeNonQuery("update DocketMaster set Party_Code ='" + Escape(txtAcc_1.Text) + "' where Party_Code='" + Escape(txtAcc_2.Text) + "' and date>='"+dtpFrom.Value.ToString("yyyy-MM-dd")+"' and date<='"+dtpTo.Value.ToString("yyyy-MM-dd")+"'") + "Rows.\r\n";
                // Reached only when all ten updates succeed.
                Connection.executeNonQuery("commit transaction");
            }
            catch
            {
                // The rollback undoes the database changes, but lines already added to txtLog
                // stay; rethrowing passes the original error on.
                Connection.executeNonQuery("rollback transaction");
                throw;
            }
        }
    }
}
