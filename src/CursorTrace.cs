/*
 * Draws a tracking cursor over a grid of cells, placed from a data position looked up in the
 * LabelX and LabelY tables of _Hokan for row selABC. DrawCursor is the entry point. It first gets
 * the cell rectangle from GetCursorRect, which also fills HokanPoint and CrossPoint. It then draws
 * cross bars placed between cell centres and outlines the rectangle. offsetX and offsetY act as
 * 0/1 switches that every one of these steps reads.
 */
using System.Drawing;

namespace EasyWriter_6
{
    //-------------------------------------------------------------------------------
    // CursorTrace
    // •×ˆÊ’†‚ÌƒJ[ƒ\ƒ‹•\Ž¦‚ðs‚¤
    //-------------------------------------------------------------------------------
    public class CursorTrace
    {
        private Hokan _Hokan = new Hokan(EVC6_COM.isEVC6PRO());
        /// <summary>
        /// offsetX and offsetY are used as 0/1 flags. offsetY == 1 makes DrawCursor track xdata and
        /// doubles the rectangle width. offsetX == 1 tracks ydata and doubles its height. Both are
        /// also added to the indices in HokanPoint and CrossPoint.
        /// </summary>
        public int offsetX = 0;
        public int offsetY = 0;

        public bool trace_2x2 = true;
        public int mode_kiseki = 4; //•×ˆÊƒJ[ƒ\ƒ‹‚Ì‹OÕ•\Ž¦
        //0§­pˆÊ’u
        //1í²Ù_
        //2×ŽÑì² ÝÄÞ
        //3„Ýº×² ÝÄÞ
        //4Ü¸Þ²³Ä

        public Point HokanPoint = new Point(0, 0);
        public Point CrossPoint = new Point(0, 0);


        public CursorTrace(Hokan hokan)
        {
            this._Hokan = hokan;

        }
        /// <summary>
        /// Picks the label index nearest the value: the first i whose midpoint with the next label
        /// exceeds xdata, or else the last index. With labels 0, 10 and 20, xdata 12 stops at i = 1
        /// (midpoint 15), xdata 3 gives 0, and xdata 30 runs out to 2.
        /// </summary>
        private void GetCrossPoint(decimal xdata, int ydata, int selABC)
        {
            int i;

            for (i = 0; i < _Hokan.LabelX.GetLength(1) - 1; i++)
            {
                if (((decimal)(_Hokan.LabelX[selABC, i + 1] - _Hokan.LabelX[selABC, i]) / 2 + _Hokan.LabelX[selABC,i] ) > xdata)
                {
                    break;
                }
            }
            if (i >= _Hokan.LabelX.GetLength(1)) i = _Hokan.LabelX.GetLength(1) - 1;

            int j;
            for (j = 0; j < _Hokan.LabelY.GetLength(1) - 1; j++)
            {
                // The Y labels are integral, since they are assigned to an int in DrawCrossBar, so
                // this midpoint is truncated: labels 0 and 5 give 2, not 2.5. The X midpoint is
                // computed in decimal.
                if (((_Hokan.LabelY[selABC, j + 1] - _Hokan.LabelY[selABC, j]) / 2 + _Hokan.LabelY[selABC, j]) > ydata)
                {
                    break;
                }
            }
            if (j >= _Hokan.LabelY.GetLength(1)) j = _Hokan.LabelY.GetLength(1) - 1;

            CrossPoint.X = i + offsetX;
            CrossPoint.Y = j + offsetY;
        }

        private void GetHokanPoint(decimal xdata, int ydata, int selABC)
        {
            //Œð·ˆÊ’u‚ðŽæ“¾
            GetCrossPoint(xdata, ydata, selABC);
            // This is the same get_point result that DrawCrossBar uses, plus the offset, so
            // HokanPoint.X equals cpX there plus offsetX, and likewise for Y.
            HokanPoint.X = _Hokan.get_point(xdata, _Hokan.LabelX, selABC) - 1 + offsetX;
            HokanPoint.Y = _Hokan.get_point(ydata, _Hokan.LabelY, selABC) - 1 + offsetY;


        }

