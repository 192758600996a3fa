/*
 * Shows a read-only grid filled from an SQL query passed in by the caller, lets the user jump to a
 * row by typing, and records the row picked by double click or Enter. Typed digits build a code
 * filter in txtCode, and any other character builds a name filter in txtName. Each change reruns
 * search over column 1 or column 0 and moves the current cell to the first prefix match. The pick
 * is stored in id (column 1) and completeID (every column) just before the form closes, where both
 * can still be read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


namespace NorreLix
{
	/// <summary>
	/// Summary description for NameList.
	/// </summary>
	public class NameList : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.ContextMenu RightMenu;
		private System.Windows.Forms.MenuItem mnuSortAscending;
		private System.Windows.Forms.MenuItem mnuSortDescending;
		
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.DataGridView DGrid ;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
		/// <summary>
		/// Both fields stay empty if the form closes without a pick, such as on Escape or a header
		/// double click.
		/// </summary>
		public string id="";
		public string completeID="";
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Records which box took the last typed key. It starts true, so a Backspace pressed before
		/// any typing trims txtCode.
		/// </summary>
		private bool lastNumeric=true;
		private int keyDownRow;

		public NameList()
		{
			InitializeComponent();
			id="";
			completeID="";
		}
		public NameList(string str,Control btn)
		{
			InitializeComponent();
			id="";
			completeID="";
			populateList(str);
			// Adds each ancestor's Location to the button's own, giving its position inside the
			// outermost container. The form opens right of the button and 50 pixels below its
			// bottom, which takes effect because StartPosition is Manual. Any failure, such as a
			// null btn, is swallowed and the default location stays.
			try
			{
				System.Drawing.Point p=btn.Location;
				for(Control c=btn; c.Parent!=null; c=c.Parent)
				{
					p.X+=c.Parent.Location.X;
					p.Y+=c.Parent.Location.Y;
				}
				this.Location=new Point(p.X+btn.Width,p.Y+btn.Height+50);
			}
			catch
			{}
		}
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NameList));
			this.txtName = new System.Windows.Forms.TextBox();
			this.RightMenu = new System.Windows.Forms.ContextMenu();
			this.mnuSortAscending = new System.Windows.Forms.MenuItem();
			this.mnuSortDescending = new System.Windows.Forms.MenuItem();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.DGrid = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.DGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.BackColor = System.Drawing.Color.White;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Enabled = false;
			this.txtName.Location = new System.Drawing.Point(8, 200);
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(404, 20);
			this.txtName.TabIndex = 4;
			this.txtName.TabStop = false;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// RightMenu
			// 
			this.RightMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuSortAscending,
            this.mnuSortDescending});
			// 
			// mnuSortAscending
			// 
			this.mnuSortAscending.Index = 0;
			this.mnuSortAscending.Text = "Sort Ascending";
			this.mnuSortAscending.Click += new System.EventHandler(this.mnuSortAscending_Click);
			// 
			// mnuSortDescending
			// 
			this.mnuSortDescending.Index = 1;
			this.mnuSortDescending.Text = "Sort Descending";
			this.mnuSortDescending.Click += new System.EventHandler(this.mnuSortDescending_Click);
			// 
			// txtCode
			// 
			this.txtCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCode.BackColor = System.Drawing.Color.White;
			this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCode.Enabled = false;
			this.txtCode.Location = new System.Drawing.Point(415, 200);
			this.txtCode.Name = "txtCode";
			this.txtCode.ReadOnly = true;
			this.txtCode.Size = new System.Drawing.Size(75, 20);
			this.txtCode.TabIndex = 5;
			this.txtCode.TabStop = false;
			this.txtCode.TextChanged += new System.EventHandler(this.txtCode_TextChanged);
			// 
			// DGrid
			// 
			this.DGrid.AllowUserToAddRows = false;
			this.DGrid.AllowUserToDeleteRows = false;
			this.DGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colCode});
			this.DGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.DGrid.Location = new System.Drawing.Point(8, 4);
			this.DGrid.MultiSelect = false;
			this.DGrid.Name = "DGrid";
			this.DGrid.ReadOnly = true;
			this.DGrid.Size = new System.Drawing.Size(482, 195);
			this.DGrid.TabIndex = 6;
			this.DGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGrid_CellDoubleClick);
			this.DGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DGrid_MouseUp);
			this.DGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DGrid_KeyPress);
			this.DGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGrid_KeyDown);
			// 
			// colName
			// 
			this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colName.DataPropertyName = "name";
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			// 
			// colCode
			// 
			this.colCode.DataPropertyName = "Code";
			this.colCode.HeaderText = "Account Code";
			this.colCode.Name = "colCode";
			this.colCode.ReadOnly = true;
			// 
			// NameList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(498, 224);
			this.Controls.Add(this.DGrid);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.txtName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(144, 248);
			this.Name = "NameList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select";
			this.Load += new System.EventHandler(this.NameList_Load);
			((System.ComponentModel.ISupportInitialize)(this.DGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// Columns bind by DataPropertyName "name" and "Code". Because column generation is left at
		/// its default, any further query columns are added after these two, and all of them feed
		/// completeID. A failing query only shows its message and leaves the grid without rows.
		/// </summary>
		private void populateList(string str)
		{
			try
			{
				DataTable d=Connection.executeQuery(str);
				DGrid.DataSource=d;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		private void search(string text, int col)
		{
			try
			{
				// Empty text leaves the current cell where it is. This happens when the other
				// filter box is cleared.
				if(text.Length==0)
					return;
				int count = DGrid.Rows.Count;
				for(int j=0;j<count;++j)
				{
					if(j>=DGrid.Rows.Count)
						break;
					if(DGrid[col,j].Value!=null)
					{
						// The IndexOf count limits the search to the first text-length characters
						// of the cell, so this is a case-insensitive prefix match. Typing "ab"
						// hits "Abc" but not "xab", and a cell shorter than the text gets count 0
						// and never matches.
						if(DGrid[col,j].Value.ToString().ToLower().Trim().IndexOf(text.ToLower().Trim(),0,(
							(DGrid[col,j].Value.ToString().Trim().Length>=text.Trim().Length)?text.Trim().Length:0))!=-1)
						{
							DGrid.CurrentCell=DGrid.Rows[j].Cells[col];
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void mnuSortAscending_Click(object sender, System.EventArgs e)
		{
			// Sorts by the column holding the current cell, not by the column that was
			// right-clicked.
			DGrid.Sort(DGrid.Columns[DGrid.CurrentCell.ColumnIndex],ListSortDirection.Ascending);
		}

		private void mnuSortDescending_Click(object sender, System.EventArgs e)
		{
			DGrid.Sort(DGrid.Columns[DGrid.CurrentCell.ColumnIndex],ListSortDirection.Descending);
		}
		private void cmdSearch_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode.ToString()=="Escape")
				Close();
		}
		//search using the code
		private void txtCode_TextChanged(object sender, System.EventArgs e)
		{
			search(txtCode.Text.Trim(),1);
		}

		//search using name
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			search(txtName.Text.Trim(),0);
		}
		private void DGrid_SelChange(object sender, System.EventArgs e)
		{
			
		}
		
		//double clicking 
		private void DGrid_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// A header double click gives row -1, so capture is skipped but the form still closes.
			// For a row "Cash", "1001", id becomes "1001" and completeID becomes "Cash |1001".
			if(e.RowIndex>=0)
			{
				id=DGrid[1,e.RowIndex].Value.ToString().Trim();
				for(int i=0;i<=DGrid.Columns.Count-2;i++)
				{
					completeID+=DGrid[i,e.RowIndex].Value.ToString().Trim() +" |";
				}
				completeID+=DGrid[DGrid.Columns.Count-1,e.RowIndex].Value.ToString().Trim();
			}
			Close();
		}
		
		// Enter moves the grid down a row before KeyPress sees it, so the row that was current
		// when the key went down is kept here for the Enter branch below.
		private void DGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			keyDownRow=DGrid.CurrentCellAddress.Y;
		}

		//keyboard actions
		private void DGrid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if(e.KeyChar==(char)Keys.Escape)//for escape
					Close();
				else if(e.KeyChar==(char)Keys.Enter)//for key enter
				{	
					// Uses keyDownRow rather than the current row, for the reason given above
					// DGrid_KeyDown.
					id=DGrid.Rows[keyDownRow].Cells[1].Value.ToString().Trim();
					for(int i=0;i<=DGrid.Columns.Count-2;i++)
					{
						completeID+=DGrid.Rows[keyDownRow].Cells[i].Value.ToString().Trim() +" |";
					}
					completeID+=DGrid.Rows[keyDownRow].Cells[DGrid.Columns.Count-1].Value.ToString().Trim();

					
					Close();
				}	
				else if(e.KeyChar==(char)Keys.Back)//for Backspace
				{
					// Only the box that took the last key is trimmed, and its TextChanged reruns
					// search on the shorter text.
					if(lastNumeric && txtCode.Text.Length>0)
						 txtCode.Text=txtCode.Text.Substring(0,txtCode.Text.Length-1);
					if(!lastNumeric && txtName.Text.Length>0)
						 txtName.Text=txtName.Text.Substring(0,txtName.Text.Length-1);
				}
				else if(e.KeyChar>='0' && e.KeyChar<='9')//for Numerical
				{
					// Both branches act the same way: a digit clears the name filter and extends
					// the code filter. Typing "1" then "2" searches column 1 for codes starting
					// with "12".
					if(!lastNumeric)
					{
						lastNumeric=true;
						txtName.Clear();
						txtCode.Text+=e.KeyChar.ToString();
					}
					else
					{
						lastNumeric=true;
						txtName.Clear();
						txtCode.Text+=e.KeyChar.ToString();
					}

				}	
				else
				{
					// Any other character, including a space, switches to the name filter.
					// Clearing txtCode fires a search with empty text, which search ignores.
					if(lastNumeric)
					{
						lastNumeric=false;
						txtCode.Clear();
						txtName.Text+=e.KeyChar.ToString();
					}
					else
					{
						lastNumeric=false;
						txtCode.Clear();
						txtName.Text+=e.KeyChar.ToString();
					}
				}

			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message);
			}
		}

		private void NameList_Load(object sender, System.EventArgs e)
		{

			
		}

		private void DGrid_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right )
			{
				// The menu opens at the pointer, since the event's Location is relative to the
				// grid.
				RightMenu.Show(DGrid,e.Location);
			}
	
		}
	}
}
