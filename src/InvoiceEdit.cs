using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorreLix
{
	/// <summary>
	/// Copies one invoice's lines into the SaleInvoice table with the INSERT ... SELECT it is
	/// given, shows them in a grid for editing, and writes the edited lines back on Save.
	/// </summary>
	public class InvoiceEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGridView dgInvoice;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string insertSql;
		private string vno;
		private DataTable invoice;

		/// <summary>
		/// sql is the INSERT INTO SaleInvoice SELECT ... for invoice vno that ShowCrysRpt builds.
		/// </summary>
		public InvoiceEdit(string sql, string vno)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.insertSql = sql;
			this.vno = vno;
			this.Text = "Edit Invoice " + vno;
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
			this.dgInvoice = new System.Windows.Forms.DataGridView();
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgInvoice)).BeginInit();
			this.SuspendLayout();
			// 
			// dgInvoice
			// 
			this.dgInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dgInvoice.Location = new System.Drawing.Point(8, 8);
			this.dgInvoice.Name = "dgInvoice";
			this.dgInvoice.Size = new System.Drawing.Size(776, 400);
			this.dgInvoice.TabIndex = 0;
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdSave.Location = new System.Drawing.Point(616, 416);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(80, 24);
			this.cmdSave.TabIndex = 1;
			this.cmdSave.Text = "&Save";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdClose.Location = new System.Drawing.Point(704, 416);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 24);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "&Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// InvoiceEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(792, 448);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.dgInvoice);
			this.Name = "InvoiceEdit";
			this.Text = "Edit Invoice";
			this.Load += new System.EventHandler(this.InvoiceEdit_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgInvoice)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Replaces any earlier copy of the invoice in SaleInvoice with a fresh one and shows it.
		/// </summary>
		private void InvoiceEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				DeleteInvoice();
				new OleDbCommand(insertSql, FrontClass.dbConnection).ExecuteNonQuery();
				FillGrid();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error");
			}
		}

		private void DeleteInvoice()
		{
			OleDbCommand cmd = new OleDbCommand("delete from SaleInvoice where vnum=?", FrontClass.dbConnection);
			cmd.Parameters.AddWithValue("?", vno);
			cmd.ExecuteNonQuery();
		}

		private void FillGrid()
		{
			OleDbDataAdapter da = new OleDbDataAdapter("select * from SaleInvoice where vnum=?", FrontClass.dbConnection);
			da.SelectCommand.Parameters.AddWithValue("?", vno);
			invoice = new DataTable();
			da.Fill(invoice);
			// Lines added in the grid belong to this invoice.
			invoice.Columns["vnum"].DefaultValue = vno;
			dgInvoice.DataSource = invoice;
		}

		/// <summary>
		/// SaleInvoice has no key, so the invoice's rows are deleted and the grid's rows inserted
		/// in their place, every value as a parameter, in the table's column order.
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				dgInvoice.EndEdit();
				this.BindingContext[invoice].EndCurrentEdit();
				DeleteInvoice();
				string marks = "?";
				for (int i = 1; i < invoice.Columns.Count; i++) marks += ",?";
				foreach (DataRow row in invoice.Rows)
				{
					if (row.RowState == DataRowState.Deleted) continue;
					OleDbCommand cmd = new OleDbCommand("insert into SaleInvoice values (" + marks + ")", FrontClass.dbConnection);
					foreach (object value in row.ItemArray) cmd.Parameters.AddWithValue("?", value);
					cmd.ExecuteNonQuery();
				}
				FillGrid();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Error");
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
