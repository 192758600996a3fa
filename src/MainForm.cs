/*
 * Builds the application's main MDI window and its menu. The designer creates five top menus, and
 * code then adds one item per screen. Each item's click handler builds a new instance of its
 * screen, sets any properties that screen reads, and passes it to OpenChild, which makes it a
 * child of this window and shows it. The register items all go through OpenRegister, which opens
 * one RptChalanRegNew screen with a type string and caption, so one screen class serves several
 * registers. No form is reused between clicks, so choosing an item twice opens two windows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorreLix
{
	/// <summary>
	/// The main window: an MDI container whose menu opens each screen as a child window.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip mainMenu;
		/// <summary>
		/// The designer creates these top menus with empty drop-downs; AddMenuItems fills them
		/// after the constructor has built the layout.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem mnuAccounts;
		private System.Windows.Forms.ToolStripMenuItem mnuProduction;
		private System.Windows.Forms.ToolStripMenuItem mnuRegisters;
		private System.Windows.Forms.ToolStripMenuItem mnuSales;
		private System.Windows.Forms.ToolStripMenuItem mnuAdministrator;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent, because the menu fields are null until it
			// creates them.
			AddMenuItems();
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
			this.mainMenu = new System.Windows.Forms.MenuStrip();
			this.mnuAccounts = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProduction = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRegisters = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSales = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAdministrator = new System.Windows.Forms.ToolStripMenuItem();
			this.mainMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuAccounts,
			this.mnuProduction,
			this.mnuRegisters,
			this.mnuSales,
			this.mnuAdministrator});
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.Size = new System.Drawing.Size(800, 24);
			this.mainMenu.TabIndex = 0;
			// 
			// mnuAccounts
			// 
			this.mnuAccounts.Name = "mnuAccounts";
			this.mnuAccounts.Text = "&Accounts";
			// 
			// mnuProduction
			// 
			this.mnuProduction.Name = "mnuProduction";
			this.mnuProduction.Text = "&Production";
			// 
			// mnuRegisters
			// 
			this.mnuRegisters.Name = "mnuRegisters";
			this.mnuRegisters.Text = "&Registers";
			// 
			// mnuSales
			// 
			this.mnuSales.Name = "mnuSales";
			this.mnuSales.Text = "&Sales";
			// 
			// mnuAdministrator
			// 
			this.mnuAdministrator.Name = "mnuAdministrator";
			this.mnuAdministrator.Text = "A&dministrator";
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.mainMenu);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "NorreLix";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// One item per screen, each setting what its screen reads before it opens.
		/// </summary>
		private void AddMenuItems()
		{
			// The ampersand marks each item's access key, and the letters differ within each menu,
			// so keep them distinct when adding items.
			mnuAccounts.DropDownItems.Add("Profit and Loss (&Summarized / Detailed)", null, delegate { OpenChild(new PandL()); });
			mnuAccounts.DropDownItems.Add("&Profit and Loss Account", null, delegate { OpenChild(new rptPnLPara()); });
			// Opens the same rptPnLPara screen as the item above; the only difference is that its
			// Text is set to Trading before it shows.
			mnuAccounts.DropDownItems.Add("&Trading Account", null, delegate { rptPnLPara f = new rptPnLPara(); f.Text = "Trading"; OpenChild(f); });
			mnuAccounts.DropDownItems.Add("Party &Balance", null, delegate { OpenChild(new PartyBalance()); });
			mnuAccounts.DropDownItems.Add("P&ayable", null, delegate { OpenChild(new Payable()); });

			// reportName is set before OpenChild, so the screen already has it when Show raises
			// its Load.
			mnuProduction.DropDownItems.Add("Docket &Status", null, delegate { RPTDocStatus f = new RPTDocStatus(); f.reportName = "Docket"; OpenChild(f); });
			mnuProduction.DropDownItems.Add("Docket &Register", null, delegate { OpenChild(new RPTDocketReg()); });
			mnuProduction.DropDownItems.Add("Docket Register (&New)", null, delegate { OpenChild(new frmDocketRegisterNew()); });
			mnuProduction.DropDownItems.Add("Docket &Chalan Register", null, delegate { OpenChild(new RptDocketChalanRegNew()); });
			mnuProduction.DropDownItems.Add("&Delivery Chalan Pending", null, delegate { OpenChild(new frmDeliveryChalanStatus()); });
			mnuProduction.DropDownItems.Add("&Issue Slip", null, delegate { OpenChild(new ShowIssueSlip(false, "")); });
			mnuProduction.DropDownItems.Add("S&tock Ledger", null, delegate { OpenChild(new paraStock()); });

			mnuRegisters.DropDownItems.Add("&Daily Report", null, delegate { OpenChild(new ParaDaily()); });
			mnuRegisters.DropDownItems.Add("&Activity Report", null, delegate { OpenChild(new ParaDailyNew()); });
			// The first argument is passed unchanged as RptChalanRegNew's type, and the second is
			// used only as the window caption.
			mnuRegisters.DropDownItems.Add("&Requisition Register", null, delegate { OpenRegister("ReqRegister", "Requisition Register"); });
			mnuRegisters.DropDownItems.Add("&Issue Register", null, delegate { OpenRegister("IssueRegister", "Issue Register"); });
			mnuRegisters.DropDownItems.Add("Delivery &Chalan Register", null, delegate { OpenRegister("DelChalan", "Delivery Chalan Register"); });
			mnuRegisters.DropDownItems.Add("&Purchase Register", null, delegate { OpenRegister("Purchase", "Purchase Register"); });
			mnuRegisters.DropDownItems.Add("Input &Tax (Purchase) Register", null, delegate { OpenRegister("IncomeTaxPurchase", "Input Tax Register"); });

			mnuSales.DropDownItems.Add("&Bill / Sale Invoice", null, delegate { OpenChild(new ShowCrysRpt()); });
			mnuSales.DropDownItems.Add("&Sales Register", null, delegate { OpenRegister("Sale", "Sales Register"); });
			mnuSales.DropDownItems.Add("Sales Register (Su&mmary)", null, delegate { OpenRegister("SalesRegister", "Sales Register (Summary)"); });
			mnuSales.DropDownItems.Add("S&tatement of Sales", null, delegate { OpenRegister("statofSales", "Statement of Sales"); });

			mnuAdministrator.DropDownItems.Add("&Merge Accounts", null, delegate { OpenChild(new Administrator.frmMergeAccounts()); });
		}

		/// <summary>
		/// RptChalanRegNew shows the register its type names.
		/// </summary>
		private void OpenRegister(string type, string caption)
		{
			// Type and Text are set before OpenChild because the screen is shown only at the end.
			RptChalanRegNew f = new RptChalanRegNew();
			f.type = type;
			f.Text = caption;
			OpenChild(f);
		}

		private void OpenChild(Form f)
		{
			// MdiParent must be set before Show; otherwise the form would open as a separate
			// top-level window instead of inside this container.
			f.MdiParent = this;
			f.Show();
		}
	}
}
