/*
 * Shows the variable table of an imported data set as a read-only grid of name, threshold and
 * description, one row per variable.
 */
using System.Windows.Forms;
using System.Data;

namespace Tosmana
{
    public class MetaGrid : DataGridView
    {
        public MetaGrid(DataTable dt)
        {
            this.Init(dt);
        }

        private void Init(DataTable dt)
        {
            DataGridViewTextBoxColumn n = new DataGridViewTextBoxColumn();
            n.Name = "ID";
            n.HeaderText = "Name";
            // Columns are not sortable, so grid row j stays aligned with meta row j.
            n.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Columns.Add(n);
            
            DataGridViewTextBoxColumn t = new DataGridViewTextBoxColumn();
            t.Name = "threshold";
            t.HeaderText = "Threshold";
            t.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Columns.Add(t);

            DataGridViewTextBoxColumn d = new DataGridViewTextBoxColumn();
            d.Name = "description";
            d.HeaderText = "Description";
            d.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Columns.Add(d);

            

            this.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            this.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.MintCream;
            this.RowHeadersVisible = false;
            // Rows are added as string copies, not bound, so edits could not reach the DataTable
            // anyway.
            this.ReadOnly = true;
            
         
            for(int j = 0; j < dt.Rows.Count; j++)
            {
                
                object[] row = dt.Rows[j].ItemArray;
                
                // Takes meta columns 0, 2 and 3 in that order; column 1, the type, is not shown,
                // so the table needs at least four columns.
                int rowIndex = this.Rows.Add(new object[] { row[0].ToString(), row[2].ToString(),row[3].ToString() });
                this.Rows[rowIndex].Height = 20;
                
                
                
            }
      
        }

    }
}
