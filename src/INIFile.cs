/*
 * Keeps the program's options in static fields with defaults, and reads and writes them as
 * KEY=value lines. Read keeps the last value of a repeated key. A FormatException ends the
 * reading, keeping the values set before it. Write always writes the eight basic keys and adds the
 * log keys only when log limits exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace EasyWriter_6
{
    /// <summary>
    /// 初期マップサイズ(新規作成時の設定タブ)
    /// </summary>
    public enum InitialValveMapSize
    {
        /// <summary>
        /// Stored as an int in INI_MAP_SIZE: Map55 is 0, Map1010 is 1.
        /// </summary>
        Map55,
        Map1010,
    }

    /// <summary>
    /// EW_6.ini: the options kept between runs, one "KEY=value" line each. A missing file or key
    /// keeps the default.
    /// </summary>
    public static class INIFile
    {
        /// <summary>
        /// Installed copies keep EW_6.ini and EW_6.adr in the common application-data folder;
        /// this copy keeps them in the working directory.
        /// </summary>
        public static bool EW6_Installer = false;

        /// <summary>
        /// EasyWriterのバージョン(×100)
        /// </summary>
        public static int EW6VER = 100;

        /// <summary>
        /// Write uses these field names as the keys. bool values are written as True or False,
        /// which bool.Parse reads back.
        /// </summary>
        public static int LNG_INDEX = 0;
        public static bool A_SERCH = true;
        public static string LAST_COM = "";
        public static string MANU_NAME = "";
        public static int KISEKI_TYPE = (int)Form1.KisekiType.KISEKI3;
        public static bool CUR_TYPE = true;
        public static int F_TYPE = 10;
        public static int INI_MAP_SIZE = (int)InitialValveMapSize.Map55;

        //ログ表示の設定
        public static List<short> LogMin = new List<short>();
        /// <summary>
        /// Read replaces LogMin, LogMax and GraphPens together, and only when LOG_MIN, LOG_MAX and
        /// LOG_PEN are all present.
        /// </summary>
        public static List<short> LogMax = new List<short>();
        public static List<Pen> GraphPens = new List<Pen>();
        public static short Unit;
        public static int Axis_X;

        public static string GetFileSystemPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }

        /// <summary>
        /// The log settings are there once they were read from the file or kept by a log.
        /// </summary>
        public static bool GetLogInitEnd()
        {
            // Only LogMin is checked, yet Write then writes all five log keys.
            return LogMin.Count > 0;
        }

        public static void Read(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            Dictionary<string, string> ini = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path))
            {
                // eq > 0 skips lines that have no '=' or that start with one. Only the first '='
                // splits the line, so a value may itself contain '='.
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    ini[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            try
            {
                string value;
                if (ini.TryGetValue("LNG_INDEX", out value)) LNG_INDEX = int.Parse(value);
                if (ini.TryGetValue("A_SERCH", out value)) A_SERCH = bool.Parse(value);
                if (ini.TryGetValue("LAST_COM", out value)) LAST_COM = value;
                if (ini.TryGetValue("MANU_NAME", out value)) MANU_NAME = value;
                if (ini.TryGetValue("KISEKI_TYPE", out value)) KISEKI_TYPE = int.Parse(value);
                if (ini.TryGetValue("CUR_TYPE", out value)) CUR_TYPE = bool.Parse(value);
                if (ini.TryGetValue("F_TYPE", out value)) F_TYPE = int.Parse(value);
                if (ini.TryGetValue("INI_MAP_SIZE", out value)) INI_MAP_SIZE = int.Parse(value);
                if (ini.TryGetValue("LOG_MIN", out value) && ini.ContainsKey("LOG_MAX") && ini.ContainsKey("LOG_PEN"))
                {
                    LogMin = ParseList(value);
                    LogMax = ParseList(ini["LOG_MAX"]);
                    GraphPens = new List<Pen>();
                    foreach (string pen in ini["LOG_PEN"].Split(','))
                    {
                        // Colours are stored as signed ARGB ints; for example, -16776961 is
                        // 0xFF0000FF, opaque blue.
                        GraphPens.Add(new Pen(Color.FromArgb(int.Parse(pen))));
                    }
                    Unit = short.Parse(ini["LOG_UNIT"]);
                    Axis_X = int.Parse(ini["LOG_AXIS_X"]);
                }
            }
            catch (FormatException)
            {
                //読めない値は初期値のまま
            }
        }

        public static void Write(string path)
        {
            List<string> lines = new List<string>();
            lines.Add("LNG_INDEX=" + LNG_INDEX);
            lines.Add("A_SERCH=" + A_SERCH);
            lines.Add("LAST_COM=" + LAST_COM);
            lines.Add("MANU_NAME=" + MANU_NAME);
            lines.Add("KISEKI_TYPE=" + KISEKI_TYPE);
            lines.Add("CUR_TYPE=" + CUR_TYPE);
            lines.Add("F_TYPE=" + F_TYPE);
            lines.Add("INI_MAP_SIZE=" + INI_MAP_SIZE);
            if (GetLogInitEnd())
            {
                // string.Join gives text such as "0,100,200", which ParseList splits back into a
                // list.
                lines.Add("LOG_MIN=" + string.Join(",", LogMin));
                lines.Add("LOG_MAX=" + string.Join(",", LogMax));
                lines.Add("LOG_PEN=" + string.Join(",", GraphPens.ConvertAll(p => p.Color.ToArgb())));
                lines.Add("LOG_UNIT=" + Unit);
                lines.Add("LOG_AXIS_X=" + Axis_X);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        private static List<short> ParseList(string value)
        {
            // Example: "10,20" gives [10, 20]. A blank item such as the one in "10,,20" throws
            // FormatException.
            return new List<string>(value.Split(',')).ConvertAll(x => short.Parse(x));
        }
    }
}
