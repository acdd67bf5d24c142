using System.Windows.Forms;

namespace MagicLibrary
{
    public static class ExtensionGridView
    {
        /// <summary>
        /// Hides each column that holds no value in any row; a column already hidden stays hidden.
        /// </summary>
        public static void RemoveEmptyColumns(DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                bool empty = true;
                foreach (DataGridViewRow row in grid.Rows)
                {
                    object value = row.Cells[column.Index].Value;
                    if (value != null && value.ToString() != string.Empty)
                    {
                        empty = false;
                        break;
                    }
                }
                if (empty)
                    column.Visible = false;
            }
        }
    }
}