        public Rectangle GetCursorRect(decimal xdata, int ydata, int selABC, Size cellsize, int HeaderSizeWidth, int HeaderSizeHeight)
        {
            GetHokanPoint(xdata, ydata, selABC);


            // Left is (HokanPoint.X - 1) cells past the header. With get_point returning 3 and
            // offsetX 1, HokanPoint.X is 3 and the rectangle starts at 2 * Width +
            // HeaderSizeWidth, the same edge DrawCrossBar uses for cpX 2. With offsetX 0 it starts
            // one cell further left.
            return new Rectangle(
                (HokanPoint.X - 1) * cellsize.Width + HeaderSizeWidth,
                (HokanPoint.Y - 1) * cellsize.Height + HeaderSizeHeight,
                cellsize.Width * (offsetY == 0 ? 1:2),
                cellsize.Height * (offsetX == 0 ? 1:2));
        }
        public void DrawCursor(Graphics gp, decimal xdata, int ydata, int selABC, Size cellsize, Color color, int HeaderSizeWidth, int HeaderSizeHeight)
        {

            // An axis that is not tracked gets 0 as its value, so its cell comes from get_point on
            // 0. The bars are drawn before the rectangle, which is painted over them with the same
            // colour and 2-pixel pen.
            Rectangle rect = GetCursorRect(offsetY == 1 ? xdata : 0, offsetX == 1 ? ydata : 0,
                selABC, cellsize, HeaderSizeWidth, HeaderSizeHeight);

            DrawCrossBar(gp, offsetY == 1 ? xdata : 0, offsetX == 1 ? ydata : 0, selABC, cellsize,
                offsetY == 1, offsetX == 1, color, HeaderSizeWidth, HeaderSizeHeight);
            using (Pen pen = new Pen(color, 2))
            {
                gp.DrawRectangle(pen, rect);
            }
        }
        private void DrawCrossBar(Graphics gp, decimal xdata, int ydata, int selABC, Size cellsize,
            bool enX, bool enY, Color color, int HeaderSizeWidth, int HeaderSizeHeight)
        {
            //Œð·ˆÊ’u‚ðŽæ“¾
            int cpX = _Hokan.get_point(xdata, _Hokan.LabelX, selABC) - 1;
            int cpY = _Hokan.get_point(ydata, _Hokan.LabelY, selABC) - 1;
            //Œð·ˆÊ’uŠO‚ÌêŠ‚Éscx¨´²ÝÉ‚È‚Á‚Ä‚µ‚Ü‚¤‚Ì‚Å’²®‚·‚é
            if (xdata > _Hokan.LabelX[selABC, cpX + 1])
            {
                xdata = _Hokan.LabelX[selABC, cpX + 1];
            }
            else if (xdata < _Hokan.LabelX[selABC, cpX])
            {
                xdata = _Hokan.LabelX[selABC, cpX];
            }
            if (ydata > _Hokan.LabelY[selABC, cpY + 1])
            {
                ydata = _Hokan.LabelY[selABC, cpY + 1];
            }
            else if (ydata < _Hokan.LabelY[selABC, cpY])
            {
                ydata = _Hokan.LabelY[selABC, cpY];
            }

            double dataX = 0;
            double dataY = 0;
            // dataX is the position within the span on a 0 to 10 scale. A span of zero width
            // leaves it at 0 instead of dividing by zero.
            if (_Hokan.LabelX[selABC, cpX + 1] - _Hokan.LabelX[selABC, cpX] != 0)
                dataX = ((double)(xdata - _Hokan.LabelX[selABC, cpX]) * 10 / (_Hokan.LabelX[selABC, cpX + 1] - _Hokan.LabelX[selABC, cpX]));

            if (_Hokan.LabelY[selABC, cpY + 1] - _Hokan.LabelY[selABC, cpY] != 0)
                dataY = ((double)(ydata - _Hokan.LabelY[selABC, cpY]) * 10 / (_Hokan.LabelY[selABC, cpY + 1] - _Hokan.LabelY[selABC, cpY]));

            

            double sftX = (cellsize.Width * dataX) / 10;
            double sftY = (cellsize.Height * dataY) / 10;


            // The bar sits at the centre of cell cpX plus that fraction of a cell. Labels 100 and
            // 200, xdata 150, Width 40, cpX 2 and header 30 give sftX 20 and a base of 130, so x
            // is 150, halfway between the centres of cells 2 and 3.
            double xbaseedgeleft = (cpX) * cellsize.Width + cellsize.Width / 2.0 + HeaderSizeWidth;
            double ybaseedgetop = (cpY) * cellsize.Height + cellsize.Height / 2.0 + HeaderSizeHeight;
 
            int ytopedge = cpY * cellsize.Height + HeaderSizeHeight;
            // Bars span two cells when both axes are tracked, matching the doubled rectangle, and
            // one cell otherwise. Each starts at the edge of cell cpY or cpX.
            int xedgeyw = enX && enY ? ytopedge + cellsize.Height * 2 : ytopedge + cellsize.Height;
            int xleftedge = cpX * cellsize.Width + HeaderSizeWidth;
            int yleftedge = enX && enY ? xleftedge + cellsize.Width * 2 : xleftedge + cellsize.Width;

            // sftX and the base are truncated to int separately, so the bar can land a pixel left
            // of the rounded sum.
            Point xTopEdge = new Point((int)sftX + (int)xbaseedgeleft, ytopedge);      
            Point xBottomEdge = new Point((int)sftX + (int)xbaseedgeleft, xedgeyw);       
            Point yLeftEdge = new Point(xleftedge, (int)sftY + (int)ybaseedgetop);    
            Point yRightEdge = new Point(yleftedge, (int)sftY + (int)ybaseedgetop);


            using (Pen pen = new Pen(color, 2))
            {
                if(enX)gp.DrawLine(pen, xTopEdge, xBottomEdge);
                if(enY)gp.DrawLine(pen, yLeftEdge, yRightEdge);
            }
        }
    }
}
