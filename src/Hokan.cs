namespace EasyWriter_6
{
    /// <summary>
    /// 補間: the axis points of maps A/B/C that the map cursor moves between. LabelX holds the
    /// rpm or speed axis, LabelY the throttle axis, 5 points each (10 on the 10x10 map).
    /// </summary>
    public class Hokan
    {
        public int[,] LabelX;
        public int[,] LabelY;

        public Hokan(bool pro)
        {
            LabelX = new int[3, pro ? 10 : 5];
            LabelY = new int[3, pro ? 10 : 5];
        }

        /// <summary>
        /// The 1-based interval of labels[map, ...] that holds value: 1 is between the first and
        /// the second point. A value below the first point gives 1, above the last the last
        /// interval.
        /// </summary>
        public int get_point(decimal value, int[,] labels, int map)
        {
            int i;
            for (i = 1; i < labels.GetLength(1) - 1; i++)
            {
                if (value < labels[map, i])
                {
                    break;
                }
            }
            return i;
        }
    }
}
