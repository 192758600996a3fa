/*
 * A small dialog that copies the text typed in its box into the static NewName when Rename is
 * pressed, then closes; an empty box leaves NewName holding its previous value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace NorreLix
{
	/// <summary>
	/// Summary description for frmRename.
	/// </summary>
	public class frmRename : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label lblDocketNo;
        private System.Windows.Forms.TextBox txtRename;
        private System.Windows.Forms.Button btnRename;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmRename()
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
            this.lblDocketNo = new System.Windows.Forms.Label();
            this.txtRename = new System.Windows.Forms.TextBox();
            this.btnRename = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDocketNo
            // 
            this.lblDocketNo.Location = new System.Drawing.Point(16, 48);
            this.lblDocketNo.Name = "lblDocketNo";
            this.lblDocketNo.Size = new System.Drawing.Size(96, 16);
            this.lblDocketNo.TabIndex = 0;
            this.lblDocketNo.Text = "Enter New Name";
            // 
            // txtRename
            // 
            this.txtRename.Location = new System.Drawing.Point(112, 48);
            this.txtRename.Name = "txtRename";
            this.txtRename.TabIndex = 1;
            this.txtRename.Text = "";
            // 
            // btnRename
            // 
            this.btnRename.BackColor = System.Drawing.Color.Gainsboro;
            this.btnRename.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRename.Location = new System.Drawing.Point(120, 80);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(72, 24);
            this.btnRename.TabIndex = 19;
            this.btnRename.Text = "Rename";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // frmRename
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(292, 126);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.txtRename);
            this.Controls.Add(this.lblDocketNo);
            this.Name = "frmRename";
            this.Text = "Rename";
            this.ResumeLayout(false);

        }
		#endregion
	    /// <summary>
	    /// Static so the caller can read it after the form has closed; it is never reset here, so a
	    /// name from an earlier rename remains until it is overwritten.
	    /// </summary>
	    public static string NewName = "";
        private void btnRename_Click(object sender, System.EventArgs e)
        {
            if (this.txtRename.Text != "")
            {
                NewName = this.txtRename.Text;
            }
            this.Close();
        }
	}
}
