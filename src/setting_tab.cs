/*
 * Edits boost-control settings held in data, with pressures shown in kPa or in PSI (PSI is stored
 * in tenths). Set_Tab and its page helpers copy data into the tab controls, setting limits before
 * values. Set_Setting_Data reads the controls back in the same units, and SetMapTable writes the
 * edited map buffers into map (5x5) or map2 (10x10). Convert_EVC6toIR widens the 5x5 map into the
 * 10x10 one by placing its points on even indices and averaging between them. While linked to the
 * unit or to a log, dataGridView1_Refresh places a cursor on the 11x11 grid, keeps a coloured
 * trace of visited cells, retakes a bitmap snapshot of the grid, and waits for a thread-pool
 * surface draw that reads that snapshot.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace EasyWriter_6
{
    public partial class setting_tab : UserControl
    {
        // 圧力の上限・下限（kPa と PSI は 6.9 倍で対応）
        private const int MAX_KPA1 = 300;           // ブースト・ノーマル最大・初期設定・ワーニング
        /// <summary>
        /// 300 kPa / 6.9 = 43.48, kept as 43 PSI. In the same way 100 kPa gives 14.49, kept as 14;
        /// 200 gives 28.99, kept as 29; −50 gives −7.25, kept as −7; and −100 gives −14.49, kept as
        /// −14.
        /// </summary>
        private const int MAX_PSI1 = 43;
        private const int MAX_KPA2 = 100;           // ドロップ・スクランブル・5x5 マップ
        private const int MAX_PSI2 = 14;
        private const int MAX_KPA3 = 200;           // 10x10 マップ
        private const int MAX_PSI3 = 29;
        private const int MIN_KPA = -50;            // 5x5 マップ
        private const int MIN_PSI = -7;
        private const int MIN_KPA2 = -100;          // 10x10 マップ
        private const int MIN_PSI2 = -14;
        private const int MIN_KPA_VACUUM = -100;    // バキューム（Pro, バイパスタイプ 2）
        /// <summary>
        /// The vacuum floor keeps one decimal place, which matches the 0.1 PSI step that Set_Tab_P1
        /// gives the boost fields in PSI.
        /// </summary>
        private const decimal MIN_PSI_VACUUM = -14.5M;
        /// <summary>
        /// With Pro and bypass type 2, boostA-C run from the vacuum floor up to this 0, so the base
        /// boost can only be at or below zero.
        /// </summary>
        private const int MAX_KPA2_VACUUM = 0;
        private const int MAX_PSI2_VACUUM = 0;
        /// <summary>
        /// The bar graph's rpm/speed slot stores its maximum in a byte as rpm / 100 or km/h / 10,
        /// so 12000 becomes 120 and 300 becomes 30.
        /// </summary>
        private const int MAX_RPM = 12000;          // 回転数軸・バーグラフ
        private const int MAX_SPD = 300;            // 車速軸・バーグラフ

        /// <summary>
        /// The settings shown on the tab. Set_Tab fills the pages from it and Set_Setting_Data
        /// writes them back into it.
        /// </summary>
        public Data_Class data = new Data_Class();
        /// <summary>
        /// true: the 10x10 map (map2) is edited, false: the 5x5 map (map).
        /// </summary>
        public bool EVC6_Pro_Set = false;
        /// <summary>
        /// CreateCursor replaces this cursor with one built from the map axes and copies
        /// mode_kiseki and trace_2x2 over from the old one, so this first instance only carries
        /// those two options until then.
        /// </summary>
        public CursorTrace cursortrace = new CursorTrace(new Hokan(false));
        /// <summary>
        /// When true and a link is active, dataGridView1_Refresh selects the grid cells under the
        /// cursor (one cell, or a 2x2 block with trace_2x2).
        /// </summary>
        public bool CursorTraceEnable = false;
        /// <summary>
        /// When true, the cursor follows NumX_LogLink/NumY_LogLink instead of NumX/NumY, and the
        /// cursor is drawn even while Link is disabled.
        /// </summary>
        public bool LogLink_Enable = false;
        public bool HikakuLog_Enable = false;

        // 通信リンク・ログから渡される現在値（回転数または車速、スロットル[%]、マップ A/B/C）
        public int NumX;
        public int NumY;
        public int EVC_SelABC;
        public int NumX_LogLink;
        public int NumY_LogLink;
        public int NumX_hikaku;
        public int NumY_hikaku;
        // スロットル電圧の学習（SetThrVolt）
        public int Throttle;
        public bool RequestThrottle_close = false;
        public bool RequestThrottle_open = false;

        /// <summary>
        /// Index into the EVC6Language message arrays, used for the axis label and the bar slot
        /// label.
        /// </summary>
        private int LanguageIndex { get { return EVC6Language.Language; } }

        /// <summary>
        /// [0] minimum and [1] maximum of each grid cell, indexed [row, column] like the grid.
        /// </summary>
        private int[][,] MapMinMax = new int[][,] { new int[11, 11], new int[11, 11] };
        // 編集中のマップ（マップ A/B/C、行、列）と軸。元に戻すの基準にもなる
        private object[,,] BufMapData = new object[3, 10, 10];
        /// <summary>
        /// BufMapData holds boost in the unit now shown, as objects read with Convert.ToDecimal;
        /// SetMapTable scales it to data's units. BufMapOffset is written unchanged into
        /// map.offset.
        /// </summary>
        private byte[,,] BufMapOffset = new byte[3, 10, 10];
        /// <summary>
        /// [0, j] holds the rpm axis value as stored (rpm / 100) and [1, j] the speed axis value
        /// (km/h / 10); SetMapTable writes both into every set A/B/C.
        /// </summary>
        private byte[,] BufMapCol = new byte[2, 10];
        /// <summary>
        /// Throttle axis; on non-Pro maps it is written only into set 0, which all three sets
        /// share.
        /// </summary>
        private byte[] BufMapRow = new byte[10];
        // 比較ファイルのマップ
        private byte[,] Hikaku_RPM = new byte[3, 10];
        private byte[,] Hikaku_SPEED = new byte[3, 10];
        private byte[,] Hikaku_THR = new byte[3, 10];
        private short[,,] HikakuBst = new short[3, 10, 10];
        private byte[,,] HikakuOffset = new byte[3, 10, 10];
        /// <summary>
        /// Set by HikakuDataSet and cleared by HikakuDataClose; DataSetFromHikaku returns at once
        /// while it is false.
        /// </summary>
        private bool HikakuEnable = false;
        /// <summary>
        /// Limits, decimal places, step and value of the bar graph maximum for each of the four
        /// BarSel slots, filled by InitiaBarMax.
        /// </summary>
        private _tag_barmax[] BarMaxStruct = new _tag_barmax[4];
        /// <summary>
        /// Unit index as loaded by Set_Tab_P3 from comp_unit.
        /// </summary>
        private int OldUnit = 0;
        private int old_sel_ABC = 0;
        private MapGraph graph = new MapGraph(false);
        /// <summary>
        /// Snapshot of the grid that the surface layers are drawn over. It is retaken with
        /// DrawToBitmap when the grid's colours, selection or font change, and it starts as a 1x1
        /// bitmap so that it can be disposed before the first real snapshot.
        /// </summary>
        private Bitmap ofscr_datagridview1 = new Bitmap(1, 1);
        private Bitmap ofscr_hikaku = new Bitmap(1, 1);
        private bool use_ofscr_hikaku = false;
        private bool Drawdatagrid_now = false;
        /// <summary>
        /// True while a surface draw runs; dataGridView1_Refresh waits on surface_end only when
        /// this was false at the call.
        /// </summary>
        private bool DrawSurface_now = false;
        private bool sizechange = false;
        private bool EditNow = false;
        private bool click = false;
        /// <summary>
        /// Gates DrawKiseki in dataGridView1_Refresh; while it is false no trace colours are added.
        /// </summary>
        private bool KisekiEnable = false;
        /// <summary>
        /// Runs DrawSurfaces and then signals surface_end; it is built once in the constructor and
        /// reused for every draw.
        /// </summary>
        private WaitCallback waitCallback_surface;
        /// <summary>
        /// Starts signalled, so nothing blocks before the first draw; dataGridView1_Refresh resets
        /// it just before queuing a draw.
        /// </summary>
        private ManualResetEvent surface_end = new ManualResetEvent(true);
        /// <summary>
        /// Visible rows (0-10) and columns (11-21) of the grid for each map function: 0 the
        /// single cell, 1 throttle rows, 2 rpm/speed columns, 3 both axes.
        /// </summary>
        private bool[,] SetTable = new bool[4, 22]
        {
            { false, true, false, false, false, false, false, false, false, false, false,  false, true, false, false, false, false, false, false, false, false, false },
            { false, true, true, true, true, true, true, true, true, true, true,  true, true, false, false, false, false, false, false, false, false, false },
            { true, true, false, false, false, false, false, false, false, false, false,  false, true, true, true, true, true, true, true, true, true, true },
            { true, true, true, true, true, true, true, true, true, true, true,  true, true, true, true, true, true, true, true, true, true, true }
        };
        /// <summary>
        /// Grid cells (column, row) the cursor has passed through, oldest first: the trace
        /// (Kiseki).
        /// </summary>
        private List<Point> LogPoint = new List<Point>();

        public setting_tab()
        {
            // InitializeComponent must run first, because every control touched below is created
            // there.
            InitializeComponent();
            // Mono takes the first key typed into a NumericUpDown whose text was last set to the
            // same text (as EndInit does) for its own change; a real change of the value clears
            // that, so a single digit typed on the lock page counts.
            foreach (NumericUpDown digit in new NumericUpDown[] { LockData0, LockData1, LockData2, LockData3 })
            {
                digit.Value = 1;
                digit.Value = 0;
            }

            // 行 0・列 0 が軸の 11x11 のグリッド
            this.dataGridView1.Rows.Add(11);
            // Cells whose limits are not worked out yet (the 10x10 part while the 5x5 map is
            // shown, until Convert_EVC6toIR has filled it) hold any value.
            for (int row = 0; row < 11; row++)
            {
                for (int col = 0; col < 11; col++)
                {
                    this.MapMinMax[0][row, col] = int.MinValue;
                    this.MapMinMax[1][row, col] = int.MaxValue;
                }
            }

            // The A/B/C and input-signal handlers each read the other's selection, so the first
            // selection is made with both detached.
            this.SelABC.SelectedIndexChanged -= new EventHandler(this.SelABC_SelectedIndexChanged);
            this.InputSignal.SelectedIndexChanged -= new EventHandler(this.InputSignal_SelectedIndexChanged);
            // Index 0 on both means map A and rpm as the input signal; InputSignal index 0 is rpm
            // in every method below.
            this.SelABC.SelectedIndex = 0;
            this.InputSignal.SelectedIndex = 0;
            this.SelABC.SelectedIndexChanged += new EventHandler(this.SelABC_SelectedIndexChanged);
            this.InputSignal.SelectedIndexChanged += new EventHandler(this.InputSignal_SelectedIndexChanged);
            // The map edit mode and the bar slot start at their first entries; Set_Tab_P5 later
            // selects the bar slot stored in data.
            this.MapEditModeSelect.SelectedIndex = 0;
            this.BarSel.SelectedIndex = 0;

            // DoDrawSurface runs this on the thread pool; surface_end tells dataGridView1_Refresh
            // that the draw is over.
            this.waitCallback_surface = new WaitCallback(delegate (object param)
            {
                // The parameter comes from DoDrawSurface and is passed on unchanged.
                DrawSurfaces(param);
                surface_end.Set();
            });
        }

        /// <summary>
        /// Fills map2 (10x10) from map (5x5) for all three sets A/B/C. With EnableConvert, every
        /// cell is filled: the 5x5 points land on even indices and the cells between them are
        /// averages. Without it, only the 5x5 points and the axes are written, and the other map2
        /// boost and offset cells keep their values. In both cases CreateCursor and then
        /// ResetBufMap(false) run on the result.
        /// </summary>
        public void Convert_EVC6toIR(bool EnableConvert)
        {
            if (EnableConvert)
            {
                // First pass: the 5x5 point (iny, jn) goes to (2·iny, 2·jn), so indices 0, 2, 4, 6
                // and 8 hold the original values and the odd indices are still unset.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        data.setting_data.map2.tbl_rpm[inx, iny * 2] = data.setting_data.map.tbl_rpm[inx, iny];
                        data.setting_data.map2.tbl_speed[inx, iny * 2] = data.setting_data.map.tbl_speed[inx, iny];
                        data.setting_data.map2.tbl_thr[inx, iny * 2] = data.setting_data.map.tbl_thr[inx, iny];
                        for (int jn = 0; jn < 5; jn++)
                        {
                            data.setting_data.map2.bst[inx, iny * 2, jn * 2] = data.setting_data.map.bst[inx, iny, jn];
                            data.setting_data.map2.offset[inx, iny * 2, jn * 2] = data.setting_data.map.offset[inx, iny, jn];
                        }
                    }
                }

                // Second pass fills the odd indices. For example, an rpm axis of 10, 20, 30, 40,
                // 50 at indices 0-8 gives [1]=15, [3]=25, [5]=35 and [7]=45. For iny 4 the last
                // value moves to [9]=50 and [8]=(50+45)/2=47, so the 10x10 axis ends on the same
                // breakpoint as the 5x5 one.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        // The last axis point reads [7], which the iny 3 step has already written,
                        // so this loop must run in increasing iny.
                        if (iny >= 4)
                        {
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = data.setting_data.map2.tbl_rpm[inx, iny * 2];
                            data.setting_data.map2.tbl_rpm[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] + data.setting_data.map2.tbl_rpm[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = data.setting_data.map2.tbl_speed[inx, iny * 2];
                            data.setting_data.map2.tbl_speed[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] + data.setting_data.map2.tbl_speed[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = data.setting_data.map2.tbl_thr[inx, iny * 2];
                            data.setting_data.map2.tbl_thr[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] + data.setting_data.map2.tbl_thr[inx, iny * 2 - 1]) / 2);
                        }
                        else
                        {
                            // The sum is taken in int before the cast, so adding two bytes never
                            // overflows. The division truncates: 25 and 30 give 27.
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2] + data.setting_data.map2.tbl_rpm[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2] + data.setting_data.map2.tbl_speed[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2] + data.setting_data.map2.tbl_thr[inx, iny * 2 + 2]) / 2);
                        }

                        // Around each even-even point, its right, lower and diagonal neighbours
                        // are written, each from points placed in the first pass; the point itself
                        // is only read.
                        for (int jn = 0; jn < 5; jn++)
                        {
                            if (iny >= 4 && jn >= 4)
                            {
                                // Bottom-right point: there is no point beyond it to average with,
                                // so it is copied into its three neighbours.
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                            }
                            else if (iny >= 4)
                            {
                                // Last 5x5 row: row 9 takes a copy of row 8, and the odd columns
                                // of rows 8 and 9 take the average of the points to their left and
                                // right.
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2]) / 2);
                            }
                            else if (jn >= 4)
                            {
                                // Last 5x5 column: column 9 takes a copy of column 8, and the odd
                                // rows of columns 8 and 9 take the average of the points above and
                                // below.
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2]) / 2);
                            }
                            else
                            {
                                // Inner cells: edge cells average two points and the diagonal cell
                                // averages the four corners. For example, corners 40, 60, 80 and
                                // 100 give 70.
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2 + 2]) / 4);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2 + 2]) / 4);
                            }
                        }
                    }
                }

                // Third pass: row 8 and column 8 still hold the last 5x5 row and column, which
                // were also copied into row 9 and column 9. Each of their cells becomes the
                // average of its two neighbours across that line, so row 7 at 90 and row 9 at 100
                // give 95, just as axis [8] is the midpoint of [7] and [9].
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 10; iny++)
                    {
                        for (int jn = 0; jn < 10; jn++)
                        {
                            if (iny == 8 && jn == 8)
                            {
                                data.setting_data.map2.bst[inx, iny, jn] = (short)((data.setting_data.map2.bst[inx, iny - 1, jn] + data.setting_data.map2.bst[inx, iny + 1, jn] + data.setting_data.map2.bst[inx, iny, jn - 1] + data.setting_data.map2.bst[inx, iny, jn + 1]) / 4);
                                data.setting_data.map2.offset[inx, iny, jn] = (byte)((data.setting_data.map2.offset[inx, iny - 1, jn] + data.setting_data.map2.offset[inx, iny + 1, jn]) / 4);
                            }
                            if (iny == 8)
                            {
                                // For column 8 this reads (7, 8), which was already averaged at
                                // iny 7, and (9, 8), which is not averaged yet, because the loops
                                // run in increasing order.
                                data.setting_data.map2.bst[inx, iny, jn] = (short)((data.setting_data.map2.bst[inx, iny - 1, jn] + data.setting_data.map2.bst[inx, iny + 1, jn]) / 2);
                                data.setting_data.map2.offset[inx, iny, jn] = (byte)((data.setting_data.map2.offset[inx, iny - 1, jn] + data.setting_data.map2.offset[inx, iny + 1, jn]) / 2);
                            }
                            else if (jn == 8)
                            {
                                data.setting_data.map2.bst[inx, iny, jn] = (short)((data.setting_data.map2.bst[inx, iny, jn - 1] + data.setting_data.map2.bst[inx, iny, jn + 1]) / 2);
                                data.setting_data.map2.offset[inx, iny, jn] = (byte)((data.setting_data.map2.offset[inx, iny, jn - 1] + data.setting_data.map2.offset[inx, iny, jn + 1]) / 2);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without conversion the 5x5 points are placed only. Rows and columns 0-3 go to
                // even indices 0-6, and the last row and column go to index 9, where the converted
                // map keeps them. No other boost or offset cell of map2 is written.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        data.setting_data.map2.tbl_rpm[inx, iny * 2] = data.setting_data.map.tbl_rpm[inx, iny];
                        data.setting_data.map2.tbl_speed[inx, iny * 2] = data.setting_data.map.tbl_speed[inx, iny];
                        data.setting_data.map2.tbl_thr[inx, iny * 2] = data.setting_data.map.tbl_thr[inx, iny];
                        for (int jn = 0; jn < 5; jn++)
                        {
                            if (iny >= 4 && jn >= 4)
                            {
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map.offset[inx, iny, jn];
                            }
                            else if (jn >= 4)
                            {
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = data.setting_data.map.offset[inx, iny, jn];
                            }
                            else if (iny >= 4)
                            {
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = data.setting_data.map.offset[inx, iny, jn];
                            }
                            else
                            {
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2] = data.setting_data.map.offset[inx, iny, jn];
                            }
                        }
                    }
                }

                // The axes are filled exactly as in the converted case, so the 10x10 axes are
                // always interpolated, whichever way the cells were placed.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        if (iny >= 4)
                        {
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = data.setting_data.map2.tbl_rpm[inx, iny * 2];
                            data.setting_data.map2.tbl_rpm[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] + data.setting_data.map2.tbl_rpm[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = data.setting_data.map2.tbl_speed[inx, iny * 2];
                            data.setting_data.map2.tbl_speed[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] + data.setting_data.map2.tbl_speed[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = data.setting_data.map2.tbl_thr[inx, iny * 2];
                            data.setting_data.map2.tbl_thr[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] + data.setting_data.map2.tbl_thr[inx, iny * 2 - 1]) / 2);
                        }
                        else
                        {
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2] + data.setting_data.map2.tbl_rpm[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2] + data.setting_data.map2.tbl_speed[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2] + data.setting_data.map2.tbl_thr[inx, iny * 2 + 2]) / 2);
                        }
                    }
                }
            }

            // The cursor is rebuilt from data's current axes before the buffers are reset.
            CreateCursor();
            ResetBufMap(false);
        }

        /// <summary>
        /// Copies every page's controls back into data, the reverse of Set_Tab. Boost values follow
        /// Bst_unit: whole kPa, or PSI stored in tenths.
        /// </summary>
        public void Set_Setting_Data(Boolean SyokiSetEnd = true)
        {
            LockInitialData(true);
            CellColor_return();

            // Rounds half away from zero, so vacuum (negative) boost keeps its value. Example in
            // kPa: 99.6 gives 100. Example in psi: 14.66 × 10 = 146.6, stored as 147. The
            // decimal-to-short cast throws OverflowException if the value is out of range.
            data.setting_data.kihon_bst[0] = (short)Math.Round(Bst_unit.SelectedIndex == 0 ? boostA.Value : boostA.Value * 10, MidpointRounding.AwayFromZero);
            data.setting_data.kihon_bst[1] = (short)Math.Round(Bst_unit.SelectedIndex == 0 ? boostB.Value : boostB.Value * 10, MidpointRounding.AwayFromZero);
            data.setting_data.kihon_bst[2] = (short)Math.Round(Bst_unit.SelectedIndex == 0 ? boostC.Value : boostC.Value * 10, MidpointRounding.AwayFromZero);
            // Offsets are stored as whole bytes; the cast drops a fraction and throws
            // OverflowException for a value outside 0-255.
            data.setting_data.kihon_offset[0] = (byte)offsetA.Value;
            data.setting_data.kihon_offset[1] = (byte)offsetB.Value;
            data.setting_data.kihon_offset[2] = (byte)offsetC.Value;

            // Checkbox states are stored as 0 or 1.
            data.setting_data.drop_bst_on = Convert.ToByte(DropBst_En.Checked);
            data.setting_data.warning_bst_on = Convert.ToByte(Warning_En.Checked);

            // These fields round half up by adding 0.5 (kPa) or 0.05 before scaling (PSI), and
            // then the cast truncates. 12.5 kPa gives 13, and 14.7 PSI gives 14.75 × 10 = 147.5,
            // stored as 147. The fields are unsigned; Set_Tab_P1 keeps the controls' minimums at 0
            // or above.
            data.setting_data.drop_bst = Bst_unit.SelectedIndex == 0 ? (ushort)(drop_bst_num.Value + 0.5M) : (ushort)((drop_bst_num.Value + 0.05M) * 10);
            data.setting_data.warning_bst = Bst_unit.SelectedIndex == 0 ? (ushort)(warning_num.Value + 0.5M) : (ushort)((warning_num.Value + 0.05M) * 10);

            // 制御マップテーブル
            SetMapTable();

            // The unit is stored only after the values. The lines above and SetMapTable convert
            // with Bst_unit, not with the comp_unit held in data.
            data.setting_data.comp_unit = Convert.ToByte(Bst_unit.SelectedIndex);
            data.setting_data.bypassType = Convert.ToByte(BypassType.SelectedIndex);
            data.setting_data.kitou_su = Convert.ToByte(kitou_su.SelectedIndex);
            data.setting_data.ix_spped = Convert.ToByte(SpeedPulseNum.SelectedIndex);
            data.setting_data.sel_rev0_spd1 = Convert.ToByte(InputSignal.SelectedIndex);
            // Throttle voltages are stored as whole numbers; the cast drops any fraction.
            data.setting_data.thr_para[0] = (ushort)ThrCloseV.Value;
            data.setting_data.thr_para[1] = (ushort)ThrOpenV.Value;
            // Same rounding as drop_bst. normal_bst_max is also the floor that Set_Tab_P1 and
            // Set_Tab_P4 give the boost fields and Initial_bst.
            data.setting_data.normal_bst_max = Bst_unit.SelectedIndex == 0 ? (ushort)(Normal_bst.Value + 0.5M) : (ushort)((Normal_bst.Value + 0.05M) * 10);
            data.setting_data.syoki_bst = Bst_unit.SelectedIndex == 0 ? (ushort)(Initial_bst.Value + 0.5M) : (ushort)((Initial_bst.Value + 0.05M) * 10);
            data.setting_data.syoki_offset = (byte)Initial_offset.Value;

            // システム設定
            data.setting_data.BackColor = Convert.ToByte(BackColorSel.SelectedIndex);
            data.setting_data.Languages = Convert.ToByte(Language.SelectedIndex);

            // 表示設定
            data.setting_data.bar_grapha = Convert.ToByte(BarSel.SelectedIndex);
            // Only the bar slot selected now is written; the other slots keep what data already
            // held.
            switch (BarSel.SelectedIndex)
            {
                case 0:
                case 1:
                // Boost slots are stored like drop_bst: whole kPa, or PSI in tenths rounded half
                // up.
                data.setting_data.bar_max[BarSel.SelectedIndex] = Bst_unit.SelectedIndex == 0 ? (ushort)(BarMax.Value + 0.5M) : (ushort)((BarMax.Value + 0.05M) * 10);
                    break;

                case 2:
                    // The rpm/speed slot is stored divided by the axis step: 7000 rpm gives 70 and
                    // 180 km/h gives 18. InitiaBarMax multiplies the value back.
                    data.setting_data.bar_max8[0] = InputSignal.SelectedIndex == 0 ? (byte)(BarMax.Value / 100) : (byte)(BarMax.Value / 10);
                    break;

                case 3:
                    // The percent slot (0-100) is stored as it is.
                    data.setting_data.bar_max8[1] = (byte)BarMax.Value;
                    break;
            }

            data.setting_data.bar_peek = Convert.ToByte(BarPeakOn.SelectedIndex);
            data.setting_data.after_image = Convert.ToByte(AfterImgOn.SelectedIndex);
            data.setting_data.sampling_time = (byte)SampleTime.Value;
            // One byte serves the radio pair: 0 when A is checked, 1 otherwise.
            data.setting_data.BackLightSel = Convert.ToByte(BackLightSelA.Checked ? 0 : 1);
            data.setting_data.BackLight[0] = (byte)BackLightA.Value;
            data.setting_data.BackLight[1] = (byte)BackLightB.Value;
            data.setting_data.dsp_timing = (byte)DispTim.SelectedIndex;
            data.setting_data.buzzer_off = Convert.ToByte(BuzzerOn.SelectedIndex);

            // システム共通設定
            data.setting_data.scr_boost = Bst_unit.SelectedIndex == 0 ? (byte)(SCR_bst.Value + 0.5M) : (byte)((SCR_bst.Value + 0.05M) * 10);
            data.setting_data.scr_time = (byte)SCR_Time.Value;

            // ロック
            data.setting_data.lock_data = (LockEnable.Checked) && (LockDataCheck()) ? GetLockData() : (ushort)0;

        }

        /// <summary>
        /// 矢印の描画
        /// </summary>
        private void Draw_Arrow(Point Ps, Point Pe, Boolean SCapOn, Boolean ECapOn)
        {
            // Draws straight onto the Map control through a new Graphics, outside any paint
            // event's Graphics, so the line lasts only until Map repaints; Map_Paint calls this on
            // every paint. The pen and the Graphics are disposed at the end.
            Graphics g = Map.CreateGraphics();
            Pen p = new Pen(Color.Black, 1.0F);

            if (SCapOn)
            {
                // 4 x 4 arrow heads at the chosen ends; Map_Paint asks for both ends.
                p.CustomStartCap = new AdjustableArrowCap(4f, 4f);
            }
            if (ECapOn)
            {
                p.CustomEndCap = new AdjustableArrowCap(4f, 4f);
            }
            g.DrawLine(p, Ps, Pe);
            p.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// タブ「一般」の初期化
        /// </summary>
        private void Set_Tab_P1()
        {
            // Pro with bypass type 2 limits the base boost to vacuum: −100 to 0 kPa or −14.5 to 0
            // PSI. Otherwise the floor is normal_bst_max (for example, a stored 50 in PSI mode
            // gives 5.0 PSI) and the ceiling is 300 kPa or 43 PSI.
            if (EVC6_Pro_Set && data.setting_data.bypassType == 2)
            {
                boostA.Minimum = data.setting_data.comp_unit == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostB.Minimum = data.setting_data.comp_unit == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostC.Minimum = data.setting_data.comp_unit == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostA.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
                boostB.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
                boostC.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
            }
            else
            {
                boostA.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
                boostB.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
                boostC.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
                boostA.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;
                boostB.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;
                boostC.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;
            }

            // All limits are set before any Value below. NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside Minimum-Maximum, so a stored value
            // beyond these limits stops the page from loading.
            drop_bst_num.Minimum = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M ;
            drop_bst_num.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2 : MAX_PSI2;

            warning_num.Minimum = 0.0M;
            warning_num.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;

            // PSI shows one decimal with a 0.1 step and kPa whole numbers, matching the tenths
            // that data stores for PSI.
            boostA.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            boostB.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            boostC.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            drop_bst_num.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            warning_num.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;

            boostA.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            boostB.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            boostC.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            drop_bst_num.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            warning_num.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;

            // Stored PSI is in tenths, so kihon_bst 147 shows as 14.7.
            boostA.Value = data.setting_data.comp_unit == 0 ? data.setting_data.kihon_bst[0] : (decimal)data.setting_data.kihon_bst[0] / 10;
            boostB.Value = data.setting_data.comp_unit == 0 ? data.setting_data.kihon_bst[1] : (decimal)data.setting_data.kihon_bst[1] / 10;
            boostC.Value = data.setting_data.comp_unit == 0 ? data.setting_data.kihon_bst[2] : (decimal)data.setting_data.kihon_bst[2] / 10;
            offsetA.Value = data.setting_data.kihon_offset[0];
            offsetB.Value = data.setting_data.kihon_offset[1];
            offsetC.Value = data.setting_data.kihon_offset[2];

            DropBst_En.Checked = Convert.ToBoolean(data.setting_data.drop_bst_on);
            Warning_En.Checked = Convert.ToBoolean(data.setting_data.warning_bst_on);

            drop_bst_num.Value = data.setting_data.comp_unit == 0 ? data.setting_data.drop_bst : (decimal)data.setting_data.drop_bst / 10;
            warning_num.Value = data.setting_data.comp_unit == 0 ? data.setting_data.warning_bst : (decimal)data.setting_data.warning_bst / 10;

        }

        /// <summary>
        /// マップ再描画
        /// </summary>
        private void Map_Paint(Object sender, PaintEventArgs e)
        {
            // The arrows are drawn 10 px outside the table: a vertical one on the left for the
            // throttle rows and a horizontal one above for the rpm/speed columns, each as long as
            // the visible part of the table.
            Point mapxy = GetMapTableLocation();
            Size mapsiz = GetMapTableSize();
            Point ps = mapxy;
            Point pe = mapxy;
            Point ps2 = mapxy;
            Point pe2 = mapxy;

            ps.Offset(-10, 0);
            pe.Offset(-10, mapsiz.Height);
            ps2.Offset(0, -10);
            pe2.Offset(mapsiz.Width, -10);

            Label_MapCol.Text = InputSignal.SelectedIndex == 0 ? EVC6Language.mes_rev[LanguageIndex] + "[rpm]" : EVC6Language.mes_speed[LanguageIndex] + "[km/h]";

            // MapKinouSel bit 0 means the throttle rows are used and bit 1 the rpm/speed columns:
            // index 1 shows the row label, 2 the column label, 3 both and 0 neither.
            Label_MapRow.Visible = (MapKinouSel.SelectedIndex & 1) == 1;
            Label_MapCol.Visible = (MapKinouSel.SelectedIndex & 2) == 2;

            switch (MapKinouSel.SelectedIndex)
            {
                case 0:
                    break;

                case 1:
                    // With only the throttle axis in use, the vertical arrow ends one data cell
                    // height short of the table's bottom edge.
                    pe.Offset(0, -dataGridView1[1, 1].Size.Height);
                    Draw_Arrow(ps, pe, true, true);
                    break;

                case 2:
                    Draw_Arrow(ps2, pe2, true, true);
                    break;

                case 3:
                    Draw_Arrow(ps, pe, true, true);
                    Draw_Arrow(ps2, pe2, true, true);
                    break;
            }
        }

        /// <summary>
        /// タブ「制御設定」の初期化
        /// </summary>
        private void Set_Tab_P2()
        {
            // The cursor is rebuilt from data's axes before the map function and the map are
            // loaded.
            CreateCursor();

            MapKinouSel.SelectedIndex = data.setting_data.map_kinou[0];
            // Each load of this page selects radioButton1 and map A.
            radioButton1.Checked = true;
            SelABC.SelectedIndex = 0;

            InputSignal.SelectedIndex = data.setting_data.sel_rev0_spd1;
            ResetBufMap(false);
        }
        /// <summary>
        /// タブ「設定」の初期化
        /// </summary>
        private void Set_Tab_P3()
        {
            // The unit and the bypass type can be changed only while syokisetend is 0.
            Bst_unit.Enabled = data.setting_data.syokisetend == 0;
            BypassType.Enabled = data.setting_data.syokisetend == 0;
            Bst_unit.SelectedIndex = data.setting_data.comp_unit;
            // The unit as loaded, kept beside Bst_unit.
            OldUnit = data.setting_data.comp_unit;
            // Non-Pro keeps only bit 0 of the bypass type (0 or 1) and Pro keeps bits 0-1 (0-3),
            // so a stored 2 shows as 0 on non-Pro.
            BypassType.SelectedIndex = data.setting_data.bypassType & (EVC6_Pro_Set ? 3 : 1);
            kitou_su.SelectedIndex = data.setting_data.kitou_su;
            SpeedPulseNum.SelectedIndex = data.setting_data.ix_spped;
            InputSignal.SelectedIndex = data.setting_data.sel_rev0_spd1;
            ThrCloseV.Value = data.setting_data.thr_para[0];
            ThrOpenV.Value = data.setting_data.thr_para[1];
        }
        /// <summary>
        /// タブ「システム設定」の初期化
        /// </summary>
        private void Set_Tab_P4()
        {
            // Normal_bst runs from 0 to 300 kPa or 43 PSI. Initial_bst may not go below the stored
            // normal_bst_max, which in PSI is shown as the tenths divided by 10.
            Normal_bst.Minimum = 0.0M;
            Normal_bst.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;

            Initial_bst.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
            Initial_bst.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;

            Normal_bst.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            Normal_bst.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;

            Initial_bst.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            Initial_bst.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;

            // Values come after the limits, as in Set_Tab_P1, so an out-of-range stored value
            // throws here.
            Normal_bst.Value = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
            Initial_bst.Value = data.setting_data.comp_unit == 0 ? data.setting_data.syoki_bst : (decimal)data.setting_data.syoki_bst / 10;
            Initial_offset.Value = data.setting_data.syoki_offset;

            BackColorSel.SelectedIndex = data.setting_data.BackColor;
            Language.SelectedIndex = data.setting_data.Languages;
        }
        /// <summary>
        /// タブ「表示設定」の初期化
        /// </summary>
        private void Set_Tab_P5()
        {
            // The bar unit label is set to kPa here.
            BarUnit.SelectUnit(unit_label.sel_unit.kPa);

            // Entry 2 of BarSel is replaced by the rpm or speed label for the stored input signal,
            // and the stored slot is selected only after the entry is back.
            BarSel.Items.RemoveAt(2);
            BarSel.Items.Insert(2, data.setting_data.sel_rev0_spd1 == 0 ? EVC6Language.mes_rev[LanguageIndex] : EVC6Language.mes_speed[LanguageIndex]);
            BarSel.SelectedIndex = data.setting_data.bar_grapha;
            // InitiaBarMax works out all four slots and clamps their values. The lines below then
            // copy the selected slot's limits into BarMax again and set its value after them.
            InitiaBarMax();
            int inx = data.setting_data.bar_grapha;

            BarMax.Maximum = BarMaxStruct[inx].Max;
            BarMax.Minimum = BarMaxStruct[inx].Min;
            BarMax.DecimalPlaces = BarMaxStruct[inx].DecimalPlaces;
            BarMax.Increment = BarMaxStruct[inx].Increment;
            BarMax.Value = BarMaxStruct[inx].Value;
            BarPeakOn.SelectedIndex = data.setting_data.bar_peek;
            AfterImgOn.SelectedIndex = data.setting_data.after_image;
            // The sample time is bounded to 0-15 on Pro and 0-5 otherwise before it reaches the
            // control.
            SampleTime.Value = MinMaxOK(data.setting_data.sampling_time, EVC6_Pro_Set ? 15 : 5);
            // One stored byte drives the radio pair: 0 checks A and 1 checks B.
            BackLightSelA.Checked = !Convert.ToBoolean(data.setting_data.BackLightSel);
            BackLightSelB.Checked = Convert.ToBoolean(data.setting_data.BackLightSel);
            BackLightA.Value = data.setting_data.BackLight[0];
            BackLightB.Value = data.setting_data.BackLight[1];
            DispTim.SelectedIndex = data.setting_data.dsp_timing;
            BuzzerOn.SelectedIndex = data.setting_data.buzzer_off;
        }
        /// <summary>
        /// タブ「システム共通設定」の初期化
        /// </summary>
        private void Set_Tab_P6()
        {
            // SCR_bst runs from 0 to 100 kPa or 14 PSI; stored PSI is in tenths, so 140 fits the
            // byte that Set_Setting_Data writes.
            SCR_bst.Minimum = 0.0M;
            SCR_bst.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2 : MAX_PSI2;
            SCR_bst.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            SCR_bst.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            SCR_bst.Value = data.setting_data.comp_unit == 0 ? data.setting_data.scr_boost : (decimal)data.setting_data.scr_boost / 10;
            SCR_Time.Value = data.setting_data.scr_time;
        }

        /// <summary>
        /// タブの表示
        /// Shows data on tab page page (0-7, page 7 takes comment); any other page number shows
        /// every page, with comment on the comment page.
        /// </summary>
        public void Set_Tab(int page, string comment)
        {
            switch (page)
            {
                case 0: Set_Tab_P1(); break;
                // The map limits are worked out before this page loads its map.
                case 1: ChangeMapMinMaxAll(); Set_Tab_P2(); break;
                case 2: Set_Tab_P3(); break;
                case 3: Set_Tab_P4(); break;
                case 4: Set_Tab_P5(); break;
                case 5: Set_Tab_P6(); break;
                case 6: Set_Tab_P7(); break;
                case 7: Set_Tab_P8(comment); break;
                default:
                    // The unit, bypass type and input signal come first: the other pages take
                    // their limits from them. The map limits are needed before the map is loaded.
                    Set_Tab_P3();
                    Set_Tab_P4();
                    Set_Tab_P1();
                    Set_Tab_P5();
                    Set_Tab_P6();
                    Set_Tab_P7();
                    ChangeMapMinMaxAll();
                    Set_Tab_P2();
                    Set_Tab_P8(comment);
                    InvertkPa_PSI();
                    break;
            }
        }

        /// <summary>
        /// 表示中のページを data から表示し直す
        /// </summary>
        public void ResetTabPage(int page)
        {
            // The text from GetComment is passed as the comment; Set_Tab uses it only when page is
            // 7 or out of range.
            Set_Tab(page, GetComment());
        }

        public int GetTabPageNum()
        {
            return tabControl1.SelectedIndex;
        }

        /// <summary>
        /// Top right corner of the tab control, in the coordinates of the tab's parent.
        /// </summary>
        public Point TabPoint_TopRight()
        {
            // tabControl1's bounds are relative to this control, so adding Left and Top moves them
            // into the parent's coordinates: Left 20 and a tab right edge of 500 give x = 520.
            return new Point(this.Left + tabControl1.Right, this.Top + tabControl1.Top);
        }

        /// <summary>
        /// Upper bound only; the lower bound is 0.
        /// </summary>
        public decimal MinMaxOK(object Data, int Max)
        {
            return MinMaxOK(Data, Max, 0);
        }

        /// <summary>
        /// 制御マップテーブル: writes the edited maps A/B/C, their axes and the map function into
        /// data (map2 with EVC6_Pro_Set, otherwise map). Boost in PSI is stored in tenths.
        /// </summary>
        private void SetMapTable()
        {
            // The grid holds the latest edits of the shown map; they go into the buffers first.
            Buf_reflesh();
            // The map function goes into map_kinou[0], where Set_Tab_P2 reads it back.
            data.setting_data.map_kinou[0] = Convert.ToByte(MapKinouSel.SelectedIndex);
            Data_Class.setting.map_data map = EVC6_Pro_Set ? data.setting_data.map2 : data.setting_data.map;
            for (int sel = 0; sel <= 2; sel++)
            {
                // Pro maps are 10x10 (indices 0-9) and the others 5x5 (0-4). j runs over rows and
                // axis points, i over columns; the writes go into data's own arrays.
                for (int j = 0; j <= (EVC6_Pro_Set ? 9 : 4); j++)
                {
                    map.tbl_rpm[sel, j] = BufMapCol[0, j];
                    map.tbl_speed[sel, j] = BufMapCol[1, j];
                    // Non-Pro maps use throttle row 0 for all three sets (see ResetBufMap).
                    if (EVC6_Pro_Set || sel == 0)
                    {
                        map.tbl_thr[sel, j] = BufMapRow[j];
                    }
                    for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
                    {
                        decimal bst = Convert.ToDecimal(BufMapData[sel, j, i]);
                        // Same rounding as kihon_bst: 12.3 PSI gives 123. A value beyond the short
                        // range throws OverflowException.
                        map.bst[sel, j, i] = (short)Math.Round(Bst_unit.SelectedIndex == 0 ? bst : bst * 10, MidpointRounding.AwayFromZero);
                        map.offset[sel, j, i] = BufMapOffset[sel, j, i];
                    }
                }
            }
        }

        /// <summary>
        /// Draws the map normally: no trace colours left in the cells.
        /// </summary>
        private void CellColor_return()
        {
            // Every cell loses its own back colour; Color.Empty lets the grid's default style show
            // again.
            for (int row = 0; row < dataGridView1.RowCount; row++)
            {
                for (int col = 0; col < dataGridView1.ColumnCount; col++)
                {
                    dataGridView1[col, row].Style.BackColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// Top left corner of the map table inside the Map panel (the arrows are drawn from it).
        /// </summary>
        private Point GetMapTableLocation()
        {
            return dataGridView1.Location;
        }

        /// <summary>
        /// Size of the visible rows and columns of the map table.
        /// </summary>
        private Size GetMapTableSize()
        {
            Size size = new Size(0, 0);
            // Columns and rows share the index, which needs as many rows as columns. Hidden ones
            // (see SetTable) add nothing, and Map_Paint uses this size as the arrows' length.
            for (int i = 0; i < dataGridView1.ColumnCount; i++)
            {
                if (dataGridView1.Columns[i].Visible) size.Width += dataGridView1.Columns[i].Width;
                if (dataGridView1.Rows[i].Visible) size.Height += dataGridView1.Rows[i].Height;
            }
            return size;
        }

        /// <summary>
        /// Fills all four bar graph slots from data: 0 and 1 boost, 2 rpm or speed, 3 percent.
        /// </summary>
        private void InitiaBarMax()
        {
            for (int i = 0; i < BarMaxStruct.Length; i++)
            {
                InitiaBarMax(i);
            }
        }

        /// <summary>
        /// Sets the limits of bar graph slot index for the shown unit and input signal and its
        /// value from data, and gives the limits to BarMax when index is the selected slot.
        /// </summary>
        private void InitiaBarMax(int index)
        {
            // Slots out of range are ignored. kpa and rpm come from the controls shown now, while
            // the stored value is read in comp_unit's unit.
            if (index < 0 || index >= BarMaxStruct.Length) return;
            bool kpa = Bst_unit.SelectedIndex != 1;
            bool rpm = InputSignal.SelectedIndex != 1;
            decimal value;
            switch (index)
            {
                case 0:
                case 1:
                    BarMaxStruct[index].Max = kpa ? MAX_KPA1 : MAX_PSI1;
                    BarMaxStruct[index].Min = 0;
                    BarMaxStruct[index].DecimalPlaces = kpa ? 0 : 1;
                    BarMaxStruct[index].Increment = kpa ? 1M : 0.1M;
                    // Stored like the boost values: kPa, or PSI in tenths.
                    value = data.setting_data.comp_unit == 0 ? data.setting_data.bar_max[index] : data.setting_data.bar_max[index] / 10M;
                    break;
                case 2:
                    // The limit is 12000 rpm or 300 km/h, with a step of 100 rpm or 10 km/h.
                    BarMaxStruct[index].Max = rpm ? MAX_RPM : MAX_SPD;
                    BarMaxStruct[index].Min = 0;
                    BarMaxStruct[index].DecimalPlaces = 0;
                    BarMaxStruct[index].Increment = rpm ? 100M : 10M;
                    // Stored as rpm / 100 or km/h / 10: with rpm, a stored 70 gives 7000, and a
                    // stored 130 gives 13000, which the clamp at the end cuts to 12000.
                    value = data.setting_data.bar_max8[0] * (rpm ? 100 : 10);
                    break;
                default:
                    BarMaxStruct[index].Max = 100;
                    BarMaxStruct[index].Min = 0;
                    BarMaxStruct[index].DecimalPlaces = 0;
                    BarMaxStruct[index].Increment = 1M;
                    value = data.setting_data.bar_max8[1];
                    break;
            }
            // Only the selected slot's limits go into BarMax; the other slots keep theirs in
            // BarMaxStruct.
            if (index == BarSel.SelectedIndex)
            {
                BarMax.Maximum = BarMaxStruct[index].Max;
                BarMax.Minimum = BarMaxStruct[index].Min;
                BarMax.DecimalPlaces = BarMaxStruct[index].DecimalPlaces;
                BarMax.Increment = BarMaxStruct[index].Increment;
            }
            // Set last: changing the limits above can move BarMax and with it this slot's value.
            BarMaxStruct[index].Value = Math.Min(Math.Max(value, BarMaxStruct[index].Min), BarMaxStruct[index].Max);
        }

        /// <summary>
        /// 比較ファイルのセット: the maps of ewf are shown beside the edited ones.
        /// </summary>
        public void HikakuDataSet(EVC_data ewf)
        {
            // Reads map2 or map of the compare file, the same table as the one being edited.
            Data_Class.setting.map_data map = EVC6_Pro_Set ? ewf.SetData.setting_data.map2 : ewf.SetData.setting_data.map;
            // The arrays are cloned, so later changes in ewf leave the compare copy as loaded. The
            // fields are replaced whole, so their sizes follow the compare file.
            Hikaku_RPM = (byte[,])map.tbl_rpm.Clone();
            Hikaku_SPEED = (byte[,])map.tbl_speed.Clone();
            Hikaku_THR = (byte[,])map.tbl_thr.Clone();
            HikakuBst = (short[,,])map.bst.Clone();
            HikakuOffset = (byte[,,])map.offset.Clone();
            HikakuEnable = true;
            DrawHikaku(false, null);
        }

        public void HikakuDataClose()
        {
            HikakuEnable = false;
            DrawHikaku(false, null);
        }

        /// <summary>
        /// 比較データを貼り付ける: the shown map (or its axes in axis mode) takes the compare
        /// file's values, in red; 元に戻す brings the previous values back.
        /// </summary>
        public void DataSetFromHikaku()
        {
            if (!HikakuEnable) return;
            // Buf_reflesh first moves the grid's latest edits into the buffers, as in SetMapTable,
            // and then the compare values are written over the shown map.
            Buf_reflesh();
            ResetMapTable_HikakuSet();
            元に戻すToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// マップの文字サイズ (8-12)
        /// </summary>
        public void SetDataGridViewFontsize(int size)
        {
            dataGridView1.DefaultCellStyle.Font = new Font(dataGridView1.Font.FontFamily, size);
            // Mono draws a cell's text only when its whole line fits (5 px of a row go to borders
            // and margins): the rows, and the axis arrows along them, grow for a font that needs it.
            int height = Math.Max(dataGridView1.RowTemplate.Height, dataGridView1.DefaultCellStyle.Font.Height + 5);
            // For example, a template height of 20 and a font 18 px high give rows of 23 px; a
            // smaller font keeps the template height.
            foreach (DataGridViewRow row in dataGridView1.Rows) row.Height = height;
            Map.Invalidate();
            // Reading Handle creates the control's window if it does not exist yet, before the
            // grid is drawn to a bitmap.
            IntPtr result = Handle;
            ofscr_datagridview1.Dispose();
            // The snapshot is retaken at the grid's current size and with the new font, and then
            // the layers are drawn again over it.
            ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
            dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
            dataGridView1_Refresh();
        }

        /// <summary>
        /// カーソルの作成: the cursor follows the axes of data's maps A/B/C (rpm or speed across,
        /// throttle down). The trace options of the previous cursor are kept.
        /// </summary>
        public void CreateCursor()
        {
            // Hokan takes EVC6_Pro_Set, which also decides below whether map2 or map supplies the
            // axes.
            Hokan hokan = new Hokan(EVC6_Pro_Set);
            Data_Class.setting.map_data map = EVC6_Pro_Set ? data.setting_data.map2 : data.setting_data.map;
            for (int sel = 0; sel < 3; sel++)
            {
                for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
                {
                    // rpm is stored in hundreds and speed in tens: tbl_rpm 35 gives 3500 and
                    // tbl_speed 12 gives 120.
                    hokan.LabelX[sel, i] = data.setting_data.sel_rev0_spd1 == 0 ? map.tbl_rpm[sel, i] * 100 : map.tbl_speed[sel, i] * 10;
                    // Non-Pro maps have one throttle axis, set 0's, which is used for all three
                    // sets.
                    hokan.LabelY[sel, i] = map.tbl_thr[EVC6_Pro_Set ? sel : 0, i];
                }
            }
            // Only the two trace options are carried over; the trace itself (LogPoint) stays as it
            // was.
            CursorTrace old = cursortrace;
            cursortrace = new CursorTrace(hokan);
            cursortrace.mode_kiseki = old.mode_kiseki;
            cursortrace.trace_2x2 = old.trace_2x2;
        }

        /// <summary>
        /// マップの再描画: the grid with the compare overlay and, while linked to the unit or to a
        /// log, the cursor. The cell under the cursor joins the trace (Kiseki), and with the
        /// cursor trace on the cells under the cursor (1 or 2x2) are selected.
        /// </summary>
        public void dataGridView1_Refresh()
        {
            // No form means no window to draw on (as in Chart_bar.Draw).
            if (FindForm() == null || !dataGridView1.IsHandleCreated) return;
            // A size change stops the repaints from redrawing the layers until the next draw.
            sizechange = false;
            // The cursor works on the axes the map function uses: offsetX for the throttle rows,
            // offsetY for the rpm/speed columns.
            cursortrace.offsetX = MapKinouSel.SelectedIndex & 1;
            // For example, function 2 (columns only) gives offsetX 0 and offsetY 1, and function 3
            // gives 1 and 1.
            cursortrace.offsetY = (MapKinouSel.SelectedIndex & 2) >> 1;
            // Without the unit link or the log link, only the surface draw below runs.
            if (Link.Enabled || LogLink_Enable)
            {
                // The log link wins when both are on.
                int x = LogLink_Enable ? NumX_LogLink : NumX;
                int y = LogLink_Enable ? NumY_LogLink : NumY;
                // An axis that the function does not use is passed as 0, so on that axis the
                // cursor stays at its first point.
                cursortrace.GetCursorRect(cursortrace.offsetY == 1 ? x : 0, cursortrace.offsetX == 1 ? y : 0, 0,
                    dataGridView1[1, 1].Size, dataGridView1[0, 0].Size.Width, dataGridView1[0, 0].Size.Height);
                // Turns the cursor position into a grid cell (column, row), adding 1 for each axis
                // not in use. For example, function 0 with CrossPoint (0, 0) gives cell (1, 1),
                // the only cell SetTable shows.
                Point cross = new Point(cursortrace.CrossPoint.X + 1 - cursortrace.offsetX, cursortrace.CrossPoint.Y + 1 - cursortrace.offsetY);
                bool changed = false;
                if (CursorTraceEnable)
                {
                    // For a 2x2 trace the block starts at HokanPoint instead of CrossPoint.
                    Point hokan = new Point(cursortrace.HokanPoint.X + 1 - cursortrace.offsetX, cursortrace.HokanPoint.Y + 1 - cursortrace.offsetY);
                    // The |= keeps changed true once any step has changed the grid.
                    changed |= SelectCursorCells(cursortrace.trace_2x2 ? hokan : cross, cursortrace.trace_2x2);
                }
                if (KisekiEnable)
                {
                    changed |= DrawKiseki(cross);
                }
                // The layers are drawn over a snapshot of the grid, so it is taken again with the
                // new colours and selection (CellStyleContentChanged and SelectionChanged do the
                // same where they are raised).
                if (changed)
                {
                    // The grid repaints the new selection first; painted later, it would cover the
                    // cursor drawn below when no monitor redraws it (log link).
                    dataGridView1.Update();
                    // The old snapshot is disposed, and a new one of the grid's current size is
                    // made.
                    ofscr_datagridview1.Dispose();
                    ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
                    dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
                }
            }
            // The bitmaps the draw reads are replaced on this thread, so the draw has to be over
            // before this returns.
            bool queued = !DrawSurface_now;
            // The last draw leaves the event signalled, so it is reset before queuing; otherwise
            // WaitOne would return at once.
            surface_end.Reset();
            DoDrawSurface();
            // Waits at most 1 s, and only if no draw was running at the call. WaitOne's result is
            // not checked.
            if (queued) surface_end.WaitOne(1000);
        }

        /// <summary>
        /// 軌跡: colours the cells the cursor passed through; mode_kiseki is how many are kept (0
        /// keeps all). true when a colour changed.
        /// </summary>
        private bool DrawKiseki(Point cell)
        {
            // Example with mode_kiseki 3: trace B, C, D plus a new cell E gives B, C, D, E. B then
            // loses its colour and is dropped, leaving C, D and E in pink.
            bool changed = false;
            // A cell equal to the last one is not added again, so a resting cursor does not grow
            // the list; a cell visited earlier is added again.
            if (LogPoint.Count == 0 || LogPoint[LogPoint.Count - 1] != cell)
            {
                LogPoint.Add(cell);
            }
            while (cursortrace.mode_kiseki > 0 && LogPoint.Count > cursortrace.mode_kiseki)
            {
                // A trimmed cell that still appears later in the list is painted pink again by the
                // loop below.
                dataGridView1[LogPoint[0].X, LogPoint[0].Y].Style.BackColor = Color.Empty;
                LogPoint.RemoveAt(0);
                changed = true;
            }
            foreach (Point p in LogPoint)
            {
                // changed turns true only for a cell that was not pink yet, so a resting cursor
                // causes no new snapshot.
                changed |= dataGridView1[p.X, p.Y].Style.BackColor != Color.Pink;
                dataGridView1[p.X, p.Y].Style.BackColor = Color.Pink;
            }
            return changed;
        }

        /// <summary>
        /// カーソルトレース: selects the cell at cell, or with size2x2 the cells of the interval
        /// starting there on the axes the map function uses. true when the selection changed.
        /// </summary>
        private bool SelectCursorCells(Point cell, bool size2x2)
        {
            List<DataGridViewCell> cells = new List<DataGridViewCell>();
            // The block is 2 wide only when the columns axis is in use and 2 high only when the
            // rows axis is; with function 1 a 2x2 trace selects a block 1 wide and 2 high.
            int w = size2x2 && cursortrace.offsetY == 1 ? 2 : 1;
            int h = size2x2 && cursortrace.offsetX == 1 ? 2 : 1;
            // The block is cut at the grid's last column and row, so fewer cells are selected at
            // the edge.
            for (int col = cell.X; col < cell.X + w && col < dataGridView1.ColumnCount; col++)
            {
                for (int row = cell.Y; row < cell.Y + h && row < dataGridView1.RowCount; row++)
                {
                    cells.Add(dataGridView1[col, row]);
                }
            }
            // Only a new position changes the selection, so SelectionChanged is not raised again
            // for the same cells.
            if (dataGridView1.SelectedCells.Count == cells.Count && cells.TrueForAll(c => c.Selected)) return false;
            // The selection is cleared first, so cells of the old position do not stay selected.
            dataGridView1.ClearSelection();
            foreach (DataGridViewCell c in cells)
            {
                c.Selected = true;
            }
            return true;
        }
    }
}
