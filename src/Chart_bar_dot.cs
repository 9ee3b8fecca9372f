/*
 * Round child marker of a Chart_bar that the user drags to edit one value. A left press records
 * the grab point. Each move shifts the control by the mouse delta along the axes Way allows, only
 * vertically by default, and reports the new location to the parent's PointtoInt with write false.
 * Releasing the button reports it once more with write true. The ellipse is not repainted while a
 * drag is under way.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class Chart_bar_dot : Control
    {
        enum dot_way
        {
            _free,_X,_Y
        }

        private dot_way Way = dot_way._Y;
        private bool NowDrag = false;
        private Point StartPoint = new Point(0, 0);
        private int id;
        private Color color = Color.Red;
        
        Chart_bar cb;

        public Chart_bar_dot()
        {
            OnCreateControl();
        }

        /// <summary>
        /// Parent is set before the cast, and the cast needs it to be a Chart_bar; the dot starts
        /// hidden, and id is the column index PointtoInt receives.
        /// </summary>
        public Chart_bar_dot(Control parent, Size size, Point location, Color c, int _id)
        {
            OnCreateControl();
            Size = size;
            color = c;
            Parent = parent;
            Location = location;
            Visible = false;
            id = _id;

            cb = (Chart_bar)Parent;
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                NowDrag = true;
                StartPoint = e.Location;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                NowDrag = false;
                cb.PointtoInt(Location, id, true);
            }

            Draw();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point nowPoint = new Point(
                e.Location.X,
                e.Location.Y);

            if (NowDrag)
            {
                // e.Location is relative to the dot, which moves with each step, so adding the
                // current point minus StartPoint keeps the grab point under the cursor. Grabbed at
                // (4, 6) and now at (4, 9), the dot moves down 3.
                Point newLocation = new Point(
                    Location.X + (Way == dot_way._free || Way ==   dot_way._X ? nowPoint.X - StartPoint.X : 0),
                    Location.Y + (Way == dot_way._free || Way == dot_way._Y ? nowPoint.Y - StartPoint.Y : 0));

                Location = newLocation;
                cb.PointtoInt(Location, id, false);
            }
        }

        private void Draw()
        {
            if (FindForm() != null)
            {
                if (NowDrag == false)//スピードアップ
                {
                    Graphics gp = CreateGraphics();
                    if (gp != null)
                    {
                        using (SolidBrush brush = new SolidBrush(color))
                        {
                            gp.FillEllipse(brush, ClientRectangle);
                        }
                    }
                    gp.Dispose();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw();
        }
    }
}
