/*
 * Shows one slice of a square map table in a one-row editable grid beside a Chart_bar graph, and
 * keeps both in step with the main form's map grid. listBox1 picks the orientation and listBox2
 * picks the slice. With listBox1 at 1 the grid columns walk MapData's first index; at 0 they walk
 * the second. SetDGV copies the chosen slice out of MapData, whose row 0 and column 0 hold axis
 * values. Most chart methods do nothing until CreateGraph has added chart_bar to panel2.
 * Selections and edits here are copied into frmMain.s_tab.dataGridView1 at map coordinates [x, y],
 * and ViewXY/ViewZ from the arrow buttons drive the chart's angle and zero point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public partial class MapGraph : Form
    {
        /// <summary>
        /// True in boost mode; false means offset mode, where chart values are map values times 7
        /// (ChangeData) and are divided by 7 again on the way back (SetForm1DGV).
        /// </summary>
        public bool map_boost = true;
        bool rpm = true;
        /// <summary>
        /// Row 0 and column 0 hold axis values and data sits at [1..n, 1..n], so 11x11 gives 10x10
        /// cells and 6x6 gives 5x5. SetMap later stores the caller's own array here.
        /// </summary>
        public decimal[,] MapData = EVC6_COM.isEVC6PRO() ? new decimal[11, 11] : new decimal[6,6];
        /// <summary>
        /// Created in the constructor but only shown once CreateGraph adds it to panel2; most
        /// methods test that membership before using it.
        /// </summary>
        Chart_bar chart_bar;
        byte[,] Xaxis;
        byte[] Yaxis;
        bool pro;
        /// <summary>
        /// Stored by SetMapFunc and read again by ChangeHeadder_3D and by listBox1's handler when
        /// it rebuilds listBox2.
        /// </summary>
        public int MapFunction;
        public MapGraph(bool _pro)
        {
            InitializeComponent();

            // pro picks the chart size and whether the grid grows to 10 columns, while the axis
            // and map arrays follow EVC6_COM.isEVC6PRO().
            this.pro = _pro;
            this.Xaxis = EVC6_COM.isEVC6PRO() ? new byte[2, 10] : new byte[2, 5];
            this.Yaxis = EVC6_COM.isEVC6PRO() ? new byte[10] : new byte[5];
            MapData = EVC6_COM.isEVC6PRO() ? new decimal[11, 11] : new decimal[6, 6];
            this.chart_bar = this.pro ? new Chart_bar(11,11) : new Chart_bar(6,6);
            
            if (pro)
            {
                // DGVの拡張
                for (int i = 0; i < 5; i++)
                {
                    // Adds columns named "5" to "9" with blank headers, giving 10 columns for a
                    // 10-wide slice; SetDGV fills in their header text.
                    dataGridView1.Columns.Add(i + 5 + "", "");
                }
            }

            // 1行だけ追加
            dataGridView1.Rows.Add();

            // Raises listBox1_SelectedIndexChanged, which returns at once while listBox2 has no
            // selection.
            listBox1.SelectedIndex = 1;
        }
        /// <summary>
        /// マップ項目の設定
        /// </summary>
        /// <param name="function">
        /// 0:None, 1:THR, 2:RPM, 3:ALL
        /// </param>
        public void SetMapFunc(int function)
        {
            MapFunction = function;

            // The old listBox2 index is kept so the same slice can be reselected after the list is
            // rebuilt below.
            int i = listBox1.SelectedIndex;
            int j = listBox2.SelectedIndex;
            listBox2.Items.Clear();

            switch (MapFunction)
            {
                // None
                case 0: listBox2.Items.Add("Collection"); break;
                // THR
                case 1: 
                    listBox2.Items.Add("Collection"); 
                    // THR forces orientation 0.
                    listBox1.SelectedIndex = 0; 
                    break;
                // RPM
                case 2: 
                    listBox2.Items.Add("Collection");
                    // RPM forces orientation 1.
                    listBox1.SelectedIndex = 1; 
                    break;
                // ALL
                case 3:
                    // Adds one entry per grid column, holding the axis values of the dimension
                    // SetDGV keeps fixed. With listBox1 at 1 and 5 columns, the items are
                    // MapData[0,1] to MapData[0,5].
                    for (int col = 0; col < dataGridView1.ColumnCount; col++)
                        listBox2.Items.Add(listBox1.SelectedIndex == 1 ? MapData[0, col + 1] : MapData[col + 1, 0]);
                    break;
            }

            // 列選択位置の設定
            listBox2.SelectedIndex = listBox2.Items.Count > j ? j : listBox2.Items.Count - 1;
            // 初期値が「-1」選択で止まるのでリストの要素を１つ選択
            if (listBox2.Items.Count > 0 && listBox2.SelectedIndex < 0) listBox2.SelectedIndex = 0;

            // The single row header shows the text of the last selected listBox2 item.
            if (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows[0].HeaderCell.Value = listBox2.SelectedIndex < 0 ? null : Convert.ToString(listBox2.SelectedItems[listBox2.SelectedItems.Count - 1]);
            // ヘッダ文字の設定
            SetHeadder(MapFunction, map_boost, rpm);
        }
        /// <summary>
        /// Keeps the caller's array as MapData rather than copying it, then refreshes the grid
        /// slice.
        /// </summary>
        void SetMap(decimal[,] data)
        {
            MapData = data;
            SetDGV();
        }
        public void SetDGV()
        {
            // The code below indexes SelectedIndices at Count - 1, so an empty selection must stop
            // here.
            if (this.listBox2.SelectedItems.Count < 1) return;
            if (MapData != null)
            {
                for (int col = 0; col < dataGridView1.ColumnCount; col++)
                {
                    // With listBox1 at 1, column col is headed by MapData[col+1, 0] and shows
                    // MapData[col+1, s+1], where s is the last selected listBox2 index. At 0 the
                    // indices swap. Example: s = 2 and col = 0 shows MapData[1, 3].
                    dataGridView1.Columns[col].HeaderText = Convert.ToString(listBox1.SelectedIndex == 1 ? MapData[col + 1, 0] : MapData[0, col + 1]);
                    this.dataGridView1[col, 0].Value = listBox1.SelectedIndex == 1 ? MapData[col + 1, listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1] : MapData[listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1, col + 1];
                }
            }

            // The cursor bounds start inverted, with min at the far corner and max at the origin,
            // so the first selected cell sets both.
            chart_bar.Cursor_Min = this.pro ? new Point(11 - 1, 11 - 1) : new Point(6 - 1, 6 - 1);
            chart_bar.Cursor_Max = new Point(0, 0);

            for(int s=0; s<this.dataGridView1.SelectedCells.Count;s++)
            {
                int x = listBox1.SelectedIndex == 1 ? dataGridView1.SelectedCells[s].ColumnIndex+1 : listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1;
                int y = listBox1.SelectedIndex == 1 ? listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1 : dataGridView1.SelectedCells[s].ColumnIndex+1;

                // The whole point is replaced when either coordinate is lower, not each coordinate
                // on its own. With listBox1 at 1, slice 0 and columns 1 and 3 selected, x = 2 and
                // 4, giving Min (1,0) and Max (3,0).
                if (chart_bar.Cursor_Min.X > x - 1 || chart_bar.Cursor_Min.Y > y - 1)
                    chart_bar.Cursor_Min = new Point(x - 1, y - 1);

                if (chart_bar.Cursor_Max.X < x - 1 || chart_bar.Cursor_Max.Y < y - 1)
                    chart_bar.Cursor_Max = new Point(x - 1, y - 1);
            }
            chart_bar.Draw();
        }
        /// <summary>
        /// Writes a chart value back into the main grid. Outside boost mode it divides by 7, the
        /// inverse of ChangeData, so 21 becomes 3.
        /// </summary>
        public void SetForm1DGV(int col, int row, int data)
        {
            frmMain.s_tab.dataGridView1[col, row].Value = map_boost ? (decimal)data : Convert.ToDecimal(data) / 7;
        }

        /// <summary>
        /// Returns {data, min, max} scaled for the chart. min and max must be at least as large as
        /// data in both dimensions.
        /// </summary>
        public int[][,] ChangeData(bool bst, int[,] data, int[,] min, int[,] max)
        {
            map_boost = bst;

            int[][,] chart = new int[3][,] {
                new int[data.GetLength(0), data.GetLength(1)],
                new int[data.GetLength(0), data.GetLength(1)],
                new int [data.GetLength(0), data.GetLength(1)]
            };

            // In boost mode the three arrays allocated above are dropped, and the result shares
            // the caller's arrays. Otherwise each element is multiplied by 7 into the new arrays,
            // so 3 becomes 21.
            if (bst)
            {
                chart[0] = data;
                    chart[1] = min;
                    chart[2] = max;
            }
            else
            {
                for (int y = 0; y < chart[0].GetLength(0); y++)
                {
                    for (int x = 0; x < chart[0].GetLength(1); x++)
                    {
                        chart[0][y, x] = data[y, x] * 7;
                        chart[1][y, x] = min[y, x] * 7;
                        chart[2][y, x] = max[y, x] * 7;
                    }
                }
            }
            return chart;
        }


        /// <summary>
        /// Refreshes the captions. In all-axes mode it also picks the graph type: 3D when the
        /// chart's ViewMode is 0, otherwise the 2D graph that matches listBox1's orientation.
        /// </summary>
        public void ChangeHeadder_3D()
        {
            SetHeadder(MapFunction, map_boost, rpm);

            if (MapFunction == 3)
            {
                if (chart_bar.ViewMode == 0)
                    chart_bar.SetGraphType(Chart_bar.GraphTypes._3D_RC);
                else
                    chart_bar.SetGraphType((listBox1.SelectedIndex == 1) ? Chart_bar.GraphTypes._2D_C : Chart_bar.GraphTypes._2D_R);
            }
        }

        /// <summary>
        /// Set by the owner; while it is null, captions are not updated and selections and edits
        /// are not copied to the main form.
        /// </summary>
        public Form1 frmMain;
        public void SetHeadder(int MapSelect,bool bst,bool _rpm)
        {
            if (frmMain != null)
            {
                // rpm and bst are read from the main form on each call, so the bst argument is
                // replaced by radioButton1's state. InputSignal index 0 gives RPM captions; any
                // other index gives SPEED.
                this.rpm = frmMain.s_tab.InputSignal.SelectedIndex == 0;
                bst = frmMain.s_tab.radioButton1.Checked;
                if (panel2.Controls.Contains(chart_bar))
                {
                    switch (MapSelect)
                    {
                        case 0:
                            break;
                        case 1:
                            chart_bar.SetHeadderStr("THR", bst ? "BOOST" : "OFFSET", bst ? "0" : "1");
                            break;
                        case 2:
                            chart_bar.SetHeadderStr(rpm ? "RPM" : "SPEED", bst ? "BOOST" : "OFFSET", bst ? "0" : "1");
                            break;
                        case 3:
                            // A 3D view labels THR against RPM or SPEED; a 2D view labels the
                            // slice's own axis against BOOST or OFFSET.
                            if (chart_bar.ViewMode == 0)
                                chart_bar.SetHeadderStr("THR", rpm ? "RPM" : "SPEED", bst ? "0" : "1");
                            else
                            {
                                if (listBox1.SelectedIndex == 0)
                                    chart_bar.SetHeadderStr("THR", bst ? "BOOST" : "OFFSET", bst ? "0" : "1");
                                else
                                    chart_bar.SetHeadderStr(rpm ? "RPM" : "SPEED", bst ? "BOOST" : "OFFSET", bst ? "0" : "1");
                            }
                            break;
                    }
                }
            }
        }

        public void SetGraphZeroPoint(bool bst)
        {
            if (panel2.Controls.Contains(chart_bar))
            {
                // The division runs before the multiplication. A 450-wide panel with ViewXY 30
                // gives 450/90*30+15 = 165. A 400-high panel with ViewZ 30 gives Y = 400/2-10+60 =
                // 250 in boost mode and 400/4*3+30 = 330 otherwise.
                chart_bar.SetGraphZeroPoint(panel2.Size.Width / 90 * ViewXY + 15, (bst ? panel2.Size.Height / 2 - 10 + ViewZ * 2 : panel2.Size.Height / 4 * 3 + ViewZ));
                chart_bar.ZSR = bst ? 1000 : 500;
            }
        }
        //起動時以外に行うグラフの作成
        public void CreateGraph(bool bst, decimal[,] data, int[,] min, int[,] max)
        {
            map_boost = bst;

            // The chart is created and added only when it is not yet in panel2, so later calls
            // reuse the same chart.
            if (!panel2.Controls.Contains(chart_bar))
            {
                chart_bar = pro ? new Chart_bar(11, 11) : new Chart_bar(6, 6);
                panel2.Controls.Add(chart_bar);
            }
            // SetMap updates MapData and the grid, and its SetDGV call draws the chart before
            // SetDataAll below loads the new values.
            SetMap(data);                           
            chart_bar.SetGraphSize(this.panel2.ClientSize);
            int[,] _data = new int[ data.GetLength(0), data.GetLength(1)];
            // Convert.ToInt32 rounds each decimal to the nearest integer, with ties going to the
            // even value, so 2.5 becomes 2.
            for (int y = 0; y < data.GetLength(0); y++)
                for (int x = 0; x < data.GetLength(0); x++)
                    _data[y, x] = Convert.ToInt32(data[y, x]);

            int[][,] chart = ChangeData(bst, _data, min, max);
            chart_bar.SetDataAll(chart[0]);
            chart_bar.SetDataMinMax(chart[1], chart[2]);
            // With ViewZ 30 the second angle is -240.
            chart_bar.SetAngle(ViewXY, -270 + ViewZ);
        }
        public void SetGraphData(bool bst, decimal[,] data, int[,] min, int[,] max)
        {
            map_boost = bst;

            // Same conversion as CreateGraph, but it does nothing until the chart exists and does
            // not create it.
            if (panel2.Controls.Contains(chart_bar))
            {
                int[,] _data = new int[data.GetLength(0), data.GetLength(1)];
                for ( int y = 0; y < data.GetLength(0); y++)
                    for (int x = 0; x < data.GetLength(1); x++)
                        _data[y, x] = Convert.ToInt32(data[y, x]);

                int[][,] chart = ChangeData(bst, _data, min, max);
                // MapData keeps the unscaled decimals; only the chart gets the values multiplied
                // by 7.
                SetMap(data);      
                chart_bar.SetDataAll(chart[0]);
                chart_bar.SetDataMinMax(chart[1],chart[2]);
                chart_bar.SetAngle(ViewXY, -270 + ViewZ);
            }
        }
        public void MapViewChange(int MapSelect, bool bst, bool rpm)
        {
            if (panel2.Controls.Contains(chart_bar))
            {
                // The arrow button panel is shown only for the 3D view.
                switch (MapSelect)
                {
                    case 0:
                        chart_bar.SetGraphType(Chart_bar.GraphTypes._None);
                        this.panel1.Visible = false;
                        // Function 0 closes the form, and SetHeadder below still runs afterwards.
                        this.Close();
                        break;
                    case 1:
                        chart_bar.SetGraphType(Chart_bar.GraphTypes._2D_R);
                        this.panel1.Visible = false;
                        break;
                    case 2:
                        chart_bar.SetGraphType(Chart_bar.GraphTypes._2D_C);
                        this.panel1.Visible = false;
                        break;
                    case 3:
                        chart_bar.SetGraphType(Chart_bar.GraphTypes._3D_RC);
                        this.panel1.Visible = true;
                        break;
                }

                SetHeadder(MapSelect, bst, rpm);
            }
        }
        public void MapClear()
        {
            if (panel2.Controls.Contains(chart_bar))
                chart_bar.ClearGraph();
        }
        private void MapGraph_SizeChanged(object sender, EventArgs e)
        {
            if (panel2.Controls.Contains(chart_bar))
            {
                // The graph fills the space to the right of listBox1 and above the grid, less 20
                // pixels each way. A client width of 800 with listBox1.Right at 150 gives a width
                // of 630.
                var size = new Size(this.ClientSize.Width - listBox1.Right - 20, this.dataGridView1.Top - 20);
                this.panel2.ClientSize = size;
                chart_bar.SetGraphSize(size);
                // The zero point depends on the panel size, so it is recomputed after resizing.
                SetGraphZeroPoint(map_boost);
            }
        }
        private void ViewChange()
        {
            if (panel2.Controls.Contains(chart_bar))
                chart_bar.SetAngle(ViewXY, -270 + ViewZ);
        }
        /// <summary>
        /// View state shared by the arrow buttons, the chart angle and the zero point. It starts at
        /// 30, and each click moves it by 5 within 0..90.
        /// </summary>
        int ViewXY = 30;
        int ViewZ = 30;
        private void Left_Click(object sender, EventArgs e)
        {
            ViewXY += -5;
            if (ViewXY < 0) ViewXY = 0;
            ViewChange();
            // The zero point depends on ViewXY and ViewZ, so it is recomputed after every turn.
            SetGraphZeroPoint(map_boost);
        }
        private void Right_Click(object sender, EventArgs e)
        {
            ViewXY += 5;
            if (ViewXY >= 90) ViewXY = 90;
            ViewChange();
            SetGraphZeroPoint(map_boost);
        }
        private void Up_Click(object sender, EventArgs e)
        {
            ViewZ += 5;
            if (ViewZ >= 90) ViewZ = 90;
            ViewChange();
            SetGraphZeroPoint(map_boost);
        }
        private void Down_Click(object sender, EventArgs e)
        {
            ViewZ += -5;
            if (ViewZ < 0) ViewZ = 0;
            ViewChange();
            SetGraphZeroPoint(map_boost);
        }

        private void MapGraph_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listBox2.SelectedItems.Count < 1) return;
            ChangeHeadder_3D();
            // Captions are set first. Then SetMapFunc rebuilds listBox2 for the new orientation
            // before SetDGV reads the slice.
            SetMapFunc(MapFunction);
            
            SetDGV();

            if (frmMain != null)
            {
                // The main grid's current cell moves to its first selected cell, then its
                // selection is cleared and rebuilt from this grid.
                if (frmMain.s_tab.dataGridView1.SelectedCells.Count > 0)
                    frmMain.s_tab.dataGridView1.CurrentCell = frmMain.s_tab.dataGridView1.SelectedCells[0];
                frmMain.s_tab.dataGridView1.ClearSelection();


                for (int s = 0; s < this.dataGridView1.SelectedCells.Count; s++)
                {
                    // Column c of slice s maps to main grid [c+1, s+1] with listBox1 at 1, and to
                    // [s+1, c+1] at 0. For example, column 2 of slice 0 gives [3, 1] or [1, 3].
                    int x = listBox1.SelectedIndex == 1 ? dataGridView1.SelectedCells[s].ColumnIndex+1 : listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1;
                    int y = listBox1.SelectedIndex == 1 ? listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1 : dataGridView1.SelectedCells[s].ColumnIndex+1;
                    // Copying the selection is skipped while the main form's CursorTraceEnable is
                    // set.
                    if (!frmMain.s_tab.CursorTraceEnable)
                        frmMain.s_tab.dataGridView1[x, y].Selected = true;
                }
                
            }
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection is replaced by the first item. That assignment raises this
            // handler again, and the second call does the work.
            if (this.listBox2.SelectedItems.Count < 1) {
                this.listBox2.SelectedIndex = 0;
                return; 
            }

            if (this.dataGridView1.Rows.Count > 0)
                this.dataGridView1.Rows[0].HeaderCell.Value = listBox2.SelectedIndex < 0 ? null : Convert.ToString(listBox2.SelectedItems[listBox2.SelectedItems.Count - 1]);
            SetDGV();


            if (frmMain != null)
            {
                if (frmMain.s_tab.dataGridView1.SelectedCells.Count > 0)  
                    frmMain.s_tab.dataGridView1.CurrentCell = frmMain.s_tab.dataGridView1.SelectedCells[0];
                frmMain.s_tab.dataGridView1.ClearSelection();

                for (int s = 0; s < this.dataGridView1.SelectedCells.Count; s++)
                {
                    int x = listBox1.SelectedIndex == 1 ? dataGridView1.SelectedCells[s].ColumnIndex+1 : listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1;
                    int y = listBox1.SelectedIndex == 1 ? listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1 : dataGridView1.SelectedCells[s].ColumnIndex+1;
                    if (!frmMain.s_tab.CursorTraceEnable)
                        frmMain.s_tab.dataGridView1[x, y].Selected = true;                    
                }

                // One flag per slice, 10 or 5 depending on pro, matching the number of grid
                // columns.
                bool[] bSelect = new bool[this.pro ? 10 : 5];
                for (int s = 0; s < listBox2.SelectedIndices.Count; s++)
                    bSelect[listBox2.SelectedIndices[s]] = true;
                chart_bar.SelectCellsY = bSelect;
                // ActiveY is the last selected slice, 1-based like the map coordinates.
                chart_bar.ActiveY = listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1]+1;

                bool[] xSelect = new bool[this.pro ? 10 : 5];
                for (int s = 0; s < this.dataGridView1.SelectedCells.Count; s++)
                        xSelect[dataGridView1.SelectedCells[s].ColumnIndex] = true;
                chart_bar.SelectCellsX = xSelect;
            }
            // Draw runs even when frmMain is null.
            chart_bar.Draw();
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.listBox2.SelectedItems.Count < 1) return;

            if (frmMain != null)
            {
                // Same coordinate translation as the selection handlers, but using the edited
                // column.
                int x = listBox1.SelectedIndex == 1 ? e.ColumnIndex + 1: listBox2.SelectedIndices[listBox2.SelectedIndices.Count-1] + 1;
                int y = listBox1.SelectedIndex == 1 ? listBox2.SelectedIndices[listBox2.SelectedIndices.Count-1]+1 : e.ColumnIndex + 1;

                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    object value;
                    try
                    {
                        value = this.dataGridView1[e.ColumnIndex, e.RowIndex].Value;
                    }
                    catch
                    {
                        // If reading the edited cell throws, the edit is not copied to the main
                        // form.
                        return;
                    }
                    // The main form's Buf_reflesh runs before the value is written into its grid
                    // at [x, y].
                    frmMain.s_tab.Buf_reflesh();
                    frmMain.s_tab.dataGridView1[x, y].Value = value;
                    
                }
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {

            if (this.listBox2.SelectedItems.Count < 1) return;

            // The cursor bounds are reset as in SetDGV, but here they are rebuilt only when
            // frmMain is set; Draw below runs either way.
            chart_bar.Cursor_Min = this.pro ? new Point(11 - 1, 11 - 1) : new Point(6 - 1, 6 - 1);
            chart_bar.Cursor_Max = new Point(0, 0);

            if (frmMain != null)
            {
                if (frmMain.s_tab.dataGridView1.SelectedCells.Count > 0)
                    frmMain.s_tab.dataGridView1.CurrentCell = frmMain.s_tab.dataGridView1.SelectedCells[0];
                frmMain.s_tab.dataGridView1.ClearSelection();

                bool[] data = new bool[this.pro ? 10 : 5];

                for (int s = 0; s < this.dataGridView1.SelectedCells.Count; s++)
                {
                    // Selected grid columns become SelectCellsX flags. The cursor bounds and the
                    // main grid selection follow the same rules as SetDGV and the list handlers.
                    data[this.dataGridView1.SelectedCells[s].ColumnIndex] = true;
                    int x = listBox1.SelectedIndex == 1 ? dataGridView1.SelectedCells[s].ColumnIndex + 1 : listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1;
                    int y = listBox1.SelectedIndex == 1 ? listBox2.SelectedIndices[listBox2.SelectedIndices.Count - 1] + 1 : dataGridView1.SelectedCells[s].ColumnIndex + 1;

                    if (chart_bar.Cursor_Min.X > x - 1 || chart_bar.Cursor_Min.Y > y - 1)
                        chart_bar.Cursor_Min = new Point(x - 1, y - 1);

                    if (chart_bar.Cursor_Max.X < x - 1 || chart_bar.Cursor_Max.Y < y-1)
                        chart_bar.Cursor_Max = new Point(x - 1, y - 1);

                    
                    if (!frmMain.s_tab.CursorTraceEnable)
                        frmMain.s_tab.dataGridView1[x, y].Selected = true;
                    
                }
                chart_bar.SelectCellsX = data;
            }
            chart_bar.Draw();
        }
    }
}
