/*
 * An editor for the hole-coloring filter rows held in the TFILTER table of the caller's DsHole
 * dataset. Each row pairs a type from TTYPE with optional start/end ranges for diameter, bore
 * diameter and bore depth, and a color stored as text. Selecting a grid row runs
 * UpdateEditBySelectedRow, which loads that row into the edit controls. Add and Update write the
 * controls back through SetValToRow. Up and Down reorder rows by swapping their ids, since the
 * grid is sorted by id, and the header is custom-painted so that each start/end column pair shares
 * one caption.
 */
using BRIVIMEX.ES.SWAT.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.HoleColoring
{
    public partial class FrmHoleColoring : Form
    {
        /// <summary>
        /// Grid column indexes, in the order the designer adds the columns; each range start column
        /// has its end column at index +1, which dgvFilter_CellPainting relies on.
        /// </summary>
        private const int CLM_ID = 0;
        private const int CLM_TYPE_NAME = 2;
        private const int CLM_DIA_S = 3;
        private const int CLM_BOREDIA_S = 5;
        private const int CLM_BOREDEP_S = 7;
        private const int CLM_COLOR = 9;

        /// <summary>
        /// Rebinds both binding sources to the dataset passed in, so every edit, add, delete and
        /// reorder on this form changes that dataset directly.
        /// </summary>
        public FrmHoleColoring(DsHole ds)
        {
            InitializeComponent();
            dsHole = ds;
            tFILTERBindingSource.DataSource = dsHole;
            // Mono の BindingSource は初期化中の Sort で例外になり、DataSource を替えると Sort を掛け直さないため、ここで設定する
            tFILTERBindingSource.Sort = "id";
            tTYPEBindingSource.DataSource = dsHole;
        }

        private void FrmHoleColoring_Load(object sender, EventArgs e)
        {
            UpdateEditBySelectedRow();
        }

        private void FrmHoleColoring_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue can be null while the combo box is still binding; the cast below
            // assumes the TTYPE id column holds an int.
            if (cmbType.SelectedValue != null)
            {
                int id = (int)cmbType.SelectedValue;
                // Only the two listed types change the bore groups; any other id leaves their
                // enabled state as it was, and SetValToRow then follows that state.
                switch (id)
                {
                    case (int)FilterType.StandardHoleWizard:
                        gbBoreDepth.Enabled =
                        gbBoreDia.Enabled = true;
                        break;
                    case (int)FilterType.Undefine:
                        gbBoreDepth.Enabled =
                        gbBoreDia.Enabled = false;
                        break;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new row is filled from the edit controls before it is added, so table
            // constraints check its final values.
            DsHole.TFILTERRow r = dsHole.TFILTER.NewTFILTERRow();
            SetValToRow(r);
            try
            {
                dsHole.TFILTER.AddTFILTERRow(r);
                dgvFilter.ClearSelection(); // Mono は MultiSelect=false でも前の行の選択を残すため
                // The new row is expected to sort last by id; selecting it fires SelectionChanged,
                // which reloads the edit controls from it.
                dgvFilter.Rows[dgvFilter.Rows.Count - 1].Selected = true;
            }
            catch (ConstraintException)
            {
                BRIVIMEX.ES.SWAT.Common.Message.ShowErrorMessage(Properties.Resources.APP_NAME, Properties.Resources.MSG_DUPE);
            }
        }
        /// <summary>
        /// A range is stored as null when its group is disabled or its checkbox is checked;
        /// otherwise start and end are ordered. For example, start 5.000 and end 3.000 give Dia_s 3
        /// and Dia_e 5. The designer limits each spinner to 0 to 999.999 in steps of 0.001.
        /// </summary>
        private void SetValToRow(DsHole.TFILTERRow row)
        {
            row.Type_id = (int)cmbType.SelectedValue;
            row.Type_Name = cmbType.Text;

            if (!gbDia.Enabled || cbDia.Checked)
            {
                row.SetDia_sNull();
                row.SetDia_eNull();
            }
            else
            {
                row.Dia_s = Math.Min((double)numDia_s.Value, (double)numDia_e.Value);
                row.Dia_e = Math.Max((double)numDia_s.Value, (double)numDia_e.Value);
            }

            if (!gbBoreDia.Enabled || cbBoreDia.Checked)
            {
                row.SetBoreDia_sNull();
                row.SetBoreDia_eNull();
            }
            else
            {
                row.BoreDia_s = Math.Min((double)numBoreDia_s.Value, (double)numBoreDia_e.Value);
                row.BoreDia_e = Math.Max((double)numBoreDia_s.Value, (double)numBoreDia_e.Value);
            }

            if (!gbBoreDepth.Enabled || cbBoreDepth.Checked)
            {
                row.SetBoreDepth_sNull();
                row.SetBoreDepth_eNull();
            }
            else
            {
                row.BoreDepth_s = Math.Min((double)numBoreDepth_s.Value, (double)numBoreDepth_e.Value);
                row.BoreDepth_e = Math.Max((double)numBoreDepth_s.Value, (double)numBoreDepth_e.Value);
            }
            // The color comes from lblColor2's text, not from lblColor's back color.
            row.Color = GetEditColorText();
        }

        private void SetEditColor(System.Drawing.Color c)
        {
            lblColor.BackColor = c;
            // Formats the color as uppercase hex and drops alpha. For example, R=255, G=128, B=0
            // gives "#FF8000".
            lblColor2.Text = string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }
        private void SetEditColor(string str)
        {
            // The string is shown unchanged in lblColor2, so GetEditColorText returns exactly what
            // was stored in the row.
            lblColor.BackColor = System.Drawing.ColorTranslator.FromHtml(str.Replace("#", "0x"));
            lblColor2.Text = str;
        }
        private string GetEditColorText()
        {
            return lblColor2.Text;
        }

        private System.Drawing.Color GetEditColor()
        {
            return lblColor.BackColor;
        }

        private void cbDia_CheckedChanged(object sender, EventArgs e)
        {
            // A checked box means the range is not used, so the spinners are disabled but keep
            // their values.
            numDia_s.Enabled = numDia_e.Enabled = !cbDia.Checked;
        }

        private void cbBoreDia_CheckedChanged(object sender, EventArgs e)
        {
            numBoreDia_s.Enabled = numBoreDia_e.Enabled = !cbBoreDia.Checked;
        }

        private void cbBoreDepth_CheckedChanged(object sender, EventArgs e)
        {
            numBoreDepth_s.Enabled = numBoreDepth_e.Enabled = !cbBoreDepth.Checked;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (dgvFilter.SelectedRows.Count > 0)
            {
                // The row is looked up by id in the id column, which the grid hides, rather than
                // by grid position.
                int id = (int)dgvFilter.SelectedRows[0].Cells[CLM_ID].Value;

                DsHole.TFILTERRow r = dsHole.TFILTER.FindByid(id);
                try
                {
                    // BeginEdit and EndEdit group all the field changes, so constraint checks run
                    // once on the finished row.
                    r.BeginEdit();
                    SetValToRow(r);
                    r.EndEdit();
                }
                catch (ConstraintException)
                {
                    BRIVIMEX.ES.SWAT.Common.Message.ShowErrorMessage(Properties.Resources.APP_NAME, Properties.Resources.MSG_DUPE);
                }
            }
        }

        private void dgvFilter_SelectionChanged(object sender, EventArgs e)
        {
            UpdateEditBySelectedRow();
        }

        private void UpdateEditBySelectedRow()
        {
            // index stays -1 when nothing is selected, which disables both move buttons below.
            int index  = -1;
            bool b = dgvFilter.SelectedRows.Count > 0;
            if (b)
            {
                index = dgvFilter.SelectedRows[0].Index;
                int id = (int)dgvFilter.SelectedRows[0].Cells[CLM_ID].Value;
                DsHole.TFILTERRow r = dsHole.TFILTER.FindByid(id);
                // Setting SelectedValue raises cmbType_SelectedIndexChanged, which enables or
                // disables the bore groups before the values below are loaded.
                cmbType.SelectedValue = r.Type_id;
                cbDia.Checked = r.IsDia_sNull();
                // For a null range, only the checkbox changes and the spinners keep their earlier
                // values.
                if (!r.IsDia_sNull())
                {
                    numDia_s.Value = (decimal)r.Dia_s;
                    numDia_e.Value = (decimal)r.Dia_e;
                }
                cbBoreDia.Checked = r.IsBoreDia_sNull();
                if (!r.IsBoreDia_sNull())
                {
                    numBoreDia_s.Value = (decimal)r.BoreDia_s;
                    numBoreDia_e.Value = (decimal)r.BoreDia_e;
                }
                cbBoreDepth.Checked = r.IsBoreDepth_sNull();
                if (!r.IsBoreDepth_sNull())
                {
                    numBoreDepth_s.Value = (decimal)r.BoreDepth_s;
                    numBoreDepth_e.Value = (decimal)r.BoreDepth_e;
                }
                SetEditColor(r.Color);
            }
            btnUpdate.Enabled =
            btnDel.Enabled = b;
            // For example, with 3 rows and index 2 selected, Up is enabled and Down is disabled;
            // this keeps rowSwap's target index in range for the move buttons.
            btnUp.Enabled = (index > 0);
            btnDown.Enabled = ((index >= 0) && (index < dgvFilter.Rows.Count - 1));
        }

        private void rowSwap(int indx1, int indx2)
        {
            // Both indexes must fall within the table's row count; otherwise nothing is swapped.
            if ((Math.Min(indx1, indx2) >= 0) && (Math.Max(indx1, indx2) < dsHole.TFILTER.Rows.Count))
            {
                int id1 = (int)dgvFilter.Rows[indx1].Cells[CLM_ID].Value;
                int id2 = (int)dgvFilter.Rows[indx2].Cells[CLM_ID].Value;
                DsHole.TFILTERRow r1 = dsHole.TFILTER.FindByid(id1);
                DsHole.TFILTERRow r2 = dsHole.TFILTER.FindByid(id2);

                // The swap goes through the temporary id 0, so the two rows never hold the same id
                // at once. For example, with ids 4 and 7, r1 becomes 0, then r2 becomes 4, then r1
                // becomes 7. The sort by id then moves the rows in the grid.
                r1.id = 0;
                r2.id = id1;
                r1.id = id2;
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvFilter.SelectedRows.Count > 0)
            {
                int indx1 = dgvFilter.SelectedRows[0].Index;
                int indx2 = indx1 - 1;
                rowSwap(indx1, indx2);
                dgvFilter.ClearSelection(); // Mono は MultiSelect=false でも前の行の選択を残すため
                // After the swap, the moved row sits at indx2, so the selection follows it.
                dgvFilter.Rows[indx2].Selected = true;
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvFilter.SelectedRows.Count > 0)
            {
                int indx1 = dgvFilter.SelectedRows[0].Index;
                int indx2 = indx1 + 1;
                rowSwap(indx1, indx2);
                dgvFilter.ClearSelection(); // Mono は MultiSelect=false でも前の行の選択を残すため
                dgvFilter.Rows[indx2].Selected = true;
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgvFilter.SelectedRows.Count > 0)
            {
                int index = dgvFilter.SelectedRows[0].Index;
                // バインドソースから削除し、TFILTER の行も削除する(Mono のグリッドの Rows.RemoveAt はグリッドの行だけを消す)。
                // Mono は削除中に現在のセルを消える行へ移すため先に外し、削除後に同じ位置(末尾なら前)の行を選択する
                dgvFilter.CurrentCell = null;
                // Removing through the binding source deletes the TFILTER row itself.
                tFILTERBindingSource.RemoveAt(index);
                if (dgvFilter.Rows.Count > 0)
                {
                    dgvFilter.ClearSelection();
                    // If the last row was deleted, the new last row is selected instead. For
                    // example, deleting index 4 of 5 rows selects index 3.
                    dgvFilter.Rows[Math.Min(index, dgvFilter.Rows.Count - 1)].Selected = true;
                }
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The edit color changes only when the dialog is confirmed with OK.
            if (dlgColor2.ShowDialog() == DialogResult.OK)
            {
                SetEditColor(dlgColor2.Color);
            }
        }

        private void dgvFilter_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Hides the id column while painting; the column still holds the ids that lookups
                // read.
                dgvFilter.Columns[0].Visible = false;
            }

            // Only header cells (row index -1) are custom-drawn; data cells paint normally.
            if (e.RowIndex == -1)
            {
                if ((e.ColumnIndex == CLM_TYPE_NAME)
                || (e.ColumnIndex == CLM_DIA_S)
                || (e.ColumnIndex == CLM_BOREDIA_S)
                || (e.ColumnIndex == CLM_BOREDEP_S)
                || (e.ColumnIndex == CLM_COLOR))
                {
                    System.Drawing.Rectangle r = e.CellBounds;

                    switch (e.ColumnIndex)
                    {
                        case CLM_DIA_S:
                        case CLM_BOREDIA_S:
                        case CLM_BOREDEP_S:
                            // Widens each range start header over its end column, so the pair
                            // shows the start column's caption once.
                            r.Width += dgvFilter.Columns[e.ColumnIndex + 1].Width;
                            break;
                    }

                    // The rectangle is shifted up and left by one pixel so its border lines up
                    // with the grid lines.
                    r.X -= 1;
                    r.Y -= 1;

                    using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(dgvFilter.ColumnHeadersDefaultCellStyle.BackColor))
                    {
                        e.Graphics.FillRectangle(b, r);
                        using (System.Drawing.Pen p = new System.Drawing.Pen(dgvFilter.GridColor))
                        {
                            e.Graphics.DrawRectangle(p, r);
                        }
                    }
                    r.Y += 2;
                    TextRenderer.DrawText(e.Graphics, dgvFilter.Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font,
                        r, e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                }
                else if ((e.ColumnIndex != CLM_DIA_S + 1)
                    && (e.ColumnIndex != CLM_BOREDIA_S + 1)
                    && (e.ColumnIndex != CLM_BOREDEP_S + 1))
                {
                    if (dgvFilter.Columns[e.ColumnIndex].Visible)
                    {
                        e.Paint(e.ClipBounds, e.PaintParts);
                    }
                }
                // Marks every header cell as handled, including skipped end columns, so the grid
                // draws nothing over the merged headers.
                e.Handled = true;
            }

        }

        private void dgvFilter_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == CLM_COLOR)
            {
                // Each Color cell gets its stored hex text as its background, so the grid shows
                // the color itself.
                System.Drawing.Color c = System.Drawing.ColorTranslator.FromHtml(dgvFilter.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Replace("#", "0x"));
                e.CellStyle.BackColor = c;
            }
        }
    }
}
