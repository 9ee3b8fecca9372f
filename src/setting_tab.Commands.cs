/*
 * Renders the current settings into a page-sized bitmap, forwards toolbar commands to the hosting
 * Form1, runs bulk edits on the map grid dataGridView1, and drives the link, trace and
 * throttle-voltage controls through Form1's serial objects. The three bulk edits keep one order:
 * snapshot the selection, call Buf_reflesh, detach CellValueChanged, write, run
 * CheckMapHeaderMinMax and a per-cell clamp, reattach, redraw, enable the undo item and clear the
 * selection. Clearing calls dataGridView1_SelectionChanged, which normally retakes
 * ofscr_datagridview1, the grid's bitmap snapshot. The throttle buttons set RequestThrottle_close
 * or RequestThrottle_open, and SetThrVolt consumes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public partial class setting_tab : UserControl
    {
        /// <summary>
        /// Builds the page from two parallel lists. list holds each row's label: either a tab
        /// page's caption in angle brackets or an EVC6Language.mes_print entry chosen by
        /// LanguageIndex and a fixed index from 0 to 38. list2 holds the matching value text, which
        /// is empty for title rows and for several label-only rows. The lists are drawn in three
        /// blocks through DrawData and cleared between blocks, and the comment box's text is drawn
        /// last. The caller receives the bitmap.
        /// </summary>
        public Bitmap GetSettingDataPrintImage(Size page_size, string filename)
        {
            // The bitmap is exactly page_size in pixels, so every position below is in page
            // pixels.
            Bitmap a = new Bitmap(page_size.Width, page_size.Height);

            Graphics g = Graphics.FromImage(a);
            int x = 20;
            int y = 20;
            int x_step = 15;
            // With these values the file name is drawn at (20, 20) and the title at (20, 35). The
            // first data row starts at (35, 65), after x moves one step right and y two steps
            // down.
            int y_step = 15;

            Font f = new Font(SystemFonts.DialogFont, FontStyle.Regular);
            Brush b = new SolidBrush(Color.Black);
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();

            // An empty file name prints as NewFile.
            g.DrawString(EVC6Language.mes_filename[this.LanguageIndex] + ((filename == "") ? "NewFile" : filename), f, b, x, y);
            y += y_step;
            g.DrawString("SettingData", f, b, x, y);
            x += x_step;
            y += y_step * 2;

            list.Add("<" + this.tabControl1.TabPages[0].Text + ">");
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 0]);
            // Values of the boost controls follow Bst_unit. At index 0 they print through
            // Convert.ToString; at any other index they print with one decimal place, so a value
            // of 1 prints as 1.0. The same rule is repeated for every boost field below.
            list2.Add((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.boostA.Value)) : (string.Format("{0,0:F1}", this.boostA.Value)));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 1]);
            list2.Add(Convert.ToString(this.offsetA.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 2]);
            list2.Add((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.boostB.Value)) : (string.Format("{0,0:F1}", this.boostB.Value)));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 3]);
            list2.Add(Convert.ToString(this.offsetB.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 4]);
            list2.Add((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.boostC.Value)) : (string.Format("{0,0:F1}", this.boostC.Value)));

            list.Add(EVC6Language.mes_print[this.LanguageIndex ,5]);
            list2.Add(Convert.ToString(this.offsetC.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 6]);
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 7]);
            // When the checkbox is off the row prints OFF instead of a number; when it is on, the
            // number follows the boost unit rule.
            list2.Add(this.DropBst_En.Checked ? ((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.drop_bst_num.Value)) : (string.Format("{0,0:F1}", this.drop_bst_num.Value))) : "OFF");

            list.Add(EVC6Language.mes_print[this.LanguageIndex ,8]);
            list2.Add(this.Warning_En.Checked ? ((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.warning_num.Value)) : (string.Format("{0,0:F1}", this.warning_num.Value))) : "OFF");
            
            list.Add(EVC6Language.mes_print[this.LanguageIndex, 9]);
            list2.Add("");

            // Title rows use the tab page's own caption, so they match whatever the tabs show.
            // Pages 1 and 6 are not printed.
            list.Add("<" + this.tabControl1.TabPages[2].Text + ">");
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 10]);
            // Combo box rows print the shown Text rather than the selected index.
            list2.Add(this.Bst_unit.Text);
           
            list.Add(EVC6Language.mes_print[this.LanguageIndex, 11]);
            list2.Add(this.BypassType.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex ,12]);
            list2.Add(this.kitou_su.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex ,13]);
            list2.Add(this.SpeedPulseNum.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 14]);
            list2.Add(this.InputSignal.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 15]);
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 16]);
            list2.Add(Convert.ToString(this.ThrCloseV.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 17]);
            list2.Add(Convert.ToString(this.ThrOpenV.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 18]);
            list2.Add("");

            list.Add("<" + this.tabControl1.TabPages[3].Text + ">");
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 19]);
            list2.Add((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.Normal_bst.Value)) : (string.Format("{0,0:F1}", this.Normal_bst.Value)));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 20]);
            list2.Add((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.Initial_bst.Value)) : (string.Format("{0,0:F1}", this.Initial_bst.Value)));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 21]);
            list2.Add(Convert.ToString(this.Initial_offset.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 22]);
            list2.Add(this.BackColorSel.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 23]);
            list2.Add(this.Language.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 24]);
            list2.Add("");

            // The first block is drawn in the left column, and the point DrawData returns is kept
            // so the block for tab page 7 can continue from it.
            Point leftEnd = DrawData(g, list, list2, f, b, x, y, x_step, y_step);

            list.Clear();
            list2.Clear();

            list.Add("<" + this.tabControl1.TabPages[4].Text + ">");
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 25]);
            list2.Add(this.BarSel.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 26]);
            // BarMax gets one decimal place only when BarSel index is 0 or 1 and Bst_unit index is
            // 1. For example, BarSel index 2 prints BarMax as a plain number under either unit.
            list2.Add(((this.BarSel.SelectedIndex == 0) || (this.BarSel.SelectedIndex == 1)) && (this.Bst_unit.SelectedIndex == 1)
                ? (string.Format("{0,0:F1}", this.BarMax.Value))
                : (Convert.ToString(this.BarMax.Value)));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 27]);
            list2.Add(this.BarPeakOn.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 28]);
            list2.Add(this.AfterImgOn.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 29]);
            list2.Add(this.SampleTime.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 30]);
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 31]);
            list2.Add(Convert.ToString(this.BackLightA.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 32]);
            list2.Add(Convert.ToString(this.BackLightB.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 33]);
            list2.Add(this.DispTim.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 34]);
            list2.Add(this.BuzzerOn.Text);

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 35]);
            list2.Add("");

            list.Add("<" + this.tabControl1.TabPages[5].Text + ">");
            list2.Add("");

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 36]);
            list2.Add((this.Bst_unit.SelectedIndex == 0) ? (Convert.ToString(this.SCR_bst.Value)) : (string.Format("{0,0:F1}", this.SCR_bst.Value)));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 37]);
            list2.Add(Convert.ToString(this.SCR_Time.Value));

            list.Add(EVC6Language.mes_print[this.LanguageIndex, 38]);
            list2.Add("");

            // The second block starts at the same y as the first but half a page width further
            // right. Its end point is not kept, so later blocks continue from the left column.
            DrawData(g, list, list2, f, b, x + (page_size.Width / 2), y, x_step, y_step);

            list.Clear();
            list2.Clear();

            list.Add("<" + this.tabControl1.TabPages[7].Text + ">");
            list2.Add("");

            // The page-7 title row is drawn where the left block ended. leftEnd is then updated
            // again so the comment text starts after that title.
            leftEnd = DrawData(g, list, list2, f, b, leftEnd.X, leftEnd.Y, x_step, y_step);

            DrawStringMany(this.CommentText.Text, g, f, b, leftEnd.X, leftEnd.Y, x_step, y_step);

            return a;
        }
        #region EasyWriter メニュー系イベント
        /// <summary>
        /// Each toolbar handler here casts FindForm() to Form1, so the control must sit on a Form1.
        /// On another form the cast throws InvalidCastException, and off any form the call on null
        /// throws NullReferenceException.
        /// </summary>
        private void 開くOToolStripButton_Click(object sender, EventArgs e)
        {
            Form1 tmp_form = (Form1)this.FindForm();
            tmp_form.OpenSet();
        }

        private void 保存SToolStripButton_Click(object sender, EventArgs e)
        {
            Form1 tmp_form = (Form1)this.FindForm();
            tmp_form.SaveWithName();
        }

        private void 印刷PToolStripButton_Click(object sender, EventArgs e)
        {
            Form1 tmp_form = (Form1)this.FindForm();
            tmp_form.Print();
        }
        #endregion
        #region datagridView系のイベント
        /// <summary>
        /// GetClipboardContent returns null when nothing copyable is selected; the clipboard then
        /// keeps its previous content.
        /// </summary>
        private void Datagrid_Copy()
        {
            DataObject dataObj = this.dataGridView1.GetClipboardContent();
            if (dataObj == null) return;
            Clipboard.SetDataObject(dataObj);
        }
        /// <summary>
        /// Copies the selection to the clipboard, then overwrites each selected cell with 0 when
        /// radioButton1 is checked, or 1 otherwise, and marks it red.
        /// ResetMapTable_ColorReturn(true) runs once, before the writes, and only if something is
        /// selected. This path neither calls Buf_reflesh nor detaches CellValueChanged, so that
        /// handler runs for each written cell.
        /// </summary>
        private void Datagrid_Cut()
        {
            Datagrid_Copy();
            if (this.dataGridView1.SelectedCells.Count > 0)
            {
                ResetMapTable_ColorReturn(true);
            }
            for (int i = 0; i < this.dataGridView1.SelectedCells.Count; i++)
            {
                int x = this.dataGridView1.SelectedCells[i].ColumnIndex;
                int y = this.dataGridView1.SelectedCells[i].RowIndex;

                this.dataGridView1[x, y].Value = (this.radioButton1.Checked) ? (0) : (1);

                this.dataGridView1[x, y].Style.ForeColor = Color.Red;
            }
        }
        private void 切り取りUToolStripButton_Click(object sender, EventArgs e)
        {
            Datagrid_Cut();
        }
        private void コピーCToolStripButton_Click(object sender, EventArgs e)
        {
            Datagrid_Copy();
        }
        private void 貼り付けPToolStripButton_Click(object sender, EventArgs e)
        {
            PasteDataGridView();
        }
        /// <summary>
        /// Copies the selection into an array so that later changes to the grid's selection do not
        /// affect loops over it. An empty selection yields an empty array.
        /// </summary>
        private DataGridViewCell[] GetSelectCells()
        {
            DataGridViewCell[] a = new DataGridViewCell[dataGridView1.SelectedCells.Count];

            dataGridView1.SelectedCells.CopyTo(a, 0);

            return a;
        }
        private void ClearCellSelect()
        {
            dataGridView1.ClearSelection();
            // Mono raises no SelectionChanged for a selection changed from code; the handler takes
            // the map's snapshot again, or the drawn map keeps showing the old selection.
            dataGridView1_SelectionChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Adds the number entered in Waritsuke_Form to every selected cell. With Bst_unit index 1
        /// and radioButton1 checked, the sum stays decimal. Otherwise Convert.ToInt32 rounds it
        /// half to even, so 10 + 2.5 gives 12 and 11 + 2.5 gives 14.
        /// </summary>
        private void Teisu()
        {
            DataGridViewCell[] a = GetSelectCells();

            // An empty selection returns before the dialog opens, so no cell changes and the undo
            // item is left as it was.
            if (a.Length <= 0) return;

            Waritsuke_Form f = new Waritsuke_Form();
            f.Text = EVC6Language.mes_teisu[LanguageIndex];
            f.SetLabelText(EVC6Language.mes_teisu_setsumei[LanguageIndex]);

            // Cancel returns before Buf_reflesh, so nothing is recorded and no cell changes; any
            // other dialog result goes on with the edit.
            if (f.ShowDialog(this.FindForm()) == DialogResult.Cancel) return;

            Buf_reflesh();

            // CellValueChanged is detached for the whole write-and-clamp phase so its handler does
            // not run per cell. Removing a newly built delegate works because delegates compare by
            // target and method. The handler is attached again before the redraw.
            this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            decimal b = f.GetValue();

            for (int i = 0; i < a.Length; i++)
            {
                int x = a[i].ColumnIndex;
                int y = a[i].RowIndex;

                if ((Bst_unit.SelectedIndex == 1) && radioButton1.Checked)
                {
                    decimal c = Convert.ToDecimal(dataGridView1[x, y].Value) + b;
                    dataGridView1[x, y].Value = c;
                }
                else
                {
                    decimal c = Convert.ToInt32((Convert.ToDecimal(dataGridView1[x, y].Value) + b));
                    dataGridView1[x, y].Value = c;
                }
            }
            // Header limits are checked once, after all sums are written and before the per-cell
            // clamp below, which reads MapMinMax.
            CheckMapHeaderMinMax();

            for (int i = 0; i < a.Length; i++)
            {
                int x = a[i].ColumnIndex;
                int y = a[i].RowIndex;

                ChangeMapMinMax(x, y);
                // The clamp skips header cells: column 0 below the corner and row 0 to the right
                // of it. The corner (0, 0) itself falls through to the clamp. MapMinMax is indexed
                // [row, column], the reverse of the grid's [column, row].
                if ((x == 0 && y >= 1) || (x >= 1 && y == 0))
                { ; }
                else
                dataGridView1[x, y].Value = MinMaxOK(dataGridView1[x, y].Value, MapMinMax[1][y, x], MapMinMax[0][y, x]);
                // Every processed cell turns red, headers included, whether or not the clamp
                // changed it.
                dataGridView1[x, y].Style.ForeColor = Color.Red;
            }

            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            DrawHikaku(false,null);
            RefleshGraph();

            // The undo item is enabled only after a completed edit; the early returns above leave
            // it as it was.
            元に戻すToolStripMenuItem.Enabled = true;

            // Clearing the selection also runs the selection handler, which redraws the grid
            // snapshot with the new values.
            ClearCellSelect();
        }
        /// <summary>
        /// Multiplies each selected cell by the dialog value, using the same decimal or
        /// rounded-integer rule as Teisu. With integers, 15 × 1.1 = 16.5 rounds to 16 and 17 × 1.1
        /// = 18.7 rounds to 19. ChangeMapMinMax runs per cell twice: before the multiply and again
        /// before the clamp.
        /// </summary>
        private void Wariai()
        {
            DataGridViewCell[] a = GetSelectCells();

            if (a.Length == 0) return;

            Waritsuke_Form f = new Waritsuke_Form();
            f.Text = EVC6Language.mes_keisu[LanguageIndex];
            f.SetLabelText(EVC6Language.mes_keisu_setsumei[LanguageIndex]);

            if (f.ShowDialog(this.FindForm()) == DialogResult.Cancel) return;

            Buf_reflesh();

            this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            decimal b = f.GetValue();

            // For this one-dimensional array, GetLength(0) equals a.Length.
            for (int i = 0; i < a.GetLength(0); i++)
            {
                int x = a[i].ColumnIndex;
                int y = a[i].RowIndex;

                ChangeMapMinMax(x, y);
                if ((Bst_unit.SelectedIndex == 1) && radioButton1.Checked)
                {
                    dataGridView1[x, y].Value = Convert.ToDecimal(dataGridView1[x, y].Value) * b;
                }
                else
                {
                    dataGridView1[x, y].Value = Convert.ToInt32(Convert.ToDecimal(dataGridView1[x, y].Value) * b);
                }
            }

            CheckMapHeaderMinMax();

            for (int i = 0; i < a.Length; i++)
            {
                int x = a[i].ColumnIndex;
                int y = a[i].RowIndex;

                ChangeMapMinMax(x, y);
                if ((x == 0 && y >= 1) || (x >= 1 && y == 0))
                { ; }
                else
                dataGridView1[x, y].Value = MinMaxOK(dataGridView1[x, y].Value,MapMinMax[1][y, x],MapMinMax[0][y, x]);
                dataGridView1[x, y].Style.ForeColor = Color.Red;
            }

            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            DrawHikaku(false,null);
            RefleshGraph();

            元に戻すToolStripMenuItem.Enabled = true;

            ClearCellSelect();
        }
        /// <summary>
        /// Fills the rectangle that bounds the selection with linear steps between its edge values,
        /// first along each row and then along each column, so the column pass's values are what
        /// remain. Every cell in the rectangle is written and marked red, whether selected or not,
        /// header cells included. Only the selected cells are clamped afterwards.
        /// </summary>
        private void Kintou()
        {
            DataGridViewCell[] a = GetSelectCells();

            if (a.Length == 0) return;

            // The minima start at Int32.MaxValue and the maxima at 0, so the first cell sets all
            // four bounds; grid indexes are never negative.
            int minx = Int32.MaxValue;
            int maxx = 0;
            int miny = Int32.MaxValue;
            int maxy = 0;

            for (int i = 0; i < a.Length; i++)
            {
                int x = a[i].ColumnIndex;
                int y = a[i].RowIndex;

                if (minx > x) minx = x;
                if (maxx < x) maxx = x;
                if (miny > y) miny = y;
                if (maxy < y) maxy = y;
            }

            // w counts the row steps and h the column steps between the edges. Each is raised to 1
            // when the rectangle is one cell thick. That avoids a division by zero, and the line
            // stays unchanged because both its edges are the same cell.
            int w = (maxy - miny) > 0 ? (maxy - miny) : 1;
            int h = (maxx - minx) > 0 ? (maxx - minx) : 1;

            int count = h;

            Buf_reflesh();

            this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            // In this pass x walks rows and y walks columns, and count runs from h down to 0. A
            // row with 10 at minx and 30 at maxx, with h = 4, gets 30 − 20·4/4 = 10, then 15, 20,
            // 25 and 30.
            for (int x = miny; x <= maxy; x++)
            {
                count = h;
                for (int y = minx; y <= maxx; y++)
                {
                    // The edge difference is read again on every step. For whole-number edges, the
                    // first step rewrites the minx cell with its own value and the last step
                    // leaves the maxx cell as it was.
                    decimal tmp = Convert.ToDecimal(dataGridView1[maxx, x].Value) - Convert.ToDecimal(dataGridView1[minx, x].Value);

                    if ((Bst_unit.SelectedIndex == 1) && radioButton1.Checked)
                    {
                        dataGridView1[y, x].Value = Convert.ToDecimal(dataGridView1[maxx, x].Value) - (tmp * count-- / h);
                    }
                    else
                    {
                        // The integer path truncates the step with (int) and rounds the edge with
                        // Convert.ToInt32. With edges 10 and 13 and h = 4, the cells get 10, 11,
                        // 12, 13 and 13.
                        dataGridView1[y, x].Value = Convert.ToInt32(dataGridView1[maxx, x].Value) - (int)(tmp * count-- / h);
                    }
                    dataGridView1[y, x].Style.ForeColor = Color.Red;
                }
            }
            // The column pass reads rows miny and maxy after the row pass has rewritten them. Its
            // results therefore interpolate between already interpolated edges, and they replace
            // the interior the row pass wrote.
            for (int y = minx; y <= maxx; y++)
            {
                int countx = w;
                for (int x = miny; x <= maxy; x++)
                {
                    decimal tmp = Convert.ToDecimal(dataGridView1[y, maxy].Value) - Convert.ToDecimal(dataGridView1[y, miny].Value);

                    if ((Bst_unit.SelectedIndex == 1) && radioButton1.Checked)
                    {
                        dataGridView1[y, x].Value = Convert.ToDecimal(dataGridView1[y, maxy].Value) - (tmp * countx-- / w);
                    }
                    else
                    {
                        dataGridView1[y, x].Value = Convert.ToInt32(dataGridView1[y, maxy].Value) - (int)(tmp * countx-- / w);
                    }
                    dataGridView1[y, x].Style.ForeColor = Color.Red;
                }
            }
            // Header limits and the clamp cover only the cells of the original selection, not the
            // whole rectangle.
            CheckMapHeaderMinMax();

            for (int i = 0; i < a.Length; i++)
            {
                int x = a[i].ColumnIndex;
                int y = a[i].RowIndex;

                ChangeMapMinMax(x, y);
                if ((x == 0 && y >= 1) || (x >= 1 && y == 0))
                { ; }
                else
                dataGridView1[x, y].Value = MinMaxOK(dataGridView1[x, y].Value,MapMinMax[1][y, x],MapMinMax[0][y, x]);
                dataGridView1[x, y].Style.ForeColor = Color.Red;
            }
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            DrawHikaku(false,null);
            RefleshGraph();

            元に戻すToolStripMenuItem.Enabled = true;

            ClearCellSelect();
        }
        private void TeisuUD_Click(object sender, EventArgs e)
        {
            Teisu();
        }

        private void WariaiUD_Click(object sender, EventArgs e)
        {
            Wariai();
        }

        private void KintouUD_Click(object sender, EventArgs e)
        {
            Kintou();
        }
        #endregion
        #region 通信リンク・軌跡表示
        /// <summary>
        /// Updates the link button and, on the map tab only, the two trace buttons; on other tabs,
        /// tabControl1_SelectedIndexChanged sets them. The Tile layout marks a button as on and
        /// Stretch as off. Turning the link off also turns both trace modes off and restores cell
        /// colours. On either path, min/max limits and the map colours are then reset.
        /// </summary>
        public void SetLinkStatus(bool enable)
        {
            Link.Enabled = enable;
            Link.BackgroundImageLayout = (enable) ? (ImageLayout.Tile) : (ImageLayout.Stretch);

            if (tabControl1.SelectedIndex == 1)
            {
                Kiseki.Enabled = enable;
                CursorTrace.Enabled = enable;
            }

            if (!enable)
            {
                this.KisekiEnable = false;
                this.CursorTraceEnable = false;
                this.Kiseki.Enabled = false;
                this.CursorTrace.Enabled = false;
                this.Kiseki.BackgroundImageLayout = ImageLayout.Stretch;
                this.CursorTrace.BackgroundImageLayout = ImageLayout.Stretch;
                CellColor_return();
                dataGridView1.Refresh();
            }
            ChangeMinMaxAll();

            ResetMapTable_ColorReturn(true);
        }

        /// <summary>
        /// Acts only while Link is enabled and only after the user confirms with OK. The UI is
        /// switched to unlinked before the port is closed.
        /// </summary>
        private void Link_Click(object sender, EventArgs e)
        {
            if (Link.Enabled)
            {
                if (MessageBox.Show(EVC6Language.mes_linkend[LanguageIndex], EVC6Language.mes_warning[LanguageIndex], MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    SetLinkStatus(false);
                    Form1 tmp_form = (Form1)this.FindForm();
                    tmp_form.COM.CloseCOM(); //閉じる
                }
            }
        }

        private void Kiseki_Click(object sender, EventArgs e)
        {
            // The button's layout mirrors the new state. Cell colours are restored on both
            // toggles, so either state starts from plain colours.
            KisekiEnable = !KisekiEnable;
            Kiseki.BackgroundImageLayout = (KisekiEnable) ? (ImageLayout.Tile) : (ImageLayout.Stretch);

            CellColor_return();
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Clearing the selection runs the selection handler. While CursorTraceEnable is true, that
        /// handler skips its header-selection rules and only retakes the snapshot.
        /// </summary>
        private void CursorTrace_Click(object sender, EventArgs e)
        {
            CursorTraceEnable = !CursorTraceEnable;
            CursorTrace.BackgroundImageLayout = (CursorTraceEnable) ? (ImageLayout.Tile) : (ImageLayout.Stretch);

            ClearCellSelect();
            dataGridView1.Refresh();
        }
        /// <summary>
        /// Spins until TickCount passes the start plus ms, keeping the calling thread busy for that
        /// time.
        /// </summary>
        private void Wait(int ms)
        {
            int Before = System.Environment.TickCount + ms;
            while (System.Environment.TickCount <= Before) { ; }
        }
        /// <summary>
        /// Applies Throttle to whichever throttle field has a pending request and clears that
        /// request, so each press is applied at most once; both requests can be served in one call.
        /// A Value outside the field's Minimum..Maximum throws ArgumentOutOfRangeException, and the
        /// flag then stays set.
        /// </summary>
        public void SetThrVolt()
        {
            if (RequestThrottle_close)
            {
                this.ThrCloseV.Value = (decimal)Throttle;
                RequestThrottle_close = false;
            }
            if (RequestThrottle_open)
            {
                this.ThrOpenV.Value = (decimal)Throttle;
                RequestThrottle_open = false;
            }

        }
        private void EVC6_Serch()
        {
            Form1 tmp_form = (Form1)this.FindForm();
            tmp_form.EVC6_Serch(false);
        }
        /// <summary>
        /// Reads the throttle voltage over the USB port. Monitoring and the connection-check timer
        /// are stopped first, a setting read of the log area is sent, and the method waits for it
        /// to finish. It returns the reading clamped to 0..5000, or -1 when the port check fails,
        /// the send is refused or the wait times out. The normal exit restarts the timer and
        /// resumes monitoring with the Link state saved at entry; the timeout path resumes through
        /// Monitor_start instead.
        /// </summary>
        private int get_ThrVolt_24()
        {
            Form1 tmp_form = (Form1)this.FindForm();

            // -1 means no voltage was read. Callers keep the current value whenever the result is
            // below 0.
            int ret_val = -1;

            // Saved at entry and passed to StartMonitor at the end.
            bool linkStatus = this.Link.Enabled;

            tmp_form.monitor_end();
            tmp_form.iCON3ConnectCheckTimer.Stop();

            if (tmp_form.com_port_usb.check_port())
            {
                //ログ用の読み取り
                if (tmp_form.com_port_usb.Send_SettingRead(Data_Class_2_4.GetIcon3LogAddr(), 
                    Data_Class_2_4.GetIcon3LogSize() ,  /* spcmode */false))
                {

                    int timeout_counter = 0;

                    // Only reads the NowSettingReading flag, so something other than this loop
                    // must clear it while the thread sleeps. The counter is tested after each
                    // one-second sleep, and the test first passes when it reads 6, so the wait
                    // gives up after about seven seconds.
                    while (tmp_form.com_port_usb.iCON3ConnectStatus.NowSettingReading)
                    {
                        Thread.Sleep(1000);
                        if (timeout_counter++ > 5)
                        {
                            MessageBox.Show(EVC6Language.mes_err_quit[LanguageIndex]);
                            tmp_form.SetFormEnable(true);
                            tmp_form.Monitor_start();
                            // Monitor_start restarts the check timer only when it starts
                            // monitoring, so it is restarted here as on the other paths.
                            tmp_form.iCON3ConnectCheckTimer.Start();
                            return ret_val;
                        }
                    }
                    // A read of 5200 returns 5000 and -3 returns 0; a clamped 0 is still a valid
                    // reading, distinct from -1.
                    ret_val = tmp_form.com_port_usb.Icon3Monitor.thrv;
                    if (ret_val > 5000)
                        ret_val = 5000;
                    else if (ret_val < 0) ret_val = 0;
                }
            }
            else
            {
                // A failed port check disconnects the device and reports the error. The result
                // stays -1, and the timer and monitoring are still restarted below.
                tmp_form.com_port_usb.DisConnect_iCON3();
                MessageBox.Show(EVC6Language.mes_err_read[LanguageIndex]);
            }
            tmp_form.iCON3ConnectCheckTimer.Start();
            tmp_form.StartMonitor(linkStatus);

            return ret_val;
        }

        /// <summary>
        /// When EVC6_Serch(false) succeeds, sets GetThrVolt before GetMonitor, then returns
        /// THROTTLE_VOLT clamped to 0..5000. A failed search returns -1, which the button handlers
        /// treat as no reading.
        /// </summary>
        private int getTHRVOLT_unlinked()
        {
            Form1 tmp_form = (Form1)this.FindForm();
            int thr_data = 0;

            if (tmp_form.EVC6_Serch(false))
            {
                tmp_form.COM.GetThrVolt = true;
                tmp_form.COM.GetMonitor();
                thr_data = tmp_form.COM.Data.monitor_data.THROTTLE_VOLT;

                if(thr_data > 5000)
                thr_data = 5000;
                else if (thr_data < 0) thr_data = 0;
            }
            else
            {
                thr_data = -1;
            }

            return thr_data;
        }
        #endregion
        /// <summary>
        /// Takes a fresh reading for ThrCloseV: through get_ThrVolt_24 while the iCON3 status says
        /// connecting, and otherwise directly over COM when not linked. A negative result leaves
        /// the field unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Form1 tmp_form = (Form1)this.FindForm();
                        
            if(tmp_form.com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                int res = get_ThrVolt_24();
                if (res >= 0)
                {
                    ThrCloseV.Value = res;
                }
            }
            else
            {
                // The request flag is set before the read, so SetThrVolt can also pick up the
                // value later; while linked, the monitor reads the voltage for it.
                RequestThrottle_close = true;
                if (!this.Link.Enabled)
                {
                    int res = getTHRVOLT_unlinked();
                    if (res >= 0)
                    {
                        ThrCloseV.Value = res;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors button1_Click, for ThrOpenV and RequestThrottle_open.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Form1 tmp_form = (Form1)this.FindForm();

            if (tmp_form.com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                int res = get_ThrVolt_24();
                if (res >= 0)
                {
                    ThrOpenV.Value = res;
                }
            }
            else
            {
                RequestThrottle_open = true;
                if (!this.Link.Enabled)
                {
                    int res = getTHRVOLT_unlinked();
                    if (res >= 0)
                    {
                        ThrOpenV.Value = res;
                    }
                }
            }
        }

        /// <summary>
        /// Packs four digits into 16 bits with LockData0 highest, so digits 1, 2, 3, 4 give 0x1234.
        /// The shifts work in int and the sum is converted back; with each digit in 0..15, no two
        /// digits overlap.
        /// </summary>
        private ushort GetLockData()
        {
            return Convert.ToUInt16((Convert.ToUInt16(LockData0.Value) << 12) +
             (Convert.ToUInt16(LockData1.Value) << 8) +
             (Convert.ToUInt16(LockData2.Value) << 4) +
             (Convert.ToUInt16(LockData3.Value)));
        }
        /// <summary>
        /// Any nonzero code counts as set, so 0x0000 is the only value reported as none.
        /// </summary>
        private bool LockDataCheck()
        {
            ushort v = GetLockData();

            if (v != 0x0000)
            {
                return true;
            }
            return false;
        }
        private void LockEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.panel1.Enabled = LockEnable.Checked;

            // Turning the lock on with an all-zero code sets the lowest digit to 1, giving 0x0001,
            // so LockDataCheck reports a code at once. Turning the lock off leaves the digits as
            // they are.
            if(LockEnable.Checked && GetLockData()==0)
            {
                LockData3.Value = 1;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            panel2.Visible = checkBox1.Checked;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Mono's grid sets its own selection after this event while the button is still down
            // on it, which undid the header's row or column; a click is handled once, from Click.
            if (MouseButtons != MouseButtons.None && dataGridView1.Capture) return;
            // The handler detaches itself so the Selected and CurrentCell changes below do not
            // re-enter it. The finally block reattaches it and retakes the snapshot, including
            // after the empty-selection return. The mouse-capture return above comes before this
            // point and does neither.
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
            DataGridViewCell[] SelectedCell = GetSelectCells();

            try
            {
                if (!CursorTraceEnable)
                {


                    if (SelectedCell.Length < 1) return;
                    // In mode 0 the header row and column are read-only, so clicking a header
                    // selects its data cells instead. A column header selects rows 1 onward of
                    // that column, and a row header selects columns 1 onward of that row. With
                    // MapKinouSel index 3, the corner selects every data cell.
                    if (MapEditModeSelect.SelectedIndex == 0)
                    {
                        for (int i = 0; i < SelectedCell.Length; i++)
                        { //0,1アクセス修正
                            if (SelectedCell[i].RowIndex == 0 || SelectedCell[i].ColumnIndex == 0)
                            {
                                // A selected header cell moves the current cell into the data
                                // area. Column 0 maps to column 1 and row 0 to row 1; any other
                                // coordinate comes from the snapshot's last cell. Clicking only
                                // the header of column 3 makes (3, 1) current.
                                int x = (SelectedCell[i].ColumnIndex == 0) ? (1) : (SelectedCell[SelectedCell.Length - 1].ColumnIndex);
                                int y = (SelectedCell[i].RowIndex == 0) ? (1) : (SelectedCell[SelectedCell.Length - 1].RowIndex);

                                this.dataGridView1.CurrentCell = this.dataGridView1[x, y];
                            }
                        }
                        // This loop walks the snapshot taken at entry, so the CurrentCell and
                        // Selected changes made above and within it do not change which cells it
                        // visits.
                        for (int i = 0; i < SelectedCell.Length; i++)
                        {
                            if ((MapKinouSel.SelectedIndex == 3) && SelectedCell[i].RowIndex == 0 && SelectedCell[i].ColumnIndex == 0)
                            {
                                for (int x = 1; x < dataGridView1.ColumnCount; x++)
                                {
                                    for (int y = 1; y < dataGridView1.RowCount; y++)
                                    {
                                        dataGridView1[x, y].Selected = true;
                                    }
                                }
                            }
                            else if (SelectedCell[i].RowIndex == 0)
                            {
                                //列見出し
                                dataGridView1[SelectedCell[i].ColumnIndex, 0].Selected = false;
                                for (int j = 1; j < dataGridView1.RowCount; j++)
                                {
                                    dataGridView1[SelectedCell[i].ColumnIndex, j].Selected = true;
                                }
                            }
                            else if (SelectedCell[i].ColumnIndex == 0)
                            {
                                //行見出し
                                dataGridView1[0, SelectedCell[i].RowIndex].Selected = false;
                                for (int j = 1; j < dataGridView1.ColumnCount; j++)
                                {
                                    dataGridView1[j, SelectedCell[i].RowIndex].Selected = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // In the other mode only header cells are editable. A selection that
                        // touches both column 0 and row 0 is cleared entirely.
                        bool headerColumn = false, headerRow = false;
                        for (int i = 0; i < SelectedCell.Length; i++)
                        {
                            // Each selected read-only cell is deselected.
                            if (dataGridView1[SelectedCell[i].ColumnIndex, SelectedCell[i].RowIndex].ReadOnly)
                            {
                                dataGridView1[SelectedCell[i].ColumnIndex, SelectedCell[i].RowIndex].Selected = false;
                            }

                            headerColumn |= (SelectedCell[i].ColumnIndex == 0);
                            headerRow |= (SelectedCell[i].RowIndex == 0);

                        }
                        if (headerColumn)
                        {
                            if (headerRow)
                            {
                                dataGridView1.ClearSelection();
                            }
                        }
                    }
                }
            }
            catch { ; }
            finally
            {

                // Reading Handle creates the control's window if it does not exist yet, before the
                // grid is drawn to a bitmap.
                IntPtr p = this.Handle;

                // Drawdatagrid_now is true only while DrawToBitmap runs. The previous snapshot is
                // disposed before a new one, the size of the grid, replaces it, and
                // dataGridView1_Refresh then shows the result.
                Drawdatagrid_now = true;
                if (ofscr_datagridview1 != null) ofscr_datagridview1.Dispose();
                ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
                dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
                Drawdatagrid_now = false;
                dataGridView1_Refresh();

                SelectedCell.Initialize();
                dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);

            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cut, copy, paste and three bulk-edit buttons work only on tab 1, the grid tab,
            // and the trace buttons also need the link to be up. Leaving tab 1 disables the trace
            // buttons but keeps KisekiEnable and CursorTraceEnable as they were.
            bool mapTab = false, linkOnMapTab = false;
            if (tabControl1.SelectedIndex == 1)
            {
                mapTab = true;
                linkOnMapTab = this.Link.Enabled;
            }

            this.切り取りUToolStripButton.Enabled = mapTab;
            this.コピーCToolStripButton.Enabled = mapTab;
            this.貼り付けPToolStripButton.Enabled = mapTab;
            this.TeisuUD.Enabled = mapTab;
            this.WariaiUD.Enabled = mapTab;
            this.KintouUD.Enabled = mapTab;

            Kiseki.Enabled = linkOnMapTab;
            CursorTrace.Enabled = linkOnMapTab;
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Mono starts an edit on a right click of the current cell; that edit would take the
            // undo state and show the text box's menu instead of the map's.
            if (MouseButtons == MouseButtons.Right)
            {
                e.Cancel = true;
                return;
            }
            // EditNow is raised and Buf_reflesh runs before the edit starts, the same step the
            // bulk edits take before writing.
            EditNow = true;
            Buf_reflesh();
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl dataGridViewTextBox = (DataGridViewTextBoxEditingControl)e.Control;
                // The grid can hand out the same editing text box again for later edits. Removing
                // the handler before adding it keeps exactly one subscription.
                dataGridViewTextBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(dataGridViewTextBox_KeyDown);
                dataGridViewTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(dataGridViewTextBox_KeyDown);
            }
        }
        private void dataGridViewTextBox_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // PreviewKeyDown sees Escape before the text box handles it, and CancelEdit puts back
            // the cell's value from before the edit.
            if (e.KeyCode == Keys.Escape) dataGridView1.CancelEdit();
        }
        private void MapEditModeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Index 0 makes the header row and column read-only and the data cells editable; any
            // other index does the reverse. The corner (0, 0) is read-only in both modes.
            // Afterwards the current cell is dropped, colours are restored and the grid snapshot
            // is retaken as in the selection handler.
            bool e_flag = (MapEditModeSelect.SelectedIndex == 0);


            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                for (int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    // dataGridView1[i, j] takes (column, row), but i here counts rows, so this
                    // loop assumes the grid is square. The header cells are set here too: under
                    // Mono a row's or column's ReadOnly does not reach the cells it holds.
                    dataGridView1[i, j].ReadOnly = (i == 0 || j == 0) ? e_flag : !e_flag;
                }
            }

            dataGridView1.Rows[0].ReadOnly = e_flag;
            dataGridView1.Columns[0].ReadOnly = e_flag;

            dataGridView1[0, 0].ReadOnly = true;

            dataGridView1.CurrentCell = null;
            CellColor_return();
            DrawHikaku(false,null);


            IntPtr p = this.Handle;
            if (ofscr_datagridview1 != null) ofscr_datagridview1.Dispose();
            ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
            dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
            dataGridView1_Refresh();
        }
    }
}
