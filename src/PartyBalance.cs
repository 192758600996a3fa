/*
 * Shows the ledger balance of one account chosen by name. On load, a combo box is filled with
 * "name:code" entries for accounts whose codes start with 125, 126 or 230. The button takes the
 * code after the colon, sums that account's Ledger debits minus credits, and prints the result. A
 * negative balance is shown without its sign, in parentheses.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
namespace NorreLix
{
	/// <summary>
	/// PartyBalance.
	/// </summary>
	public class PartyBalance : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbName;
		private System.Windows.Forms.Button cmdRep;
		private System.Windows.Forms.Label label3;
		private System.Data.OleDb.OleDbDataReader reader;
		private string SelectedAcc;
		private System.Windows.Forms.Label lblBalance;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PartyBalance()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PartyBalance));
			this.label1 = new System.Windows.Forms.Label();
			this.cmbName = new System.Windows.Forms.ComboBox();
			this.cmdRep = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.lblBalance = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = " Account Name";
			// 
			// cmbName
			// 
			this.cmbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbName.Location = new System.Drawing.Point(24, 56);
			this.cmbName.Name = "cmbName";
			this.cmbName.Size = new System.Drawing.Size(384, 24);
			this.cmbName.TabIndex = 4;
			// 
			// cmdRep
			// 
			this.cmdRep.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdRep.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdRep.Location = new System.Drawing.Point(320, 96);
			this.cmdRep.Name = "cmdRep";
			this.cmdRep.Size = new System.Drawing.Size(88, 24);
			this.cmdRep.TabIndex = 6;
			this.cmdRep.Text = "View Balance";
			this.cmdRep.Click += new System.EventHandler(this.cmdRep_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(288, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Balance:";
			// 
			// lblBalance
			// 
			this.lblBalance.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBalance.Location = new System.Drawing.Point(24, 136);
			this.lblBalance.Name = "lblBalance";
			this.lblBalance.Size = new System.Drawing.Size(384, 56);
			this.lblBalance.TabIndex = 9;
			// 
			// PartyBalance
			// 
			this.AcceptButton = this.cmdRep;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(440, 213);
			this.Controls.Add(this.lblBalance);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdRep);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PartyBalance";
			this.Text = "Balance";
			this.Load += new System.EventHandler(this.PartyBalance_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void PartyBalance_Load(object sender, System.EventArgs e)
		{
			OleDbDataReader myReader = null;
			try
			{
				string SelStrName="SELECT codeNo, name FROM Accountmaster WHERE (LEFT(codeNo, 3) = '125' OR (LEFT(codeNo, 3) = '126') OR LEFT(codeNo, 3) = '230') ORDER BY name";
				string NameField="";
				OleDbCommand myCommand = new OleDbCommand(SelStrName, FrontClass.dbConnection);
				myReader = myCommand.ExecuteReader();
				while(myReader.Read())
				{									
					// Rows with a null name are skipped. A null code makes GetString throw, so
					// loading stops at that row and the error is shown.
					if(!myReader.IsDBNull(1))
					{
						NameField=myReader.GetString(1).Trim()+ ":" + myReader.GetString(0).Trim();
						cmbName.Items.Add(NameField);	
					}
				}
				myReader.Close();
			}
			catch(Exception Ex)
			{
				if (myReader != null)
					myReader.Close();
				MessageBox.Show(Ex.Message,"Error");
			}
		}

		private void cmdRep_Click(object sender, System.EventArgs e)
		{
			try
			{
				// FindStringExact ignores case, so typed text passes if it matches a list entry;
				// any other text is rejected before the database is queried.
				if (cmbName.FindStringExact(cmbName.Text.Trim())==-1)
				{
					MessageBox.Show("invalid Stock Name","Error");
					cmbName.Focus();
					return;
				}

				string SelStrBal="SELECT acc, SUM(AmountDebit) - SUM(AmountCredit) AS balance "+
					" FROM Ledger  WHERE ACC = ?"+
					"  GROUP BY acc ORDER BY acc";
					
				OleDbCommand StrCommand = new OleDbCommand(SelStrBal, FrontClass.dbConnection);
				// Takes the six characters after the last colon. If fewer than six follow,
				// Substring throws and the catch below shows the message.
				StrCommand.Parameters.AddWithValue("?", cmbName.Text.Substring(cmbName.Text.LastIndexOf(":")+1,6));
				reader=StrCommand.ExecuteReader();
				
				// When the account has no ledger rows there is no current row, so GetDouble throws
				// and the catch clears the balance label.
				reader.Read();
				
				double VarBalance=reader.GetDouble(1);
				SelectedAcc=reader.GetString(0).Substring(0,3);
				
				// Example: debits of 1000 and credits of 1250 give -250, which is displayed as
				// "(250)".
				if (VarBalance<0)
				{
					lblBalance.Text = "("+ Math.Abs (VarBalance).ToString () +")";
				}
				else
				{
					lblBalance.Text = VarBalance.ToString ();
				}

				reader.Close();
			}
			catch(Exception Ex)
			{
				MessageBox.Show (Ex.Message,"ERROR");
				lblBalance.Text = "";
				if (reader != null)
					reader.Close();
			}
		}

		private void lblBalance_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
