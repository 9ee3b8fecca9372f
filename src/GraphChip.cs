/*
 * Draws one straight line per series across the control, from a start value at the left edge to an
 * end value at the right edge, each scaled into the client height by that series' own min and max.
 * Callers fill the per-series lists through the three setters, and every repaint redraws from
 * them, matching entries by index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public partial class GraphChip : UserControl
    {
        /// <summary>
        /// Left-edge values; their count decides how many lines are drawn.
        /// </summary>
        private List<int> DrawPointStart = new List<int>();
        private List<int> DrawPointEnd = new List<int>();

        /// <summary>
        /// Range for series i, indexed like the point lists.
        /// </summary>
        private List<int> Y_MIN = new List<int>(), Y_MAX = new List<int>();

        private List<Pen> DrawPens = new List<Pen>();
        
        public GraphChip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Min and max are copied independently, so arrays of different lengths are accepted here.
        /// </summary>
        public void Set_YMin_YMax(int[] min, int[] max)
        {
            Y_MIN.Clear();
            Y_MAX.Clear();

            for(int i = 0;i < min.Length;i++)
            {
                Y_MIN.Add(min[i]);
            }
            for (int i = 0; i < max.Length; i++)
            {
                Y_MAX.Add(max[i]);
            }
        }

        public void SetPoints(int[] start,int[] end)
        {
            DrawPointStart.Clear();
            DrawPointEnd.Clear();
            for(int i = 0;i < start.Length;i++)
            {
                DrawPointStart.Add(start[i]);
            }
            for (int i = 0; i < end.Length; i++)
            {
                DrawPointEnd.Add(end[i]);
            }
        }

        /// <summary>
        /// Holds the given Pen references, not copies.
        /// </summary>
        public void SetPenColors(Pen[] pens)
        {
            DrawPens.Clear();

            for (int i = 0; i < pens.Length; i++)
                DrawPens.Add(pens[i]);
        }

        private void GraphChip_Paint(object sender, PaintEventArgs e)
        {
            DrawLine();
        }

        private void DrawLine()
        {
            Graphics g = this.CreateGraphics();

            // Every other list needs at least DrawPointStart.Count entries, or indexing throws
            // ArgumentOutOfRangeException.
            for(int i = 0;i < DrawPointStart.Count;i++)
            {
                // Min is drawn at the bottom and max at the top: height 200 over range 0..50 puts
                // 10 at y 160. Equal min and max throws DivideByZeroException.
                g.DrawLine(DrawPens[i], new Point(0, ClientSize.Height - ClientSize.Height * (DrawPointStart[i] - Y_MIN[i]) / (Y_MAX[i] - Y_MIN[i])), new Point(ClientSize.Width, ClientSize.Height - ClientSize.Height * (DrawPointEnd[i] - Y_MIN[i]) / (Y_MAX[i] - Y_MIN[i])));
            }
        }

        private void GraphChip_Click(object sender, EventArgs e)
        {

        }
    }
}
