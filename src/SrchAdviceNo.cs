/*
 * A small dialog that looks up the FD value in DeleiveryChalanMaster for an advice number the user
 * types in. It hands the result back through the static fields Fd and Advice, which callers can
 * read after the form has closed. The two-argument constructor resets both fields and places the
 * form over the control that opened it. The form closes only when a non-empty FD is found.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


namespace NorreLix
{
	public class SrchAdviceNo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAdviceNo;
		private System.Windows.Forms.TextBox TxtSrch;
		private System.Windows.Forms.Button SrchBtn;
		private System.Data.OleDb.OleDbCommand ComObj;
		protected System.Data.OleDb.OleDbDataReader OReader;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// These fields are static, so they outlive the dialog and are shared by every instance.
        /// </summary>
        public static string Fd="";
		public static string Advice="";

		public SrchAdviceNo()
		{
			InitializeComponent();
			
		}
		public SrchAdviceNo(string str,System.Windows.Forms.Control btn)
		{
			InitializeComponent();
			Fd ="";
			Advice="";
			this.StartPosition=FormStartPosition.Manual;
			// Adding the parent's position to the control's offset within the parent puts the
			// dialog at the control's place in the parent's coordinates.
			this.Top  =btn.Parent.Top+btn.Top;
			this.Left =btn.Parent.Left+btn.Left;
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
			this.lblAdviceNo = new System.Windows.Forms.Label();
			this.TxtSrch = new System.Windows.Forms.TextBox();
			this.SrchBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAdviceNo
			// 
			this.lblAdviceNo.Location = new System.Drawing.Point(24, 56);
			this.lblAdviceNo.Name = "lblAdviceNo";
			this.lblAdviceNo.Size = new System.Drawing.Size(64, 16);
			this.lblAdviceNo.TabIndex = 0;
			this.lblAdviceNo.Text = "Advice No";
			this.lblAdviceNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TxtSrch
			// 
			this.TxtSrch.Location = new System.Drawing.Point(104, 56);
			this.TxtSrch.Name = "TxtSrch";
			this.TxtSrch.Size = new System.Drawing.Size(128, 20);
			this.TxtSrch.TabIndex = 1;
			this.TxtSrch.Text = "";
			// 
			// SrchBtn
			// 
			this.SrchBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SrchBtn.Location = new System.Drawing.Point(112, 96);
			this.SrchBtn.Name = "SrchBtn";
			this.SrchBtn.Size = new System.Drawing.Size(56, 24);
			this.SrchBtn.TabIndex = 2;
			this.SrchBtn.Text = "Search";
			this.SrchBtn.Click += new System.EventHandler(this.SrchBtn_Click);
			// 
			// SrchAdviceNo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(264, 141);
			this.Controls.Add(this.SrchBtn);
			this.Controls.Add(this.TxtSrch);
			this.Controls.Add(this.lblAdviceNo);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SrchAdviceNo";
			this.Text = "Search Delivery Chalan";
			this.ResumeLayout(false);

		}
		#endregion

		private void SrchBtn_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				String desfd="";
				string SqlStr= " SELECT DeleiveryChalanMaster.FD  FROM   DeleiveryChalanMaster "+
					" WHERE DeleiveryChalanMaster.AdviceNo = ?";
				ComObj= new OleDbCommand();
				ComObj.Connection =FrontClass.dbConnection;
				ComObj.CommandText =SqlStr;
				ComObj.Parameters.AddWithValue("?",TxtSrch.Text);
				OReader= ComObj.ExecuteReader();
				// If several rows match, the FD of the last row read wins.
				while(OReader.Read())
				{
					
					desfd=OReader.GetString(0);
				}
				OReader.Close();
				// No matching row and an empty FD are both treated as an invalid advice number,
				// and the form stays open.
				if(desfd=="")
				{
					
					MessageBox.Show("Invalid Advice No");
				}
				else
				{
					Fd =desfd;
					Advice=TxtSrch.Text;
					this.Close();
					
				}
				
			}
			catch(Exception er)
			{
				// The reader may still be open if Read or GetString threw, so it is closed before
				// the error is shown.
				if(OReader!=null)
					OReader.Close();
				MessageBox.Show(er.Message);
			}
		}
	}
}
