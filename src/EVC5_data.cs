/*
 * Holds a 250-byte EVC5 settings block that is filled byte by byte through the write-only indexer.
 * It exposes the version and file time stored in bytes 0-8, and copies bytes 10-249 over an EVC6
 * settings stream.
 */
using System;

namespace EasyWriter_6
{
    /// <summary>
    /// EVC5ファイル(.EV5)の設定部 250Byte。
    /// 0-1 EW_Ver, 2-3 年, 4 月, 5 日, 6 時, 7 分, 8 秒 (ファイルと同じ下位byteが先)。
    /// 10-249 はEVC6の設定ストリームの同じ位置と同じ並び(設定値、回転数/車速/スロットル表、ブーストマップ)。
    /// EVC5に無い 0-9 の表示設定とオフセットマップ以降はEVC6の値のまま。
    /// </summary>
    public class EVC5_data
    {
        private byte[] data = new byte[250];

        public byte this[UInt32 index]
        {
            set { data[index] = value; }
        }

        /// <summary>
        /// The low byte comes first, so bytes 0x64, 0x00 give 100.
        /// </summary>
        public int EW_Ver { get { return data[0] | data[1] << 8; } }
        public int FileYear { get { return data[2] | data[3] << 8; } }
        public int FileMonth { get { return data[4]; } }
        public int FileDay { get { return data[5]; } }
        public int FileHour { get { return data[6]; } }
        public int FileMin { get { return data[7]; } }
        public int FileSec { get { return data[8]; } }

        /// <summary>
        /// EVC5の設定をEVC6のデータに上書きして返す。
        /// </summary>
        public Data_Class OverWriteToEVC6(Data_Class evc6)
        {
            // Starting at 10 leaves the EVC6 display settings in bytes 0-9 as they were. evc6 is
            // changed in place and is also returned.
            for (UInt32 i = 10; i < data.Length; i++)
            {
                evc6.setting_data[i] = data[i];
            }
            return evc6;
        }
    }
}
