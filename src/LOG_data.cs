/*
 * Holds one recorded log: a header, per-channel min/max bounds, per-channel sample lists and graph
 * pens. It moves that data between memory, the INIFile settings and a FileControl stream. FileSave
 * writes the header, the counts, the axis and the unit, then each channel's min, max and samples,
 * and FileRead must read them back in exactly that order. FileSave_txt instead exports the samples
 * as tab-separated text under a localized column row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace EasyWriter_6
{
    internal class LOG_data
    {
        public tag_Headder              Headder     = new tag_Headder();
        /// <summary>
        /// Channel count; the min, max and sample loops run to it, so LogMin, LogMax and LogList
        /// need at least this many entries before saving.
        /// </summary>
        public short                    LogMember;     //何個のLogの
        public List<short>              LogMin      = new List<short>();      //Axis_xの中での最小
        public List<short>              LogMax      = new List<short>();      //Axis_xの中での最大
        public int                      LogSize;        //大きさ
        public int                      SampleTime;
        public int                      Axis_X;         //0:REV 1:SPEED
        public short                    Unit;           //0:PSI,1:BAR,2:KPA
        public List<List<short>>        LogList = new List<List<short>>();
        public List<Pen>                GraphPens = new List<Pen>();

        public void LoadMinMax()
        {
            // Only when INIFile reports its log settings are initialised; otherwise the current
            // values stay.
            if (INIFile.GetLogInitEnd() == true)
            {
                // New lists are built, so inserts or removals here leave INIFile's lists alone,
                // though the Pen objects themselves are shared.
                LogMin      = new List<short>(INIFile.LogMin);
                LogMax      = new List<short>(INIFile.LogMax);
                Unit        = INIFile.Unit;
                Axis_X      = INIFile.Axis_X;
                GraphPens   = new List<Pen>(INIFile.GraphPens);
            }
        }
        public void SaveMinMax()
        {
            INIFile.LogMin      = new List<short>(LogMin);
            INIFile.LogMax      = new List<short>(LogMax);
            INIFile.GraphPens   = new List<Pen>(GraphPens);
            INIFile.Unit        = Unit;
            INIFile.Axis_X      = Axis_X;
        }
        private bool AddLogList(List<short> list, int index)
        {
            // Insert accepts index equal to Count as an append; a larger index returns false
            // instead of throwing.
            if (LogList.Count < index) return false;
            LogList.Insert(index, list);
            return true;
        }
        private void AddMinMax(int index, short min, short max)
        {
            LogMin.Insert(index, min);
            LogMax.Insert(index, max);
        }
        private short GetMin(int index)
        {
            return LogMin[index];
        }
        private short GetMax(int index)
        {
            return LogMax[index];
        }
        /// <summary>
        /// Writes only the first LogMember sample lists in channel order, with no header or bounds.
        /// </summary>
        private bool SaveTemp(FileControl fc,List<List<short>> list, int offset)
        {
            for (int i = 0; i < LogMember; i++)
			{
                if (fc.WriteList16bit(0, list[i]) == false) return false;
            }
            return true;
        }

        public bool FileSave(FileControl fc, int offset)
        {
            // This order defines the binary layout: header, Int16 channel count, Int32 size,
            // sample time and axis, Int16 unit, then min, max and samples for each channel.
            if (Headder.FileSave(fc, offset) == false) return false;
            if (fc.WriteInt16(0, LogMember) == false) return false;
            if (fc.WriteInt32(0, LogSize) == false) return false;       //サンプリング数
            if (fc.WriteInt32(0, SampleTime) == false) return false;
            if (fc.WriteInt32(0, Axis_X) == false) return false;
            if (fc.WriteInt16(0, Unit) == false) return false;

            for (int i = 0; i < LogMember; i++)
            {
                if (fc.WriteInt16(0, LogMin[i]) == false) return false;
                if (fc.WriteInt16(0, LogMax[i]) == false) return false;
                // FileRead reads back exactly LogSize values per channel, so each list's length
                // should equal LogSize.
                if (fc.WriteList16bit(0, LogList[i]) == false) return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one text row for sample LineNum; the first column is LineNum divided by 10, so
        /// row 25 prints 2.5. At least seven channels are required.
        /// </summary>
        private string _1Line(int LineNum)
        {
            // Time, boost and peak get one decimal place; the other columns are printed as
            // integers.
            string txt = "{0:0.0}\t{1:0.0}\t{2:0.0}\t{3:0}\t{4:0}\t{5:0}\t{6:0}\t{7:0}\r\n";

            return String.Format(txt, (double)LineNum / 10,
                LogList[0][LineNum],    //Boost
                LogList[1][LineNum],    //Peak
                LogList[2][LineNum],    //x軸
                LogList[3][LineNum],    //Throttle
                LogList[4][LineNum],    //BstCor
                LogList[5][LineNum],    //OFCor
                LogList[6][LineNum]);   //Check
        }

        public bool FileSave_txt(FileControl fc, int offset)
        {
            // The version is stored times 100, so a value of 600 prints as 6.00.
            if (fc.WriteString(0, "Recorded by EasyWriter for EVC6 Ver" + String.Format("{0,0:F2}", INIFile.EW6VER / 100d) + "\r\n") == false) return false;
            if (fc.WriteString(0, "Date: " + Headder.Date.Tostring() + " " + Headder.Time.Tostring() + "\r\n") == false) return false;

            // Index 1 selects English message strings for an English UI culture, and 0 selects the
            // other language.
            int lang = System.Threading.Thread.CurrentThread.CurrentUICulture.Name == EVC6Language.EN ? 1 : 0;
            string collum =
                    EVC6Language.mes_time[lang] + "\t" + 
                    EVC6Language.mes_boost[lang] + "\t" + 
                    EVC6Language.mes_peak[lang] + "\t" + 
                    (Axis_X == 0 ? EVC6Language.mes_rev[lang] : EVC6Language.mes_speed[lang]) + "\t" +
                    EVC6Language.mes_throttle[lang] + "\t" +
                    EVC6Language.mes_bstcor[lang] + "\t" +
                    EVC6Language.mes_ofcor[lang] + "\t" +
                    EVC6Language.mes_mark[lang] + "\r\n";
            // The English header is written as ASCII, and any other language uses code page 932
            // (Shift-JIS) so Japanese labels encode.
            if(lang == 1)
            {
                if (fc.WriteBytes(0, System.Text.Encoding.ASCII.GetBytes(collum)) == false) return false;
            }
            else
            {
                if (fc.WriteBytes(0, System.Text.Encoding.GetEncoding(932).GetBytes(collum)) == false) return false;
            }
            
            // The row count comes from channel 0's length.
            for (int i = 0; i < LogList[0].Count; i++)
            {
                if (fc.WriteString(0, _1Line(i)) == false) return false;
            }
            return true;
        }
        public bool CheckHeader(FileControl fc)
        {
            // Rewinding before and after lets a header probe leave the stream at its start for a
            // later full read.
            fc.SetNowPosition(0);
            bool rt = Headder.FileLoad(fc, 0);
            fc.SetNowPosition(0);
            return rt;
        }

        public bool FileRead(FileControl fc, int offset)
        {
            int i, j;
            // Each read returns -1 on failure, which aborts the whole load with false.
            if (Headder.FileLoad(fc, offset) == false) return false;

            if ((i = fc.ReadInt16(0)) == -1) return false;
            LogMember = (short)i;
            if ((i = fc.ReadInt32(0)) == -1) return false;
            LogSize = i;
            if ((i = fc.ReadInt32(0)) == -1) return false;
            SampleTime = i;
            if ((i = fc.ReadInt32(0)) == -1) return false;
            Axis_X = i;
            if ((i = fc.ReadInt16(0)) == -1) return false;
            Unit = (short)i;
            // Bounds are cleared and refilled by index, but LogList is only appended to, so
            // channels line up only when it starts empty.
            LogMin.Clear();
            LogMax.Clear();
            for (i = 0; i < LogMember; i++)
            {
                int min;
                if ((min = fc.ReadInt16(0)) == -1) return false;  //LogMin read
                if ((j = fc.ReadInt16(0)) == -1) return false;  //LogMAx read
                AddMinMax(i, (short)min, (short)j);
                LogList.Add(new List<short>());

                // Reads LogSize samples for this channel, matching the count FileSave wrote.
                for (int c = 0; c < LogSize; c++)
                {
                    if ((j = fc.ReadInt16(0)) == -1) return false;
                    LogList[i].Add((short)j);
                }
            }
            return true;
        }
    }
}
