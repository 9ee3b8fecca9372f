/*
 * Draws the map-editing grid, its comparison badges and cursor overlays, and builds the print
 * pages for the map data. Selection handlers for bank, input signal, bar and map function rebuild
 * the grid headers, row and column visibility and unit labels, then call DrawHikaku. DrawHikaku
 * repaints the badge bitmap ofscr_hikaku and takes a fresh snapshot of the grid into
 * ofscr_datagridview1. DrawSurfaces runs on the thread pool and composites that snapshot, the
 * badges and the cursor trace onto the grid. The flags Drawdatagrid_now, use_ofscr_hikaku and
 * DrawSurface_now are the only coordination between it and the UI thread. GetMapDataPrintImage
 * steps the same controls through every bank and view to capture page bitmaps, then puts the saved
 * bank, view and edit mode back.
 */
namespace EasyWriter_6
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Windows.Forms;

    public partial class setting_tab : UserControl
    {
        /// <summary>
        /// Switches the grid to another bank. Buf_reflesh runs while the index is briefly set back
        /// to the bank being left, and only then is the new index applied. For example, when moving
        /// from A to B the index goes to 0, Buf_reflesh runs, and then the index goes to 1.
        /// old_sel_ABC is updated last, so the next change knows which bank it is leaving.
        /// </summary>
        private void SelABC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler detaches itself first so that its own two index writes do not raise it
            // again recursively. It is attached again as the final step.
            this.SelABC.SelectedIndexChanged -= new EventHandler(this.SelABC_SelectedIndexChanged);
            int selectedIndex = this.SelABC.SelectedIndex;
            this.SelABC.SelectedIndex = this.old_sel_ABC;
            this.Buf_reflesh();
            this.SelABC.SelectedIndex = selectedIndex;
            this.ResetMapTable_ColorReturn(false);
            this.dataGridView1.Refresh();
            this.old_sel_ABC = selectedIndex;
            this.SelABC.SelectedIndexChanged += new EventHandler(this.SelABC_SelectedIndexChanged);
        }

        private void SelABC_DropDownClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rewrites the header row of the grid and the axis-dependent list entries whenever the
        /// input signal changes between its first entry and any other entry.
        /// </summary>
        private void InSignalChange()
        {
            // Header writes are made with CellValueChanged detached, so they never reach
            // dataGridView1_CellValueChanged as edits.
            this.dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            int col = 0;
            // Ten header columns are written when EVC6_Pro_Set is true, and five otherwise.
            while (col < (this.EVC6_Pro_Set ? 10 : 5))
            {
                // SelectedIndex & 1 picks the row of BufMapCol, and the stored value is scaled by
                // 100 for signal 0 and by 10 otherwise. For example, a stored 25 shows as 2500
                // under signal 0 and as 250 under signal 1.
                this.dataGridView1[col + 1, 0].Value = this.BufMapCol[this.InputSignal.SelectedIndex & 1, col] * (this.InputSignal.SelectedIndex == 0 ? 100 : 10);
                col++;
            }
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.InitiaBarMax(2);
            // Bar 2 follows the input signal, so its limit is reset to MAX_RPM or MAX_SPD.
            this.BarMaxStruct[2].Value = this.InputSignal.SelectedIndex == 0 ? MAX_RPM : MAX_SPD;
            // Item 2 is removed and inserted again at the same position so that only its text
            // changes. Removing the selected item clears the selection, so the saved index is put
            // back afterwards.
            int selectedIndex = this.BarSel.SelectedIndex;
            this.BarSel.Items.RemoveAt(2);
            this.BarSel.Items.Insert(2, this.InputSignal.SelectedIndex == 0 ? EVC6Language.mes_rev[this.LanguageIndex] : EVC6Language.mes_speed[this.LanguageIndex]);
            this.BarSel.SelectedIndex = selectedIndex;
            selectedIndex = this.MapKinouSel.SelectedIndex;
            // Item 3 goes first so that index 2 still refers to the old entry when it is removed.
            // Both entries are then rebuilt in order with the new axis name, and item 3 adds the
            // throttle name.
            this.MapKinouSel.Items.RemoveAt(3);
            this.MapKinouSel.Items.RemoveAt(2);
            this.MapKinouSel.Items.Insert(2, this.InputSignal.SelectedIndex == 0 ? EVC6Language.mes_rev[this.LanguageIndex] : EVC6Language.mes_speed[this.LanguageIndex]);
            this.MapKinouSel.Items.Insert(3, ((this.InputSignal.SelectedIndex == 0 ? EVC6Language.mes_rev[this.LanguageIndex] : EVC6Language.mes_speed[this.LanguageIndex]) + " + " + EVC6Language.mes_throttle[this.LanguageIndex]));
            this.MapKinouSel.SelectedIndex = selectedIndex;
            // The bar's unit label is switched to match the new signal.
            this.InvertRPM_Km();
        }

        private void InputSignal_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void InputSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.InSignalChange();
            // The signal change is applied to the grid headers first, and only then is the table
            // reset with ResetMapTable_ColorReturn(true).
            this.ResetMapTable_ColorReturn(true);
        }

        private void BarSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Under Mono, removing the selected item (InSignalChange) raises this with no
            // selection; the selection set again afterwards raises it once more.
            if (this.BarSel.SelectedIndex < 0) return;
            this.InitiaBarMax(this.BarSel.SelectedIndex);
            int selectedIndex = this.BarSel.SelectedIndex;
            this.BarMax.Value = this.BarMaxStruct[this.BarSel.SelectedIndex].Value;
            // Bars 0 and 1 use kPa or PSI depending on Bst_unit, and bar 2 uses rpm or km
            // depending on InputSignal. Bar 3 is shown in percent. Any other index leaves the unit
            // label as it is.
            switch (selectedIndex)
            {
                case 0:
                    this.BarUnit.SelectUnit((this.Bst_unit.SelectedIndex == 0) ? unit_label.sel_unit.kPa : unit_label.sel_unit.PSI);
                    return;

                case 1:
                    this.BarUnit.SelectUnit((this.Bst_unit.SelectedIndex == 0) ? unit_label.sel_unit.kPa : unit_label.sel_unit.PSI);
                    return;

                case 2:
                    this.BarUnit.SelectUnit((this.InputSignal.SelectedIndex == 0) ? unit_label.sel_unit.rpm : unit_label.sel_unit.km);
                    return;

                case 3:
                    this.BarUnit.SelectUnit(unit_label.sel_unit.Percent);
                    return;
            }
        }

        /// <summary>
        /// Row i and column i of the grid are set together for i from 0 to 10, so the grid needs at
        /// least 11 rows and 11 columns. Without EVC6_Pro_Set, indices 6 to 10 are always hidden.
        /// Otherwise the row of SetTable for the current map function decides visibility: entries 0
        /// to 10 control the rows and entries 11 to 21 control the columns. For function 2 and i =
        /// 3, row 3 follows SetTable[2,3] and column 3 follows SetTable[2,14].
        /// </summary>
        public void GridVisibleChange()
        {
            for (int i = 0; i < 11; i++)
            {
                if (!this.EVC6_Pro_Set && (i >= 6))
                {
                    this.dataGridView1.Rows[i].Visible = false;
                    this.dataGridView1.Columns[i].Visible = false;
                }
                else
                {
                    this.dataGridView1.Rows[i].Visible = this.SetTable[this.MapKinouSel.SelectedIndex, i];
                    this.dataGridView1.Columns[i].Visible = this.SetTable[this.MapKinouSel.SelectedIndex, i + 11];
                }
            }
        }

        private void MapKinouSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As BarSel: under Mono InSignalChange passes through no selection.
            if (this.MapKinouSel.SelectedIndex < 0) return;
            // The selection is cleared with SelectionChanged detached, so clearing it does not run
            // dataGridView1_SelectionChanged.
            this.dataGridView1.SelectionChanged -= new EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.ClearSelection();
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);
            this.GridVisibleChange();
            this.Map.Refresh();
            this.graph.MapViewChange(this.MapKinouSel.SelectedIndex, this.radioButton1.Checked, this.InputSignal.SelectedIndex == 0);
            // The graph button is disabled only for function 0.
            this.button_graph.Enabled = this.MapKinouSel.SelectedIndex != 0;
            // Rebuilds the badge bitmap and the grid snapshot for the new layout. The logged
            // points are then cleared.
            this.DrawHikaku(false, null);
            this.LogPoint.Clear();
            this.CellColor_return();
            this.dataGridView1_Refresh();
            this.graph.SetMapFunc(this.MapKinouSel.SelectedIndex);
        }

        public void LockInitialData(bool en)
        {
            // A value of false locks both the boost unit and the bypass type lists, and true
            // unlocks them.
            this.Bst_unit.Enabled = en;
            this.BypassType.Enabled = en;
        }

        private void BackColorSel_DropDownClosed(object sender, EventArgs e)
        {
            // The message is shown every time the drop-down closes, whether or not the colour was
            // changed.
            MessageBox.Show(EVC6Language.mes_chngcolor[this.LanguageIndex]);
        }

        /// <summary>
        /// Draws 2-pixel black separators between the header cells and the data cells. The cell
        /// size of [1,1] serves as the pitch. Nothing is drawn while the map-function list is
        /// dropped down.
        /// </summary>
        private void DrawGrid(Graphics gp)
        {
            if (!this.MapKinouSel.DroppedDown)
            {
                Pen pen = new Pen(Color.Black, 2f);
                Point point = new Point(0, 0);
                Point point2 = new Point(0, 0);
                Point point3 = new Point(0, 0);
                Point point4 = new Point(0, 0);
                switch (this.MapKinouSel.SelectedIndex)
                {
                    // Function 1 gets a vertical line one cell width plus 2 px from the left and a
                    // horizontal line one cell height above the bottom.
                    case 1:
                        point3 = new Point(this.dataGridView1[1, 1].Size.Width + 2, 0);
                        point4 = new Point(this.dataGridView1[1, 1].Size.Width + 2, this.dataGridView1.Size.Height - this.dataGridView1[1, 1].Size.Height);
                        point = new Point(0, this.dataGridView1.Size.Height - this.dataGridView1[1, 1].Size.Height);
                        point2 = new Point(this.dataGridView1.Size.Width, this.dataGridView1.Size.Height - this.dataGridView1[1, 1].Size.Height);
                        break;

                    // Function 2 gets only a horizontal line one cell height plus 2 px from the
                    // top. The vertical pair stays at the origin.
                    case 2:
                        point = new Point(0, this.dataGridView1[1, 1].Size.Height + 2);
                        point2 = new Point(this.dataGridView1.Size.Width, this.dataGridView1[1, 1].Size.Height + 2);
                        break;

                    case 3:
                        point3 = new Point(this.dataGridView1[1, 1].Size.Width + 2, 0);
                        point4 = new Point(this.dataGridView1[1, 1].Size.Width + 2, this.dataGridView1.Size.Height);
                        point = new Point(0, this.dataGridView1[1, 1].Size.Height + 2);
                        point2 = new Point(this.dataGridView1.Size.Width, this.dataGridView1[1, 1].Size.Height + 2);
                        break;

                    // For function 0 and any other index, all four points stay at the origin, so
                    // each line has zero length.
                    case 0:
                        gp.DrawLine(pen, point3, point4);
                        gp.DrawLine(pen, point, point2);
                        pen.Dispose();
                        return;

                    default:
                        gp.DrawLine(pen, point3, point4);
                        gp.DrawLine(pen, point, point2);
                        pen.Dispose();
                        return;
                }
                gp.DrawLine(pen, point3, point4);
                gp.DrawLine(pen, point, point2);
                pen.Dispose();
            }
        }

        /// <summary>
        /// The WaitCallback is created once and reused. A request made while DrawSurface_now is set
        /// is skipped, not queued.
        /// </summary>
        private void DoDrawSurface()
        {
            if (this.waitCallback_surface == null)
            {
                this.waitCallback_surface = new WaitCallback(this.DrawSurfaces);
            }
            if (!this.DrawSurface_now)
            {
                ThreadPool.QueueUserWorkItem(this.waitCallback_surface);
            }
        }

        private void dataGridView1_Paint(object sender, PaintEventArgs e)
        {
            // Reading Handle creates the control's window handle if it does not exist yet.
            IntPtr handle = this.Handle;
            // With the log link the monitor is ended, so nothing else draws the cursors again.
            if ((!this.Link.Enabled || this.LogLink_Enable) && !this.sizechange)
            {
                // The repaint is skipped while sizechange is set.
                this.dataGridView1_Refresh();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It composes the layers into a private bitmap and then
        /// copies that bitmap onto the grid in a single DrawImage, so the grid receives one
        /// finished frame.
        /// </summary>
        private void DrawSurfaces(object param)
        {
            this.DrawSurface_now = true;
            // The UI thread can replace the snapshot or dispose the grid while this runs; such a
            // frame is dropped.
            try
            {
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(this.dataGridView1.Width, this.dataGridView1.Height);
            Graphics g = Graphics.FromImage(image);
            Graphics graphics2 = this.dataGridView1.CreateGraphics();
            // When the snapshot is being replaced, every layer is skipped and the empty bitmap is
            // copied, which adds nothing visible.
            if (!this.Drawdatagrid_now)
            {
                this.Drawdatagrid_now = true;
                g.DrawImage(this.ofscr_datagridview1, 0, 0);
                this.Drawdatagrid_now = false;
                // The badge layer is added only when comparison is enabled and DrawHikaku is not
                // writing to that bitmap at the time.
                if (!this.use_ofscr_hikaku && this.HikakuEnable)
                {
                    this.use_ofscr_hikaku = true;
                    g.DrawImage(this.ofscr_hikaku, 0, 0);
                    this.use_ofscr_hikaku = false;
                }
                if (this.Link.Enabled || this.LogLink_Enable)
                {
                    this.DrawTrace(g);
                }
            }
            graphics2.DrawImage(image, 0, 0);
            graphics2.Dispose();
            g.Dispose();
            image.Dispose();
            }
            catch
            {
                // Both busy flags are cleared if the draw fails, so a frame that stops part-way
                // cannot leave the snapshots marked as in use.
                this.Drawdatagrid_now = false;
                this.use_ofscr_hikaku = false;
            }
            this.DrawSurface_now = false;
        }

        /// <summary>
        /// Picks the badge colour from the sign of the difference between the grid value and the
        /// compared value. A positive difference gives yellow, a negative one gives turquoise, and
        /// zero gives white smoke. Each colour has alpha 100 of 255, so the grid text underneath
        /// stays visible. For example, a difference of 5 gives yellow.
        /// </summary>
        private Color HikakuColor(int num)
        {
            if (num > 0)
            {
                return Color.FromArgb(100, Color.Yellow);
            }
            if (num < 0)
            {
                return Color.FromArgb(100, Color.Turquoise);
            }
            return Color.FromArgb(100, Color.WhiteSmoke);
        }

        /// <summary>
        /// When draw is true, the badges are drawn onto the caller's gp, and that Graphics is
        /// disposed before the method returns. Otherwise ofscr_hikaku is replaced with a blank
        /// bitmap the size of the grid. The badge section is skipped while use_ofscr_hikaku is set,
        /// but the grid snapshot at the end is always taken again.
        /// </summary>
        public void DrawHikaku(bool draw = false, Graphics gp = null)
        {
            if (!this.use_ofscr_hikaku)
            {
                this.use_ofscr_hikaku = true;
                Graphics g;
                if (draw)
                {
                    g = gp;
                }
                else
                {
                    this.ofscr_hikaku.Dispose();
                    this.ofscr_hikaku = new System.Drawing.Bitmap(this.dataGridView1.Width, this.dataGridView1.Height);
                    g = Graphics.FromImage(this.ofscr_hikaku);
                }
                Rectangle layoutRectangle = new Rectangle();
                Font font = new Font(this.dataGridView1.Font.Name, 9f);
                // Badge text is right-aligned and vertically centred inside each rectangle.
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Far;
                format.LineAlignment = StringAlignment.Center;
                int diff = 0;
                int mapKinouSel = this.MapKinouSel.SelectedIndex;
                int selectedIndex = this.SelABC.SelectedIndex;
                string str = "";
                // lastCol and lastRow are the last column and row indices to compare. Setting one to
                // 0 collapses that axis to a single line of cells.
                int lastCol = (this.InputSignal.SelectedIndex == 0) ? (this.Hikaku_RPM.GetLength(1) - 1) : (this.Hikaku_SPEED.GetLength(1) - 1);
                int lastRow = this.Hikaku_THR.GetLength(1) - 1;
                int badgeX = 0;
                int badgeY = 0;
                // For function 3 with a header column 60 px wide and cells 50 px wide, badgeX is
                // 60 + 25 = 85. The first badge therefore sits in the right half of the first data
                // cell. For function 0 and unknown functions, both axes collapse and badgeX and
                // badgeY stay at 0, so only cell [1,1] is compared.
                switch (mapKinouSel)
                {
                    case 1:
                        lastCol = 0;
                        // badgeX and badgeY are the pixel origin of the first badge. In functions 1
                        // and 3 it is shifted past the header column, and in functions 2 and 3 it
                        // is shifted below the header row.
                        badgeX = this.dataGridView1[0, 0].Size.Width + (this.dataGridView1[1, 1].Size.Width / 2);
                        badgeY = 3;
                        break;

                    case 2:
                        lastRow = 0;
                        badgeX = this.dataGridView1[1, 1].Size.Width / 2;
                        badgeY = this.dataGridView1[1, 0].Size.Height + 3;
                        break;

                    case 3:
                        badgeX = this.dataGridView1[0, 0].Size.Width + (this.dataGridView1[1, 1].Size.Width / 2);
                        badgeY = this.dataGridView1[1, 0].Size.Height + 3;
                        break;

                    case 0:
                    default:
                        lastCol = 0;
                        lastRow = 0;
                        break;
                }
                // Edit mode 1 compares the axis headers instead of the map cells.
                if (this.MapEditModeSelect.SelectedIndex == 1)
                {
                    if (lastRow > 0)
                    {
                        for (int i = 0; i < (this.EVC6_Pro_Set ? 10 : 5); i++)
                        {
                            // Row headers in column 0 are compared with Hikaku_THR for the current
                            // bank. Convert.ToInt16 throws if a header holds text that is not a
                            // number or a value outside the Int16 range.
                            diff = Convert.ToInt16(this.dataGridView1[0, i + 1].Value) - this.Hikaku_THR[selectedIndex, i];
                            // The badge is moved back by one cell width so that it lands in the
                            // header column. Its height is the cell height minus 6, which leaves a
                            // 3 px margin together with the +3 in badgeY.
                            layoutRectangle = new Rectangle((badgeX - this.dataGridView1[1, 1].Size.Width), ((this.dataGridView1[0, i + 1].Size.Height * i) + badgeY), (this.dataGridView1[0, i + 1].Size.Width / 2), this.dataGridView1[0, i + 1].Size.Height - 6);
                            str = Convert.ToString(this.Hikaku_THR[selectedIndex, i]);
                            g.FillRectangle(new SolidBrush(this.HikakuColor(diff)), layoutRectangle);
                            g.DrawString(str, font, new SolidBrush(Color.Black), layoutRectangle, format);
                        }
                    }
                    if (lastCol > 0)
                    {
                        for (int j = 0; j < (this.EVC6_Pro_Set ? 10 : 5); j++)
                        {
                            // Column headers are compared with Hikaku_RPM × 100 or Hikaku_SPEED ×
                            // 10, the same scaling InSignalChange uses when it fills those
                            // headers.
                            diff = Convert.ToInt32(this.dataGridView1[j + 1, 0].Value) - ((this.InputSignal.SelectedIndex == 0) ? ((int) (this.Hikaku_RPM[selectedIndex, j] * 100)) : ((int) (this.Hikaku_SPEED[selectedIndex, j] * 10)));
                            // Subtracting the header height from badgeY lifts this badge into the
                            // header row.
                            layoutRectangle = new Rectangle(badgeX, (badgeY - this.dataGridView1[j + 1, 0].Size.Height), (this.dataGridView1[j + 1, 0].Size.Width / 2), this.dataGridView1[j + 1, 0].Size.Height - 6);
                            str = Convert.ToString((this.InputSignal.SelectedIndex == 0) ? ((int) (this.Hikaku_RPM[selectedIndex, j] * 100)) : ((int) (this.Hikaku_SPEED[selectedIndex, j] * 10)));
                            g.FillRectangle(new SolidBrush(this.HikakuColor(diff)), layoutRectangle);
                            g.DrawString(str, font, new SolidBrush(Color.Black), layoutRectangle, format);
                            // The guard keeps [j + 2, 0] inside the grid. With 11 columns, j = 9
                            // does not advance badgeX.
                            if (j < (this.dataGridView1.ColumnCount - 2))
                            {
                                badgeX += this.dataGridView1[j + 2, 0].Size.Width;
                            }
                        }
                    }
                }
                else
                {
                    // Walks the columns k and rows m up to lastCol and lastRow. Grid cell [k + 1,
                    // m + 1] is compared with the stored map entry [bank, m, k] for the boost view
                    // (radioButton1) or the offset view.
                    for (int k = 0; k <= lastCol; k++)
                    {
                        for (int m = 0; m <= lastRow; m++)
                        {
                            // In the boost view with Bst_unit 1, the displayed value is multiplied
                            // by 10 before comparison. For example, 14.5 on screen becomes 145.
                            // Against a stored 150 that gives −5, which is turquoise.
                            diff = Convert.ToInt32(Convert.ToDecimal(this.dataGridView1[k + 1, m + 1].Value) * ((this.Bst_unit.SelectedIndex == 1) && this.radioButton1.Checked ? 10 : 1)) - (this.radioButton1.Checked ? this.HikakuBst[selectedIndex, m, k] : this.HikakuOffset[selectedIndex, m, k]);
                            layoutRectangle = new Rectangle(badgeX, (badgeY + (this.dataGridView1[k + 1, m + 1].Size.Height * m)), (this.dataGridView1[k + 1, m + 1].Size.Width / 2), this.dataGridView1[k + 1, m + 1].Size.Height - 6);
                            // The badge shows the stored value, divided by 10 under the same
                            // condition. A stored 150 is labelled "15".
                            str = Convert.ToString(this.radioButton1.Checked ? ((decimal) (((decimal) this.HikakuBst[selectedIndex, m, k]) / ((this.Bst_unit.SelectedIndex == 1) && this.radioButton1.Checked ? 10 : 1))) : ((decimal) this.HikakuOffset[selectedIndex, m, k]));
                            g.FillRectangle(new SolidBrush(this.HikakuColor(diff)), layoutRectangle);
                            g.DrawString(str, font, new SolidBrush(Color.Black), layoutRectangle, format);
                        }
                        // badgeX moves right by the next column's width. As in the header loop,
                        // the guard stops before the last column.
                        if (k < (this.dataGridView1.ColumnCount - 2))
                        {
                            badgeX += this.dataGridView1[k + 2, 1].Size.Width;
                        }
                    }
                }
                // Disposes the Graphics in both modes, including the one the caller passed in.
                g.Dispose();
                this.use_ofscr_hikaku = false;
            }
            // Reading Handle makes sure the control handle exists before DrawToBitmap runs.
            // Drawdatagrid_now keeps DrawSurfaces off the snapshot while it is replaced.
            IntPtr handle = this.dataGridView1.Handle;
            this.Drawdatagrid_now = true;
            this.ofscr_datagridview1.Dispose();
            this.ofscr_datagridview1 = new System.Drawing.Bitmap(this.dataGridView1.Width, this.dataGridView1.Height);
            this.dataGridView1.DrawToBitmap(this.ofscr_datagridview1, this.dataGridView1.ClientRectangle);
            this.Drawdatagrid_now = false;
            this.dataGridView1_Refresh();
        }

        private int GetMapSelectIndex()
        {
            return this.MapKinouSel.SelectedIndex;
        }

        private void DrawTrace(Graphics gp)
        {
            // The header cell's width and height and the size of cell [1,1] are passed to every
            // cursor that is drawn.
            int width = this.dataGridView1[0, 0].Size.Width;
            int height = this.dataGridView1[0, 0].Size.Height;
            Color[] colors = new Color[] { Color.Red, Color.Blue, Color.YellowGreen };
            // With the log link on, the log cursor is drawn in green, and the comparison log
            // cursor is added in purple when HikakuLog_Enable is set.
            if (this.LogLink_Enable)
            {
                this.cursortrace.DrawCursor(gp, Convert.ToDecimal(this.NumX_LogLink), this.NumY_LogLink, 0, this.dataGridView1[1, 1].Size, Color.Green, width, height);
                if (this.HikakuLog_Enable)
                {
                    this.cursortrace.DrawCursor(gp, this.NumX_hikaku, this.NumY_hikaku, 0, this.dataGridView1[1, 1].Size, Color.Purple, width, height);
                }
            }
            else
            {
                // Otherwise a single live cursor is drawn, in red, blue or yellow-green for
                // EVC_SelABC values 0, 1 and 2.
                this.cursortrace.DrawCursor(gp, this.NumX, this.NumY, 0, this.dataGridView1[1, 1].Size, colors[3 & this.EVC_SelABC], width, height);
            }
            colors.Initialize();
        }

        private void BarMax_ValueChanged(object sender, EventArgs e)
        {
            // Bars 0 and 1 store the value times 1 for kPa and times 10 for PSI, so 14.5 PSI is
            // stored as 145. Convert.ToInt16 rounds a decimal to the nearest whole number, with
            // ties going to the even number, and throws above 32767. The other bars store the
            // entered value rounded the same way.
            if (this.BarSel.SelectedIndex < 2)
            {
                this.BarMaxStruct[this.BarSel.SelectedIndex].Value = (decimal) Convert.ToInt16(this.BarMax.Value * ((this.Bst_unit.SelectedIndex == 0) ? 1 : 10));
            }
            else
            {
                this.BarMaxStruct[this.BarSel.SelectedIndex].Value = (decimal) Convert.ToInt16(this.BarMax.Value);
            }
        }

        private void InvertRPM_Km()
        {
            // Signal 0 sets the bar unit to rpm, and any other signal sets it to km.
            if (this.InputSignal.SelectedIndex == 0)
            {
                this.BarUnit.Invert_km2rpm();
            }
            else
            {
                this.BarUnit.Invert_rpm2km();
            }
        }

        /// <summary>
        /// Switches the kpa1 to kpa7 and kpa9 labels and the bar unit to kPa when Bst_unit is 0,
        /// and to PSI otherwise.
        /// </summary>
        private void InvertkPa_PSI()
        {
            if (this.Bst_unit.SelectedIndex == 0)
            {
                this.kpa1.Invert_PSI2kPa();
                this.kpa2.Invert_PSI2kPa();
                this.kpa3.Invert_PSI2kPa();
                this.kpa4.Invert_PSI2kPa();
                this.kpa5.Invert_PSI2kPa();
                this.kpa6.Invert_PSI2kPa();
                this.kpa7.Invert_PSI2kPa();
                this.kpa9.Invert_PSI2kPa();
                this.BarUnit.Invert_PSI2kPa();
            }
            else
            {
                this.kpa1.Invert_kPa2PSI();
                this.kpa2.Invert_kPa2PSI();
                this.kpa3.Invert_kPa2PSI();
                this.kpa4.Invert_kPa2PSI();
                this.kpa5.Invert_kPa2PSI();
                this.kpa6.Invert_kPa2PSI();
                this.kpa7.Invert_kPa2PSI();
                this.kpa9.Invert_kPa2PSI();
                this.BarUnit.Invert_kPa2PSI();
            }
        }

        /// <summary>
        /// Compares the two settings arrays element by element over GetSettingSize entries. It
        /// returns false at the first mismatch and true only when every entry matches. Both arrays
        /// need at least that many elements.
        /// </summary>
        public bool CompareData(Data_Class work)
        {
            for (uint i = 0; i < Data_Class.GetSettingSize(); i++)
            {
                if (work.setting_data[i] != this.data.setting_data[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Draws one line per header, with the value 220 px to the right of it. A colon is placed
        /// 200 px to the right only when the value is not empty. DataList must have at least as
        /// many entries as HeadderList. The returned point has the same x and the y just below the
        /// last line: three headers from y 30 with a step of 20 return y 90.
        /// </summary>
        private Point DrawData(Graphics gp, System.Collections.Generic.List<string> HeadderList, System.Collections.Generic.List<string> DataList, System.Drawing.Font font, Brush brush, int OffsetX = 30, int OffsetY = 30, int Increment_X = 20, int Increment_Y = 20)
        {
            int x = OffsetX;
            int y = OffsetY;
            for (int i = 0; i < HeadderList.Count; i++)
            {
                gp.DrawString(HeadderList[i], font, brush, x, y);
                if (DataList[i] != "")
                {
                    gp.DrawString("：", font, brush, x + 200, y);
                }
                gp.DrawString(DataList[i], font, brush, x + 220, y);
                y += Increment_Y;
            }
            return new Point(x, y);
        }

        private void DrawStringMany(string str, Graphics gp, System.Drawing.Font font, Brush brush, int OffsetX = 30, int OffsetY = 30, int Increment_X = 20, int Increment_Y = 20)
        {
            int x = OffsetX;
            int y = OffsetY;
            int lineLength = 0x33;
            string s = str;
            int lineCount = 0;
            int index = 0;
            s = s.Replace('\n', ' ');
            s = s.Replace("\r", "");
            lineCount = s.Length / lineLength;
            if (lineCount > 0)
            {
                while (index < lineCount)
                {
                    string mes = s.Substring(index * lineLength, lineLength);
                    index++;
                    gp.DrawString(mes, font, brush, x, y);
                    y += Increment_Y;
                }
                gp.DrawString(s.Substring(index * lineLength, s.Length - (index * lineLength)), font, brush, x, y);
            }
            else
            {
                gp.DrawString(s, font, brush, x, y);
                y += Increment_Y;
            }
        }

        /// <summary>
        /// Wraps each array element into 51-character lines in the same way, but does not strip
        /// line breaks. y also advances after the remainder line, so consecutive elements never
        /// overlap. A 51-character element still uses two line steps, because its second line is an
        /// empty remainder.
        /// </summary>
        private void DrawMultiLineStrings(string[] str, Graphics gp, System.Drawing.Font font, Brush brush, int OffsetX = 30, int OffsetY = 30, int Increment_X = 20, int Increment_Y = 20)
        {
            int x = OffsetX;
            int y = OffsetY;
            int lineLength = 0x33;
            for (int i = 0; i < str.Length; i++)
            {
                int lineCount = 0;
                int index = 0;
                lineCount = str[i].Length / lineLength;
                if (lineCount > 0)
                {
                    while (index < lineCount)
                    {
                        string mes = str[i].Substring(index * lineLength, lineLength);
                        index++;
                        gp.DrawString(mes, font, brush, x, y);
                        y += Increment_Y;
                    }
                    gp.DrawString(str[i].Substring(index * lineLength, str[i].Length - (index * lineLength)), font, brush, x, y);
                    y += Increment_Y;
                }
                else
                {
                    gp.DrawString(str[i], font, brush, x, y);
                    y += Increment_Y;
                }
            }
        }

        public int GetPrintPageNum()
        {
            // Function 0 reports 2 pages and every other function reports 3.
            if (this.MapKinouSel.SelectedIndex == 0)
            {
                return 2;
            }
            return 3;
        }

        /// <summary>
        /// Builds the pages as two bitmaps of page_size. Page 1 carries the file name, with
        /// "NewFile" used when the name is empty, and the map function. For function 0 the method
        /// returns right after that header, and page 2 stays blank. Otherwise it forces the boost
        /// view (radioButton1) and edit mode 0, then renders banks A, B and C onto page 1. It does
        /// the same for the offset view (radioButton2) onto page 2. Finally it restores the saved
        /// bank, view and edit mode.
        /// </summary>
        public System.Drawing.Bitmap[] GetMapDataPrintImage(Size page_size, string filename)
        {
            System.Drawing.Bitmap[] imageArray = new System.Drawing.Bitmap[] { new System.Drawing.Bitmap(page_size.Width, page_size.Height), new System.Drawing.Bitmap(page_size.Width, page_size.Height) };
            Graphics g = Graphics.FromImage(imageArray[0]);
            int x = 20;
            int y = 20;
            int increment_X = 15;
            int increment_Y = 15;
            System.Drawing.Font font = new System.Drawing.Font(SystemFonts.DialogFont, FontStyle.Regular);
            SolidBrush brush = new SolidBrush(Color.Black);
            System.Collections.Generic.List<string> HeadderList = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> DataList = new System.Collections.Generic.List<string>();
            // The table is reset and the undo menu item is disabled before any capture begins.
            this.ResetMapTable_ColorReturn(true);
            this.元に戻すToolStripMenuItem.Enabled = false;
            g.DrawString(EVC6Language.mes_filename[this.LanguageIndex] + ((filename == "") ? "NewFile" : filename), font, brush, x, y);
            y += increment_Y;
            g.DrawString("Map Data", font, brush, x, y);
            x += increment_X;
            y += increment_Y * 2;
            HeadderList.Add(EVC6Language.mes_mapfunc[this.LanguageIndex]);
            DataList.Add(this.MapKinouSel.Text);
            this.DrawData(g, HeadderList, DataList, font, brush, x, y, increment_X, increment_Y);
            HeadderList.Clear();
            DataList.Clear();
            x += increment_X;
            y += increment_Y;
            if (this.MapKinouSel.SelectedIndex == 0)
            {
                return imageArray;
            }
            int savedSelABC = this.SelABC.SelectedIndex;
            bool savedOffsetView = this.radioButton2.Checked;
            int savedEditMode = this.MapEditModeSelect.SelectedIndex;
            this.radioButton1.Checked = true;
            this.radioButton2.Checked = false;
            this.MapEditModeSelect.SelectedIndex = 0;
            // Setting SelABC raises SelABC_SelectedIndexChanged, so each bank switch also runs
            // that handler's buffer refresh before ResetMapTable reloads the grid.
            this.SelABC.SelectedIndex = 0;
            this.ResetMapTable();
            HeadderList.Add(EVC6Language.mes_boost[this.LanguageIndex] + EVC6Language.mes_corrmap[this.LanguageIndex] + "A");
            DataList.Add("");
            this.DrawData(g, HeadderList, DataList, font, brush, x, y, increment_X, increment_Y);
            HeadderList.Clear();
            DataList.Clear();
            y += increment_Y;
            this.CellColor_return();
            // The visible grid is rendered into the page bitmap at the current x and y. y then
            // moves past the grid's height plus one line step, ready for the next title.
            this.dataGridView1.DrawToBitmap(imageArray[0], new Rectangle(x, y, this.dataGridView1.Size.Width, this.dataGridView1.Size.Height));
            y += increment_Y + this.dataGridView1.Size.Height;
            this.SelABC.SelectedIndex = 1;
            this.ResetMapTable();
            HeadderList.Add(EVC6Language.mes_boost[this.LanguageIndex] + EVC6Language.mes_corrmap[this.LanguageIndex] + "B");
            DataList.Add("");
            this.DrawData(g, HeadderList, DataList, font, brush, x, y, increment_X, increment_Y);
            HeadderList.Clear();
            DataList.Clear();
            y += increment_Y;
            this.CellColor_return();
            this.dataGridView1.DrawToBitmap(imageArray[0], new Rectangle(x, y, this.dataGridView1.Size.Width, this.dataGridView1.Size.Height));
            y += increment_Y + this.dataGridView1.Size.Height;
            this.SelABC.SelectedIndex = 2;
            this.ResetMapTable();
            HeadderList.Add(EVC6Language.mes_boost[this.LanguageIndex] + EVC6Language.mes_corrmap[this.LanguageIndex] + "C");
            DataList.Add("");
            this.DrawData(g, HeadderList, DataList, font, brush, x, y, increment_X, increment_Y);
            HeadderList.Clear();
            DataList.Clear();
            y += increment_Y;
            this.CellColor_return();
            this.dataGridView1.DrawToBitmap(imageArray[0], new Rectangle(x, y, this.dataGridView1.Size.Width, this.dataGridView1.Size.Height));
            y += increment_Y + this.dataGridView1.Size.Height;
            this.radioButton1.Checked = false;
            this.radioButton2.Checked = true;
            x = 20;
            y = 20;
            // Page 2 starts again at 20,20 with its own Graphics. The offset view is already
            // selected, so the three captures that follow show the offset maps.
            g = Graphics.FromImage(imageArray[1]);
            this.SelABC.SelectedIndex = 0;
            this.ResetMapTable();
            HeadderList.Add(EVC6Language.mes_offset[this.LanguageIndex] + EVC6Language.mes_corrmap[this.LanguageIndex] + "A");
            DataList.Add("");
            this.DrawData(g, HeadderList, DataList, font, brush, x, y, increment_X, increment_Y);
            HeadderList.Clear();
            DataList.Clear();
            y += increment_Y;
            this.CellColor_return();
            this.dataGridView1.DrawToBitmap(imageArray[1], new Rectangle(x, y, this.dataGridView1.Size.Width, this.dataGridView1.Size.Height));
            y += increment_Y + this.dataGridView1.Size.Height;
            this.SelABC.SelectedIndex = 1;
            this.ResetMapTable();
            HeadderList.Add(EVC6Language.mes_offset[this.LanguageIndex] + EVC6Language.mes_corrmap[this.LanguageIndex] + "B");
            DataList.Add("");
            this.DrawData(g, HeadderList, DataList, font, brush, x, y, increment_X, increment_Y);
            HeadderList.Clear();
            DataList.Clear();
            y += increment_Y;
            this.CellColor_return();
            this.dataGridView1.DrawToBitmap(imageArray[1], new Rectangle(x, y, this.dataGridView1.Size.Width, this.dataGridView1.Size.Height));
            y += increment_Y + this.dataGridView1.Size.Height;
            this.SelABC.SelectedIndex = 2;
            this.ResetMapTable();
            HeadderList.Add(EVC6Language.mes_offset[this.LanguageIndex] + EVC6Language.mes_corrmap[this.LanguageIndex] + "C");
            DataList.Add("");
            this.DrawData(g, HeadderList, DataList, font, brush, x, y, increment_X, increment_Y);
            HeadderList.Clear();
            DataList.Clear();
            y += increment_Y;
            this.CellColor_return();
            this.dataGridView1.DrawToBitmap(imageArray[1], new Rectangle(x, y, this.dataGridView1.Size.Width, this.dataGridView1.Size.Height));
            y += increment_Y + this.dataGridView1.Size.Height;
            this.SelABC.SelectedIndex = savedSelABC;
            // radioButton1 is restored as the inverse of radioButton2's saved state.
            this.radioButton1.Checked = !savedOffsetView;
            this.radioButton2.Checked = savedOffsetView;
            this.MapEditModeSelect.SelectedIndex = savedEditMode;
            return imageArray;
        }
    }
}
