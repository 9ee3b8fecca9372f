/*
 * Draws a grid of integer values as a line chart or a wire-frame 3D surface, and lets the user
 * edit the active row by dragging dots. Callers load the grid, the per-cell bounds and the labels
 * through Set methods that end in Draw. Draw sizes the 3D scale, renders into an off-screen bitmap
 * and copies it onto the control. DrawLine also places the child dots; a dragged dot calls
 * PointtoInt, which inverts the pixel formula, stores the value and passes it to the host MapGraph
 * form. A right click changes ViewMode, which picks the 3D or 2D drawing and shows the dots only
 * in mode 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EasyWriter_6
{
    public class Chart_bar : UserControl
    {
        /// <summary>
        /// Selects the drawing in DrawLine and the cell layout in PointtoInt. In the 2D drawings,
        /// _2D_C and _3D_RC lay the first grid index along the horizontal axis and _2D_R lays the
        /// second; _None only clears the control.
        /// </summary>
        public enum GraphTypes
        {
            _None = 0,
            _2D_R = 1,          // 折れ線
            _2D_C = 2,          // 灰色丸
            _3D_RC = 3, // 着色
        }

        private System.ComponentModel.IContainer components = null;

        public Pen GraphPen = new Pen(Color.Red);
        private int RowIndex = 1;             // 回転数
        private int ColIndex = 1;             // 負荷
        private string HeadderNameX = "";     // 回転数
        private string HeadderNameY = "";     // 負荷
        private string HeadderName0 = "";     // 割合
        private bool HeadderView = true;      // ヘッダ表示フラグ
        private Color HeadderColor = Color.Black;
        private bool MatrixView = true;       // マトリクス表示フラグ
        private Color MatrixColor = Color.Black;
        /// <summary>
        /// Margins in pixels: offset_Vu above the plot, offset_Vd below it, offset_Hl to its left.
        /// SetGraphSize turns them into the axis points, and the 2D formulas add offset_Hl and
        /// offset_Vu to each point.
        /// </summary>
        public int offset_Vu = 20;
        public int offset_Vd = 50;
        public int offset_Hl = 50;
        public int offset_Hr = 10;
        /// <summary>
        /// Ends of the vertical axis; the difference of their Y values is the pixel height over
        /// which the 2D drawing spreads each cell's min..max range.
        /// </summary>
        private Point RowTop = new Point();
        private Point Rowbottom = new Point();
        /// <summary>
        /// Pixels per grid step along the two 3D axes; Draw recomputes both from the zero point on
        /// every call, so values set from outside last only until the next Draw.
        /// </summary>
        public int XSize = 50;
        public int YSize = 50;
        /// <summary>
        /// Pixels per value unit on the 3D Z axis; Draw sets it to ClientSize.Height / ZSR, so with
        /// a 500-pixel-high control and ZSR 1000 each unit is 0.5 pixel before the eye-angle
        /// factor.
        /// </summary>
        public double ZSize = 0.5;
        public int ZSR = 1000;
        /// <summary>
        /// One flag per column (X) and per row (Y). Rows whose SelectCellsY flag is false are not
        /// drawn in the 2D views, and a set SelectCellsX flag turns the active row's segments on
        /// both sides of that column red. The fixed length of 10, like DrawLine's 10 by 10 point
        /// buffer, holds only while each grid dimension is at most 11.
        /// </summary>
        public bool[] SelectCellsX = new bool[10];
        public bool[] SelectCellsY = new bool[10];
        /// <summary>
        /// 0 selects the 3D drawing when GraphType is _3D_RC; 1 and 2 draw the same 2D chart, and 2
        /// also shows the drag dots.
        /// </summary>
        public int ViewMode;
        /// <summary>
        /// Shaped [y, x] by the constructor; DrawLine reads each index plus one, so row and column
        /// 0 are never drawn.
        /// </summary>
        private int[,] _chart;

        public Point _cursor_min = new Point(0,0);
        public Point _cursor_max = new Point(0,0);

        /// <summary>
        /// Both properties clamp negative coordinates to 0, so (-3, 4) is stored as (0, 4). The
        /// pair bounds the highlighted block in the _3D_RC drawing, with X tested against the inner
        /// loop index and Y against the outer one.
        /// </summary>
        public Point Cursor_Min
        {
            get { return _cursor_min; }
            set
            {
                Point P = new Point();
                P.X = value.X < 0 ? 0 : value.X;
                P.Y = value.Y < 0 ? 0 : value.Y;
                _cursor_min = P;
            }
        }
        public Point Cursor_Max
        {
            get { return _cursor_max; }
            set
            {
                Point P = new Point();
                P.X = value.X < 0 ? 0 : value.X;
                P.Y = value.Y < 0 ? 0 : value.Y;
                _cursor_max = P;
            }
        }

        /// <summary>
        /// Per-cell display bounds, indexed like _chart. The 2D formulas map a cell's max to RowTop
        /// and its min to Rowbottom, and the 3D frame takes its Z extent from cell [1, 1].
        /// </summary>
        private int[,] TateMin;
        private int[,] TateMax;
        /// <summary>
        /// Both eye angles are in radians; SetAngle fills them from degrees.
        /// </summary>
        public GraphTypes GraphType;
        public double EyeAngleXY;
        public double EyeAngleZ;
        private int[] HeadderDataX;
        private int[] HeadderDataY;
        /// <summary>
        /// One drag dot per column, created with its column index as id; DrawLine positions them
        /// and PointtoInt receives that id as i.
        /// </summary>
        private List<Chart_bar_dot> GraphDot = new List<Chart_bar_dot>();
        private bool DrawEnable = true;
        /// <summary>
        /// Scratch result of View2Dto3D; Point is a struct, so each returned value is a copy, and
        /// later calls don't change points already stored in the buffer.
        /// </summary>
        private Point Point3D = new Point();
        /// <summary>
        /// When false, the Paint handler skips Draw; the Set methods still redraw.
        /// </summary>
        public bool Paint_En = true;

        /// <summary>
        /// Ends of the horizontal axis. One 2D step is (ClmRight.X - ClmLeft.X) / (columns - 1) in
        /// integer division; for example, 290 pixels over 10 steps gives 29.
        /// </summary>
        public Point ClmLeft = new Point();
        public Point ClmRight = new Point();
        /// <summary>
        /// Screen position of the grid origin in the 3D view; Draw derives XSize and YSize from it.
        /// </summary>
        public int XZero;
        public int YZero;
        /// <summary>
        /// 1-based index of the edited row. DrawLine reads its points at ActiveY - 1 and PointtoInt
        /// writes cell index ActiveY; 0 leaves the dots where they are.
        /// </summary>
        public int ActiveY;

        /// <summary>
        /// Host form that receives edited values. It is cast from FindForm, so the control must sit
        /// on a MapGraph.
        /// </summary>
        private MapGraph mg;

        // コンストラクタ
        public Chart_bar(int x, int y)
        {
            //グラフキャンバス初期設定
            _chart = new int[y, x];
            _chart.Initialize(); // 原指データ

            TateMin = new int[y, x];
            TateMax = new int[y, x];
            TateMin.Initialize();   // Z軸表示下限値
            TateMax.Initialize();   // Z軸表示上限値

            HeadderDataX = new int[x];
            HeadderDataY = new int[y];
            HeadderDataX.Initialize();
            HeadderDataY.Initialize();

            // Creates x - 1 dots, one for each drawn column; they start hidden at (0, 0) until
            // DrawLine places them on the active row.
            for (int i = 0; i < x - 1; i++)
            {
                Chart_bar_dot DotTmp = new Chart_bar_dot(this, new Size(10, 10), new Point(0, 0), Color.Red, i);//i dot = i row
                GraphDot.Add(DotTmp);
                Controls.Add(GraphDot[i]);
            }

            SetGraphSize(this.Size);
            InitializeComponent();
            // A newly constructed control has no parent, so FindForm returns null here; mg is
            // looked up again where it is used.
            mg = (MapGraph)FindForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Chart_bar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Chart_bar";
            this.SizeChanged += new System.EventHandler(this.Chart_bar_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Chart_bar_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Chart_bar_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Chart_bar_MouseDown);
            this.ResumeLayout(false);
        }

        // 原指グループを登録
        public bool SetDataAll(int[,] data)
        {
            // Only the total element count is compared, so a [2, 6] array replaces a [3, 4] grid.
            // The array is kept by reference, so the caller and this chart share later edits.
            // Nothing is redrawn here.
            if (data.Length == _chart.Length)
            {
                _chart = data;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Stores both arrays by reference without a size check. DrawLine and PointtoInt index them
        /// exactly like _chart, so they need at least its shape. Nothing is redrawn.
        /// </summary>
        public void SetDataMinMax(int[,] min, int[,] max)
        {
            TateMin = min;
            TateMax = max;
        }

        /// <summary>
        /// For a 400 by 300 size, the vertical axis runs from (50, 20) to (50, 230) and the
        /// horizontal one from there to (340, 230). Assigning Size raises SizeChanged, and
        /// therefore Draw, when the size actually changes.
        /// </summary>
        public void SetGraphSize(Size size)
        {
            RowTop = new Point(offset_Hl, offset_Vu);
            Rowbottom = new Point(offset_Hl, size.Height - RowTop.Y - offset_Vd);
            ClmLeft = Rowbottom;
            ClmRight = new Point(size.Width - 10 - 50, ClmLeft.Y);
            this.Size = size;
        }

        /// <summary>
        /// Moves the 3D origin and redraws; Draw rescales the 3D axes from it.
        /// </summary>
        public void SetGraphZeroPoint(Int32 x, Int32 y)
        {
            XZero = x;
            YZero = y;
            Draw();
        }

        // 文字の出力
        private void DrawString(Graphics gp, Point pnt, Brush brsh, String str)
        {
            Font drawFont = new Font("MS UI Gothic", 9);
            gp.DrawString(str, drawFont, brsh, pnt);
        }

        // 消去
        private void ClearGraph(Graphics gp)
        {
            gp.FillRectangle(new SolidBrush(this.BackColor), ClientRectangle);
        }

        // 枠
        private void DrawWaku(Graphics gp)
        {
            Pen pen = new Pen(Color.Black, 2);
            Point[] PointGl;

            // DrawLines joins consecutive points, so this one polyline draws the X axis, then the
            // Y axis, then runs from the origin up to the height of TateMax[1, 1] and down to
            // TateMin[1, 1].
            if (GraphType == GraphTypes._3D_RC && ViewMode == 0)
            {
                Point[] PointGl3d = new Point[6];
                PointGl3d[0] = View2Dto3D(_chart.GetLength(0) - 1, 0, 0);                   // X Max
                PointGl3d[1] = View2Dto3D(0, 0, 0);                                         // 0
                PointGl3d[2] = View2Dto3D(0, _chart.GetLength(1) - 1, 0);                     // Y Max
                PointGl3d[3] = View2Dto3D(0, 0, 0);                                         // 0
                PointGl3d[4] = View2Dto3D(0, 0, TateMax[1, 1]);                                 // Z Max
                PointGl3d[5] = View2Dto3D(0, 0, TateMin[1, 1]);                                 // Z Min

                PointGl = PointGl3d;
            }
            else
            {
                // In 2D the frame is an L: down the vertical axis, then along the horizontal one.
                Point[] PointGl2d = new Point[3];
                PointGl2d[0] = RowTop;
                PointGl2d[1] = Rowbottom;
                PointGl2d[2] = ClmRight;
                PointGl = PointGl2d;
            }

            gp.DrawLines(pen, PointGl);
        }

        // ヘッダ（日本語可能） 
        private void DrawHeadder(Graphics gp)
        {
            // In 3D each label sits next to the end of its axis, and the origin label sits just
            // below and left of the origin. In 2D the X label goes under the right end of the
            // horizontal axis and the Y label left of and above the top of the vertical one;
            // HeadderName0 appears only in 3D.
            if (GraphType == GraphTypes._3D_RC && ViewMode == 0)
            {
                Point PointGh3d_X = View2Dto3D(_chart.GetLength(0) - 1, 0, 0);
                Point PointGh3d_Y = View2Dto3D(0, _chart.GetLength(1) - 1, 0);
                Point PointGh3d_0 = View2Dto3D(0, 0, 0);

                PointGh3d_X.Offset(-5, -15);
                PointGh3d_Y.Offset(-15, -15);
                PointGh3d_0.Offset(-10, 10);

                gp.DrawString(HeadderNameX, SystemFonts.DefaultFont, new SolidBrush(Color.Black), PointGh3d_X);
                gp.DrawString(HeadderNameY, SystemFonts.DefaultFont, new SolidBrush(Color.Black), PointGh3d_Y);
                gp.DrawString(HeadderName0, SystemFonts.DefaultFont, new SolidBrush(Color.Black), PointGh3d_0);
            }
            else
            {
                Point PointGh2d_X = new Point(ClmRight.X - 5, ClmRight.Y + 10);
                Point PointGh2d_Y = new Point(RowTop.X - 40, RowTop.Y - 10);
                gp.DrawString(HeadderNameX, SystemFonts.DefaultFont, new SolidBrush(Color.Black), PointGh2d_X);
                gp.DrawString(HeadderNameY, SystemFonts.DefaultFont, new SolidBrush(Color.Black), PointGh2d_Y);
            }
        }

        // マトリックス
        private void DrawMatrix(Graphics gp)
        { }

        // 原指出力
        private void DrawLine(Graphics gp)
        {
            // Each loop stops one short of these sizes because cells are read at index + 1; an 11
            // by 11 grid therefore yields 10 by 10 points, which is what PointGl holds.
            int xsize = _chart.GetLength(0);    // X size
            int ysize = _chart.GetLength(1);    // Y size
            Point[][] PointGl = new Point[10][] { new Point[10], new Point[10], new Point[10], new Point[10], new Point[10], new Point[10], new Point[10], new Point[10], new Point[10], new Point[10] };//横
            PointGl.Initialize();
            // One segment colour per column. The list is reset to blue on each call but not
            // between rows, so colours set while drawing the active row remain for the rows drawn
            // after it.
            List<Color> color_cl = new List<Color>();
            for (int i = 0; i < xsize - 1; i++)
            {
                color_cl.Add(Color.Blue);
            }
            switch (GraphType)
            {
                case GraphTypes._None:
                    //Chart消去
                    ClearGraph();
                    break;

                case GraphTypes._2D_C:
                    for (int y = 0; y < ysize - 1; y++)
                    {
                        //描く順番を逆にした
                        for (int x = 0; x < xsize - 1; x++)
                        {
                            if (TateMax[x + 1, y + 1] != TateMin[x + 1, y + 1])      // Div "0" を防止
                            {
                                // Example: plot height 200, bounds 0..100 and value 25 give 200 /
                                // 100 * (100 - 25) = 150, so Y = offset_Vu + 150 = 170.
                                PointGl[y][x] = new Point(offset_Hl + (ClmRight.X - ClmLeft.X) / (xsize - 1) * x,
                                                        offset_Vu + Convert.ToInt32((double)(Rowbottom.Y - RowTop.Y) / (TateMax[x + 1, y + 1] - TateMin[x + 1, y + 1])
                                                        * (TateMax[x + 1, y + 1] - _chart[x + 1, y + 1])));                             // 2Dせん～とんの時はこっち使用
                            }
                            // The colour checks run before the segment is drawn, so the segment
                            // ending at a selected column already has its red colour.
                            if (y == ActiveY - 1)    // points of the active column
                            {
                                if (x < (xsize - 1))
                                    color_cl[x] = Color.DarkSeaGreen;
                                if (SelectCellsX[x])
                                {
                                    if (x < (xsize - 1))
                                        color_cl[x] = Color.Red;
                                    if (x > 0)
                                        color_cl[x - 1] = Color.Red;
                                }
                            }

                            // Segment x - 1 to x uses color_cl[x - 1]. With SelectCellsX[3] set on
                            // the active row, for example, segments 2 to 3 and 3 to 4 are red.
                            if (x > 0 && SelectCellsY[y])
                            {
                                gp.DrawLine(new Pen(new SolidBrush(color_cl[x - 1])), PointGl[y][x - 1], PointGl[y][x]);
                            }
                        }
                    }
                    // Dots follow the active row; as in the 3D path, none is placed while ActiveY is 0.
                    if (ActiveY > 0)
                    {
                        for (int c = 0; c < xsize - 1; c++)
                        {
                            // Subtracting half the dot size centres the dot on its point: a 10 by
                            // 10 dot for the point (110, 170) is placed at (105, 165).
                            GraphDot[c].Location = new Point(
                                    (int)(PointGl[ActiveY - 1][c].X - GraphDot[c].Size.Width / 2d),
                                    (int)(PointGl[ActiveY - 1][c].Y - GraphDot[c].Size.Height / 2d));
                        }
                    }
                    break;

                case GraphTypes._2D_R:

                    // Same formula with the roles swapped: the outer index is the row, and the
                    // inner index is placed along the horizontal axis. The active row is therefore
                    // x == ActiveY - 1, and SelectCellsY is read by the outer index.
                    for (int x = 0; x < ysize - 1; x++)
                    {
                        
                        for (int y = 0; y < xsize - 1; y++)
                        {
                            
                            if (TateMax[x + 1, y + 1] != TateMin[x + 1, y + 1])      // Div "0" を防止
                            {
                                PointGl[x][y] = new Point(offset_Hl + (ClmRight.X - ClmLeft.X) / (xsize - 1) * y,
                                                        offset_Vu + Convert.ToInt32((double)(Rowbottom.Y - RowTop.Y) / (TateMax[x + 1, y + 1] - TateMin[x + 1, y + 1])
                                                        * (TateMax[x + 1, y + 1] - _chart[x + 1, y + 1])));                             // 2Dせん～とんの時はこっち使用
                                
                            }
                            
                            
                            if (x == ActiveY - 1)    // points of the active column, active row is colored 
                            {
                                if (y < (xsize - 1))
                                    color_cl[y] = Color.DarkSeaGreen;
                                if (SelectCellsX[y])
                                {
                                    if (y < (xsize - 1))
                                        color_cl[y] = Color.Red;
                                    if (y > 0)
                                        color_cl[y - 1] = Color.Red;
                                }
                            }

                            if (y > 0 && SelectCellsY[x] ) // only selected rows are drawn
                            {
                                gp.DrawLine(new Pen(new SolidBrush(color_cl[y - 1])), PointGl[x][y - 1], PointGl[x][y]);
                            }
                            
                        }
                    }
                    if (ActiveY > 0)
                    {
                        for (int c = 0; c < xsize - 1; c++)
                        {
                            GraphDot[c].Location = new Point(
                                    (int)(PointGl[ActiveY - 1][c].X - GraphDot[c].Size.Width / 2d),
                                    (int)(PointGl[ActiveY - 1][c].Y - GraphDot[c].Size.Height / 2d));
                        }
                    }
                    break;

                case GraphTypes._3D_RC:
                    //画像の描き直し　描く順番をひっくり返して画面の周りを重ねるようにした
                    if (ViewMode == 0)
                    {
                        // In the 3D view, cell [y + 1, x + 1] is projected with its value as
                        // height, and the result is stored at PointGl[x][y] for the drawing loop
                        // below.
                        for (int x = 0; x < xsize - 1; x++)
                        {
                            for (int y = 0; y < ysize - 1; y++)
                            {

                                PointGl[x][y] = View2Dto3D(x, y, _chart[y+1, x+1]);          // 3D立体の時はこっち使用

                            }
                        }
                    }
                    else
                    {
                        // With ViewMode 1 or 2, the _3D_RC data is drawn with the 2D formula
                        // instead.
                        for (int x = 0; x < xsize - 1; x++)
                        {
                            for (int y = 0; y < ysize - 1; y++)
                            {
                                if (TateMax[x + 1, y + 1] != TateMin[x + 1, y + 1])      // Div "0" を防止
                                {
                                    PointGl[y][x] = new Point(offset_Hl + (ClmRight.X - ClmLeft.X) / (xsize - 1) * x,
                                                            offset_Vu + Convert.ToInt32((double)(Rowbottom.Y - RowTop.Y) / (TateMax[x + 1, y + 1] - TateMin[x + 1, y + 1]) 
                                                            * (TateMax[x + 1, y + 1] - _chart[x + 1, y + 1])));                              // 2Dせん～とんの時はこっち使用
                                }
                            }
                        }
                    }
                    // In 3D, each point gets a segment to its previous inner neighbour (coloured
                    // by color) and one to its previous outer neighbour (color2), which forms the
                    // mesh. In 2D, only inner segments of rows flagged in SelectCellsY are drawn.
                    for (int x = 0; x < xsize - 1; x++)
                    {
                        for (int y = 0; y < ysize - 1; y++)
                        {
                            Color color = Color.Blue;      // モアレを防止するために2Dには色線を使わない。

                            if (ViewMode == 0)
                            {
                                // A segment from y - 1 to y is red when it touches the cursor's X
                                // range while x lies in its Y range. With Cursor_Min.X =
                                // Cursor_Max.X = 3, segments 2 to 3 and 3 to 4 qualify. A segment
                                // inside only the Y range is DarkSeaGreen.
                                if ((Cursor_Max.X >= (y - 1))
                                    && (Cursor_Min.X <= (y))
                                    && (Cursor_Max.Y >= (x))
                                    && (Cursor_Min.Y <= (x)))
                                {
                                    color = Color.Red;
                                }
                                else if ((Cursor_Max.Y >= (x))
                                         && (Cursor_Min.Y <= (x)))
                                {
                                    color = Color.DarkSeaGreen;
                                }
                                if (y > 0)
                                {
                                    gp.DrawLine(new Pen(new SolidBrush(color)), PointGl[x][y - 1], PointGl[x][y]);
                                }

                                Color color2 = Color.Blue;      // モアレを防止のために2Dには色線を使わない。
                                // Same test for the segment from x - 1 to x, with the ranges
                                // swapped: the Y range is widened by one so that segments entering
                                // it count, while y must lie inside the X range.
                                if ((Cursor_Max.X >= (y))
                                    && (Cursor_Min.X <= (y))
                                    && (Cursor_Max.Y >= (x - 1))
                                    && (Cursor_Min.Y <= x))
                                {
                                    color2 = Color.Red;
                                }
                                else if ((Cursor_Max.Y >= (x - 1))
                                         && (Cursor_Min.Y <= x))
                                {
                                    color2 = Color.DarkSeaGreen;
                                }
                                if (x > 0)
                                {
                                    gp.DrawLine(new Pen(new SolidBrush(color2)), PointGl[x - 1][y], PointGl[x][y]);
                                }
                            }
                            else
                            {
                                if ((Cursor_Max.X >= (y - 1))
                                    && (Cursor_Min.X <= (y))
                                    && (Cursor_Max.Y >= (x))
                                    && (Cursor_Min.Y <= (x)))
                                {
                                    color = Color.Red;
                                }
                                else if ((Cursor_Max.Y >= (x))
                                         && (Cursor_Min.Y <= (x)))
                                {
                                    color = Color.DarkSeaGreen;
                                }
                                if (SelectCellsY[x] && y > 0)
                                {
                                    gp.DrawLine(new Pen(new SolidBrush(color)), PointGl[x][y - 1], PointGl[x][y]);
                                }
                            }
                        }

                        //最後のアクティブ軸 先だけ描く
                        if (ActiveY > 0)
                        {
                            // Dot x is centred on PointGl[ActiveY - 1][x], with the same half-size
                            // offset as in the 2D cases.
                            GraphDot[x].Location = new Point(
                                    (int)(PointGl[ActiveY - 1][x].X - GraphDot[x].Size.Width / 2d),
                                    (int)(PointGl[ActiveY - 1][x].Y - GraphDot[x].Size.Height / 2d));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a dot's pixel Y back into a value for column i of the active row and stores it
        /// in _chart; point.X is not used. With write false (during a drag), only the MapGraph grid
        /// cell shows the value, passed through MinMaxOK with the cell's bounds. With write true
        /// (on release), SetForm1DGV and SetDGV receive it.
        /// </summary>
        public void PointtoInt(Point point, int i, bool write)
        {
            int tmp = 0;
            double yw;
            double tmp2;
            mg = (MapGraph)FindForm();
            switch (GraphType)
            {
                case GraphTypes._None:
                    break;
                case GraphTypes._2D_C:
                    // 入力
                    yw = (double)(Rowbottom.Y - RowTop.Y) / (double)(TateMax[i + 1, ActiveY] - TateMin[i + 1, ActiveY]);                    // Gragh長さsd 
                    tmp2 = TateMax[i + 1, ActiveY];
                    // Inverse of the drawing formula: value = (max * scale - (pixelY - offset_Vu)) /
                    // scale, the margin taken off in pixels.
                    tmp = Convert.ToInt32((tmp2 * yw - (point.Y - offset_Vu)) / yw);
                    // Example: height 200 and bounds 0..100 give yw = 2, and point.Y 170 gives
                    // (100 * 2 - 150) / 2 = 25, which inverts DrawLine's mapping. Convert.ToInt32
                    // rounds to nearest with halves to even, and nothing clamps the result, so a
                    // point above RowTop yields more than the cell's max.
                    _chart[i + 1, ActiveY] = tmp;                                                                                 // 原指一時保存

                    //数値更新
                    if (write)
                    {
                        mg.SetForm1DGV(i + 1, ActiveY, tmp);
                        mg.SetDGV();
                    }
                    else
                    { mg.dataGridView1[i, 0].Value = mg.frmMain.s_tab.MinMaxOK(mg.map_boost ? tmp : (Convert.ToDecimal(tmp) / 7), TateMax[i + 1, ActiveY], TateMin[i + 1, ActiveY]); }
                    break;
                case GraphTypes._2D_R:
                    // 入力
                    yw = (double)(Rowbottom.Y - RowTop.Y) / (double)(TateMax[ActiveY, i + 1] - TateMin[ActiveY, i + 1]);                    // Gragh長さsd 
                    // _2D_R addresses the cell as [ActiveY, i + 1], matching its drawing, where
                    // the first index is the row.
                    tmp2 = TateMax[ActiveY , i +1];
                    tmp = Convert.ToInt32((tmp2 * yw - (point.Y - offset_Vu)) / yw);
                    _chart[ActiveY, i + 1] = tmp;                                                                                 // 原指一時保存

                    //数値更新
                    if (write)
                    {
                        mg.SetForm1DGV(ActiveY, i + 1, tmp);
                        mg.SetDGV();
                    }
                    else
                    { mg.dataGridView1[i, 0].Value = mg.frmMain.s_tab.MinMaxOK(mg.map_boost ? tmp : (Convert.ToDecimal(tmp) / 7), TateMax[ActiveY, i + 1], TateMin[ActiveY, i + 1]); }
                    break;

                // Uses the _2D_C layout and 2D inversion; the dots are visible only in ViewMode 2,
                // where this type is drawn with the 2D formula.
                case GraphTypes._3D_RC:
                    // 入力
                    yw = (double)(Rowbottom.Y - RowTop.Y) / (double)(TateMax[i + 1, ActiveY] - TateMin[i + 1, ActiveY]);                    // Gragh長さsd 
                    tmp2 = TateMax[i + 1, ActiveY];
                    tmp = Convert.ToInt32((tmp2 * yw - (point.Y - offset_Vu)) / yw);
                    _chart[i + 1, ActiveY] = tmp;                                                                                 // 原指一時保存

                    //数値更新
                    if (write)
                    {
                        mg.SetForm1DGV(i + 1, ActiveY, tmp);
                        mg.SetDGV();
                    }
                    else
                    { mg.dataGridView1[i, 0].Value = mg.frmMain.s_tab.MinMaxOK(mg.map_boost ? tmp : (Convert.ToDecimal(tmp) / 7), TateMax[i + 1, ActiveY], TateMin[i + 1, ActiveY]); }
                    break;

            }
        }

        // 3D View変換
        private Point View2Dto3D(double X, double Y, double Z)
        {
            // EyeAngleXY turns the grid in the screen plane and EyeAngleZ tilts it; subtracting
            // from YZero makes larger Z rise. With both angles 0, X moves straight down by XSize
            // per step, Y straight right by YSize, and Z has no effect. Adding 0.5 before the int
            // cast rounds non-negative sums, because the cast truncates toward zero.
            Point3D.X = XZero + (Int32)((-Math.Sin(EyeAngleXY) * (X * XSize)) + (Math.Cos(EyeAngleXY) * (Y * YSize)) + 0.5);
            Point3D.Y = YZero - (Int32)((-Math.Cos(EyeAngleXY) * Math.Cos(EyeAngleZ) * (X * XSize))
                                 - (Math.Sin(EyeAngleXY) * Math.Cos(EyeAngleZ) * (Y * YSize)) + (Math.Sin(EyeAngleZ) * (Z * ZSize)) + 0.5);

            return Point3D;
        }

        // ラジアンからから座標角に変換
        private double ChangeRadtoAngle(double rad)
        {
            return rad * 180 / (Math.PI);
        }

        // 座標角からラジアン変換
        private double ChangeAngletoRad(double angle)
        {
            return angle * (Math.PI) / 180;
        }

        // ========================================================================================

        // 描く（mainfunc)
        public void Draw()
        {
            // new Bitmap throws for a zero width or height, so an empty client area skips drawing.
            if (ClientSize.Width == 0 || ClientSize.Height == 0)
                return;

            // XSize divides the distance from the control's top-left corner to the zero point by
            // the first grid dimension plus 3; YSize divides the distance from the top-right
            // corner by the same count. Example: zero point (300, 400) and 13 rows give 500 / 16 =
            // 31 pixels.
            XSize = (int)(Math.Sqrt(Math.Pow(XZero, 2) + Math.Pow(YZero, 2)) / (_chart.GetLength(0) + 3));
            YSize = (int)(Math.Sqrt(Math.Pow(ClientSize.Width - XZero, 2) + Math.Pow(YZero, 2)) / (_chart.GetLength(0) + 3));
            ZSize = (double)ClientSize.Height / ZSR;
            //======= オフスクリーンバッファを作る =======//
            Bitmap canvas = new Bitmap(ClientSize.Width, ClientSize.Height);
            Graphics draw = Graphics.FromImage(canvas);

            // The clear comes first, and the headers and frame are painted after the data so they
            // stay on top of it.
            ClearGraph(draw);
            DrawLine(draw);
            DrawMatrix(draw);
            DrawHeadder(draw);
            DrawWaku(draw);

            // Without a parent form, the finished bitmap is discarded. CreateGraphics paints
            // straight onto the control, outside any Paint event.
            if (this.FindForm() != null)
            {
                //======= 最後にバッファをコントロールに全転送 =======//
                Graphics dest = CreateGraphics();
                dest.DrawImage(canvas, 0, 0);
                dest.Dispose();
            }

            canvas.Dispose();
            draw.Dispose();
            System.Threading.Thread.Sleep(1);
        }

        // 消去（mainfunc)
        public void ClearGraph()
        {
            // Paints the background and the frame straight onto the control when it is on a form;
            // DrawLine calls this for GraphTypes._None.
            if (this.FindForm() != null)
            {
                Graphics dest = CreateGraphics();
                ClearGraph(dest);
                DrawWaku(dest);
                dest.Dispose();
            }
        }

        // 行指定
        public void SelectRow(int index)
        {
            RowIndex = index;
            Draw();
        }

        // 列指定
        public void SelectCol(int index)
        {
            ColIndex = index;
            Draw();
        }

        // データ入力
        public void SetData(int x, int y, int data)
        {
            // x is the second index and y the first, matching the [y, x] shape from the
            // constructor; out-of-range indices throw IndexOutOfRangeException.
            _chart[y, x] = data;
            Draw();
        }

        // ヘッダ列データ
        public void SetHeadderData(int[] xhead, int[] yhead)
        {
            // Both arrays must match the current lengths; otherwise the old headers stay with no
            // error reported, but the chart still redraws.
            if (HeadderDataX.Length == xhead.Length && HeadderDataY.Length == yhead.Length)
            {
                HeadderDataX = xhead;
                HeadderDataY = yhead;
            }
            Draw();
        }

        // ヘッダ列文字
        public void SetHeadderStr(String strx, String stry, String str0)
        {
            HeadderNameX = strx;
            HeadderNameY = stry;
            HeadderName0 = str0;
            Draw();
        }

        // ヘッダ表示切り替え
        public void SetHeadderView(bool view, Color color)
        {
            HeadderView = view;
            HeadderColor = color;
            Draw();
        }

        // マトリックス表示切り替え
        public void SetMatrixView(bool view, Color color)
        {
            MatrixView = view;
            MatrixColor = color;
            Draw();
        }

        // グラフタイプ指定
        public void SetGraphType(GraphTypes type)
        {
            GraphType = type;
            Draw();
        }

        /// <summary>
        /// Takes degrees (90 becomes π/2) and stores radians for View2Dto3D.
        /// </summary>
        public void SetAngle(int AngleXY, int AngleZ)
        {
            this.EyeAngleXY = this.ChangeAngletoRad(AngleXY);
            this.EyeAngleZ = this.ChangeAngletoRad(AngleZ);
            this.Draw();
        }

        // イベントハンドラ

        // 描画（WM_PAINTイベントの発生時）
        private void Chart_bar_Paint(object sender, PaintEventArgs e)
        {
            // Draw renders through CreateGraphics rather than e.Graphics, so every Paint redraws
            // the whole chart.
            if (Paint_En)
            {
                Draw();
            }
        }

        private void Chart_bar_SizeChanged(object sender, EventArgs e)
        {
            Draw();
        }

        private void Chart_bar_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Shows or hides every drag dot; the right-click handler passes ViewMode == 2.
        /// </summary>
        private void SetGraphDotDraw(bool en)
        {
            for (int i = 0; i < GraphDot.Count; i++)
            {
                GraphDot[i].Visible = en;
            }
        }

        // mainfunc
        private void Chart_bar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                mg = (MapGraph)FindForm();
                if (mg.MapFunction == 3)
                {
                    // In the map of both axes a right click cycles through 0, 1, 2 and back to 0.
                    if ((ViewMode = (ViewMode + 1)) > 2)
                        ViewMode = 0;

                    mg.ChangeHeadder_3D();
                }
                else if (mg.MapFunction == 0)
                {
                    ViewMode = 0;
                }
                else
                {
                    // The one-axis maps toggle between 1 and 2 and never use the 3D view 0.
                    if (ViewMode < 1)
                        ViewMode = 1;

                    // Starting from 0, the first click gives 2, because the value is first raised
                    // to 1 and then incremented; from 2 it wraps to 1.
                    if ((ViewMode = (ViewMode + 1)) > 2)
                        ViewMode = 1;
                }
                // Dots, and with them value editing by dragging, are available only in ViewMode 2.
                SetGraphDotDraw(ViewMode == 2);
                Draw();
            }
        }
    }
}
