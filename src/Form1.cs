using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace NorreLix
{
	/// <summary>
	/// The shared report window. Screens open it as an MDI child, show it, then hand their report
	/// to CRViewer1, which fills the window.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		public CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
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
			this.CRViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// CRViewer1
			// 
			this.CRViewer1.ActiveViewIndex = -1;
			this.CRViewer1.BackColor = System.Drawing.Color.Gainsboro;
			this.CRViewer1.DisplayGroupTree = false;
			this.CRViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CRViewer1.Location = new System.Drawing.Point(0, 0);
			this.CRViewer1.Name = "CRViewer1";
			this.CRViewer1.SelectionFormula = "";
			this.CRViewer1.ShowGroupTreeButton = false;
			this.CRViewer1.Size = new System.Drawing.Size(804, 560);
			this.CRViewer1.TabIndex = 0;
			this.CRViewer1.ViewTimeSelectionFormula = "";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(804, 560);
			this.Controls.Add(this.CRViewer1);
			this.Name = "Form1";
			this.Text = "Report";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
