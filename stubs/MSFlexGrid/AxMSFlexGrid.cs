// Stand-in for the ActiveX MSFlexGrid control (MSFLXGRD.OCX and the AxMSFlexGridLib /
// MSFlexGridLib wrappers that aximp generates). There is no COM here, and an AxHost cannot create
// its window on Mono, so this is a plain control: a DataGridView docked in it holds and shows the
// cells it is given. Only the members frmDeliveryChalanStatus calls are here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxMSFlexGridLib
{
	/// <summary>
	/// A grid of text cells addressed by row and column, row 0 being the fixed heading row.
	/// Columns appear as set_ColWidth, set_ColAlignment and set_TextMatrix reach them; Rows sets
	/// the number of rows (2 at first, as in MSFlexGrid).
	/// </summary>
	public class AxMSFlexGrid : Control, ISupportInitialize
	{
		private DataGridView grid;
		private int rows = 2;
		private int rowSel = 1;
		private static readonly DataGridViewContentAlignment[] alignments = {
			DataGridViewContentAlignment.TopLeft, DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.BottomLeft,
			DataGridViewContentAlignment.TopCenter, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.BottomCenter,
			DataGridViewContentAlignment.TopRight, DataGridViewContentAlignment.MiddleRight, DataGridViewContentAlignment.BottomRight };

		/// <summary>
		/// Raised on a double-click in the grid, after RowSel has moved to the row clicked.
		/// </summary>
		public event EventHandler DblClick;

		public AxMSFlexGrid()
		{
			this.grid = new DataGridView();
			this.grid.Dock = DockStyle.Fill;
			this.grid.ReadOnly = true;
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.ColumnHeadersVisible = false;
			this.grid.RowHeadersVisible = false;
			this.grid.MultiSelect = false;
			this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.grid.BackgroundColor = SystemColors.Window;
			this.grid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
			this.grid.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			this.grid.DoubleClick += new EventHandler(this.grid_DoubleClick);
			this.Controls.Add(this.grid);
		}

		/// <summary>
		/// The OCX's design-time state. That state isn't there, so the value is kept and ignored.
		/// </summary>
		public AxHost.State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Number of rows, row 0 included. Lowering it drops the rows past the new end.
		/// </summary>
		public int Rows
		{
			get { return rows; }
			set
			{
				rows = value;
				SyncRows();
			}
		}

		/// <summary>
		/// The selected row: the row last clicked or moved to, never the heading row.
		/// </summary>
		public int RowSel
		{
			get { return rowSel; }
		}

		/// <summary>
		/// Empties every cell; the rows, columns and widths stay.
		/// </summary>
		public void Clear()
		{
			foreach (DataGridViewRow row in grid.Rows)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					cell.Value = null;
				}
			}
		}

		/// <summary>
		/// Width in twips, 15 to a pixel.
		/// </summary>
		public void set_ColWidth(int col, int width)
		{
			Column(col).Width = Math.Max(width / 15, 5);
		}

		public void set_ColAlignment(int col, short alignment)
		{
			Column(col).DefaultCellStyle.Alignment = alignment >= 0 && alignment < alignments.Length ? alignments[alignment] : DataGridViewContentAlignment.MiddleLeft;
		}

		public void set_TextMatrix(int row, int col, string text)
		{
			Column(col);
			grid.Rows[row].Cells[col].Value = text;
		}

		/// <summary>
		/// The cell's text, "" when it was never set.
		/// </summary>
		public string get_TextMatrix(int row, int col)
		{
			return Convert.ToString(grid.Rows[row].Cells[col].Value);
		}

		/// <summary>
		/// The column, after adding columns up to it.
		/// </summary>
		private DataGridViewColumn Column(int col)
		{
			while (grid.ColumnCount <= col)
			{
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
				grid.Columns.Add(column);
			}
			SyncRows();
			return grid.Columns[col];
		}

		/// <summary>
		/// A DataGridView holds no rows until it has a column, so the rows follow the columns.
		/// </summary>
		private void SyncRows()
		{
			if (grid.ColumnCount == 0 || grid.RowCount == rows) return;
			grid.RowCount = rows;
			if (rows > 0)
			{
				grid.Rows[0].DefaultCellStyle.BackColor = SystemColors.Control;
				grid.Rows[0].Frozen = true;
			}
		}

		private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex > 0) rowSel = e.RowIndex;
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			if (grid.CurrentCell != null && grid.CurrentCell.RowIndex > 0) rowSel = grid.CurrentCell.RowIndex;
		}

		private void grid_DoubleClick(object sender, EventArgs e)
		{
			if (DblClick != null) DblClick(this, e);
		}
	}
}

namespace MSFlexGridLib
{
	/// <summary>
	/// MSFlexGrid's cell alignments; only the one the program uses is listed.
	/// </summary>
	public enum AlignmentSettings
	{
		flexAlignLeftBottom = 2
	}
}
