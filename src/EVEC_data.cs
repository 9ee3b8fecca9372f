/*
 * Reads and writes settings files in two formats. An EVC6 record is a 20-byte header (file-type
 * constant, version, header size, date, time), then the setting bytes from Data_Class, then a
 * 512-byte UTF-16 comment block. When EVC6_V2_Set is true, a 'V2' marker and the 10x10 map follow.
 * FileLoad_EVC6 reads the same layout back and skips the header by its stored size. FileLoad_EVC5
 * turns an older layout, a Shift_JIS comment and 250 raw bytes, into the same Data_Class settings.
 * Each method returns false as soon as a read or write fails, and values already assigned stay in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace EasyWriter_6
{
    /// <summary>
    /// EVC6ファイル  入出力用クラス
    /// タグ情報を扱うクラスを定義
    /// </summary>
    class tag_date
    {
        /// <summary>
        /// Byte count this tag takes on disk, used by tag_Headder to size the header. Only the
        /// parameterless constructor sets it to 6; objects built with the three-argument
        /// constructor keep 0.
        /// </summary>
        private Int16 Size;//サイズ情報
        public Int16 Year;//年
        public Int16 Month;//月
        public Int16 Day;//日

        public tag_date()
        {
            RefleshDate();     
            SetSize(6);
        }
        public string Tostring()
        {
            return Convert.ToString(Year) + "/" + Convert.ToString(Month) + "/" + Convert.ToString(Day);

        }
        private void SetSize(int size)
        {
            Size = (Int16)size;
        }
        public int GetSize()
        {
            return Size;
        }
        public tag_date(int Y, int M, int D)
        {
            SetDate(Y, M, D);
        }
        //PC時刻から年月日を更新
        public void RefleshDate()
        {
            System.DateTime nowTime = System.DateTime.Today;
            Year = (Int16)nowTime.Year;
            Month = (Int16)nowTime.Month;
            Day = (Int16)nowTime.Day;
        }
        //年月日を指定して更新
        public void SetDate(int Y, int M, int D)
        {
            Year = (Int16)Y;
            Month = (Int16)M;
            Day = (Int16)D;
        }
        //１行書き込み
        public bool FileSave(FileControl FC,int offset)
        {
            //年書き込み
            if (!FC.WriteInt16(offset, Year))
                return false;

            //月書き込み
            if (!FC.WriteInt16(0, Month))
                return false;

            //日書き込み
            if (!FC.WriteInt16(0, Day))
                return false;

            return true;
        }
        //１行読み込み
        public bool FileLoad(FileControl FC,int offset)
        {
            // Only the first read uses the caller's offset; the next two pass 0 and follow on from
            // it. The checks treat -1 as a failed read, so a stored field whose value is -1 is
            // rejected too, and fields already read keep their new values on failure.
            Year = (Int16)FC.ReadInt16(offset);
            Month = (Int16)FC.ReadInt16(0);
            Day = (Int16)FC.ReadInt16(0);
            if (Year == -1 ||
                Month == -1 ||
                Day == -1)
                return false;

            return true;
        }

    }
    class tag_time
    {
         private Int16 Size;//サイズ
         public Int16 Hour;//時
         public Int16 Min;//分
         public Int16 Sec;//秒
         public string Tostring()
         {
             return Convert.ToString(Hour) + ":" + Convert.ToString(Min) + ":" + Convert.ToString(Sec);
         }
        public tag_time()
        {
            RefleshTime();
            SetSize(6);
        }
        private void SetSize(int size)
        {
            Size = (Int16)size;
        }
        public int GetSize()
        {
            return Size;
        }
        public tag_time(int H, int M, int S)
        {
            SetTime(H, M, S);
        }
        //時刻を再読み込み
        public void RefleshTime()
        {
            System.DateTime nowTime = System.DateTime.Now;
            Hour = (Int16)nowTime.Hour;
            Min = (Int16)nowTime.Minute;
            Sec = (Int16)nowTime.Second;
        }
        //時分秒を指定して更新
        public void SetTime(int H, int M, int S)
        {
            Hour = (Int16)H;
            Min = (Int16)M;
            Sec = (Int16)S;
        }

        //1行書込み
        public bool FileSave(FileControl FC, int offset)
        {
            if (!FC.WriteInt16(offset, Hour))
                return false;
            if (!FC.WriteInt16(0, Min))
                return false;
            if (!FC.WriteInt16(0, Sec))
                return false;
            return true;
        }
        //ファイル読込
        public bool FileLoad(FileControl FC, int offset)
        {
            // Same layout and -1 rule as tag_date.FileLoad: hour, minute and second as three
            // 16-bit values.
            Hour = (Int16)FC.ReadInt16(offset);
            Min = (Int16)FC.ReadInt16(0);
            Sec = (Int16)FC.ReadInt16(0);
            if (Hour == -1 ||
                Min == -1 ||
                Sec == -1)
                return false;
            return true;
        }

    }
    class tag_Headder
    {
        /// <summary>
        /// FileLoad checks against the same constant; FileSave writes the constant directly, not
        /// this field.
        /// </summary>
        public uint FileType = 0x36565745;
        private UInt16 EW_Ver;
        private UInt16 Headder_Size;

        public tag_date Date = new tag_date();
        public tag_time Time = new tag_time();

        public tag_Headder()
        {
            // Headder_Size becomes 4+2+2+6+6 = 20 with the default date and time tags.
            EW_Ver = 1000;
            Headder_Size = 0;
            SetHeadderSize(4 +  //FileTypeのサイズ
                           2 +  //EW_Verのサイズ
                           2 +  //Headder_Sizeのサイズ
                           Date.GetSize() + //Dateのサイズ
                           Time.GetSize()); //Timeのサイズ

        }

        private void SetHeadderSize(int size)
        {
            Headder_Size = (UInt16)size;
        }
        public UInt16 GetHeadderSize()
        {
            return Headder_Size;
        }

        //ファイルに書き込み
        public bool FileSave(FileControl FC, int offset)
        {
            //ファイルタイプ
            if (!FC.WriteInt32(offset, 0x36565745))
                return false;
            
            //EasyWriterのVerを記入
            if (!FC.WriteInt16(0, 1000))
                return false;

            //ヘッダーサイズを記入
            if (!FC.WriteInt16(0, (Int16)Headder_Size))
                return false;

            //日付を書き込み
            if (!Date.FileSave(FC, 0))
                return false;

            //時刻を書き込み
            if (!Time.FileSave(FC, 0))
                return false;

            // Writes 20 bytes in all: the fixed type and version values, then Headder_Size, then
            // the date and time tags. A loaded header with a different version is therefore saved
            // back as 1000.
            return true;
        }

        //ファイルから読み込み
        public bool FileLoad(FileControl FC, int offset)
        {
            // Seeks to offset and also passes it to the first read; a type mismatch returns false
            // before anything else is read.
            FC.Seek(offset);
            FileType = (UInt32)FC.ReadInt32(offset);
            if (FileType != 0x36565745)
                return false;


            //EasyWriterのVerを読み出し
            int data = FC.ReadInt16(0);
            if (data == -1)
                return false;
            EW_Ver = (UInt16)data;

            //ヘッダーサイズを読み出し
            data = FC.ReadInt16(0);
            if (data == -1)
                return false;
            Headder_Size = (UInt16)data;

            //日付を読み出し
            if (!Date.FileLoad(FC, 0))
                return false;

            //時刻を読み出し
            if (!Time.FileLoad(FC, 0))
                return false;
            return true;
        }



    }

    public class EVC_data
    {
        private tag_Headder Headder = new tag_Headder();
        public Data_Class SetData = new Data_Class();
        public String Comment = "";
        public bool EVC6_V2_Set;

        //初期設定
        public EVC_data()
        {

        }

        ~EVC_data()
        {
            
        }
        //ファイルに1セット書き込み
        public bool FileSave(FileControl FC, int offset)
        {
            // The header goes first, and everything after it is written with offset 0, continuing
            // in sequence.
            if (!Headder.FileSave(FC, offset))
                return false;
            // Writes exactly GetSettingSize bytes, the same count FileLoad_EVC6 reads back.
            for (UInt32 i = 0; i < Data_Class.GetSettingSize(); i++)
                if (!FC.WriteByte(0, SetData.setting_data[i])) return false;

            //512Byteまで後付
            int cnt = 512 - Comment.Length * 2;//残りのCommentデータ数
            // Encoding.Unicode is UTF-16 little-endian at two bytes per char, so cnt pads the
            // block to 512: the comment "abc" gives 6 text bytes and 506 zeros. A comment longer
            // than 256 chars makes cnt negative, the padding loop is skipped and the block grows
            // past 512 bytes. A comment of exactly 256 chars leaves no zero char for FileLoad_EVC6
            // to find.
            Byte[] ByteArray = System.Text.Encoding.Unicode.GetBytes(Comment);
            for (int i = 0; i < ByteArray.Length; i++)
            {
                
                if (!FC.WriteByte(0, ByteArray[i])) return false;
            }

            for (int i = 0; i < cnt; i++)
            {
                if (!FC.WriteByte(0, 0)) return false;
            }
            // The V2 extension follows the comment block; FileLoad_EVC6 only looks for it when the
            // file is larger than 1000 bytes.
            if (EVC6_V2_Set)
            {
                if (!FC.WriteByte(0, Convert.ToByte('V'))) return false;
                if (!FC.WriteByte(0, Convert.ToByte('2'))) return false;
                Byte[] map2Array = SetData.setting_data.map2.get_array10x10map();

                for (int i = 0; i < map2Array.GetLength(0); i++)
                {
                    if (!FC.WriteByte(0, map2Array[i])) return false;
                }
                
                
                
            }
            return true;
        }

        public bool FileLoad_EVC6(FileControl fc, int offset)
        {
            if (!Headder.FileLoad(fc, offset))
            {
                return false;
            }
            // Jumps to the stored header size, not offset plus that size, so the setting bytes are
            // taken from just past a header at the start of the file.
            fc.SetNowPosition(Headder.GetHeadderSize());
            for (UInt32 i = 0; i < Data_Class.GetSettingSize(); i++)
            {
                int data = fc.ReadByte(0);
                if (data == -1)
                {
                    return false;
                }
                else
                {
                    SetData.setting_data[i] = (byte)data;
                }
                
            }

            byte[] commnetArray = new byte[512];
            
            
            for (int i = 0; i < 512; i++)
            {
                int data = fc.ReadByte(0);
                if (data == -1)
                {
                    return false;
                }
                else
                {
                    commnetArray[i] = (byte)(data & 0xff);
                }

            }
            // Decodes all 512 bytes as UTF-16 and keeps the text before the first '\0'. If there
            // is no zero char, IndexOf gives -1, Remove throws ArgumentOutOfRangeException and the
            // load fails.
            string commnetStr = System.Text.Encoding.Unicode.GetString(commnetArray);
            try
            {
                Comment = commnetStr.Remove(commnetStr.IndexOf('\0'));
            }
            catch (ArgumentOutOfRangeException e)
            {
                return false;
            }
            
            //ファイルサイズが1000より大きければEVC6_Ver2
            if (fc.GetFileSize() > 1000)
            {
                //2Byteデータを読み込む。
                int data = fc.ReadByte(0);
                // Reached only when the file is over 1000 bytes; for smaller files EVC6_V2_Set
                // keeps the value it had before the call.
                if (data == -1)
                {
                    return false;
                }
                char word1 = Convert.ToChar(data & 0xff);
                data = fc.ReadByte(0);
                if (data == -1)
                {
                    return false;
                }
                char word2 = Convert.ToChar(data & 0xff);

                //EVC6Ver2のシンボルと比較
                EVC6_V2_Set = (word1 == 'V' && word2 == '2');

                // A large file without the 'V2' marker is rejected, even though the header,
                // settings and comment are already loaded.
                if (!EVC6_V2_Set)//EVC6_V2シンボル(V2)がなければ
                {
                    return false;
                }


                // Reads Map10x10Size bytes and hands them to set_10x10map starting at index 0.
                byte[] map10x10 = new Byte[Data_Class.setting.Map10x10Size];
                for (int i = 0; i < map10x10.GetLength(0); i++)
                {
                    data = fc.ReadByte(0);
                    if (data == -1)
                    {
                        return false;
                    }
                    map10x10[i] = (byte)(data & 0xff);
                }
                SetData.setting_data.map2.set_10x10map(map10x10, 0);

            }


            return true;
        }

        public bool FileLoad_EVC5(FileControl fc, int offset)
        {
            // EVC5 layout, read from position 0: 255 comment bytes, one skipped byte, then 250
            // bytes loaded through the EVC5_data indexer.
            byte[] data = new byte[255];

            EVC5_data evc5 = new EVC5_data();
            fc.SetNowPosition(0);
            for (int i = 0; i < 255; i++) //文字列読み込み
            {
                int tmpdata = fc.ReadByte(0);
                if (tmpdata == -1)
                {
                    return false;
                }
                else
                {
                    data[i] = (byte)tmpdata;
                }
            }
            // Shift_JIS decoding keeps trailing zero bytes as '\0' chars, unlike FileLoad_EVC6,
            // which cuts the comment at the first one.
            Comment = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data);//文字列に変換
            fc.ReadByte(0);
            
            for (UInt32 i = 0; i < 250; i++)
            {
                int tmpdata = fc.ReadByte(0);
                if(tmpdata == -1)
                {
                    return false;
                }
                evc5[i] = (byte)tmpdata;
            }
            // Rejects files whose stored version lies outside 1000 to 1150 inclusive.
            if (evc5.EW_Ver < 1000 || evc5.EW_Ver > 1150)
            {
                return false;
            }
            // Settings are reset first, so anything OverWriteToEVC6 leaves alone starts from the
            // init_setting values; the date and time are then copied from the EVC5 record.
            SetData.setting_data.init_setting();
            SetData = evc5.OverWriteToEVC6(SetData);
            Headder.Date.Year = (Int16)evc5.FileYear;
            Headder.Date.Month = (Int16)evc5.FileMonth;
            Headder.Date.Day = (Int16)evc5.FileDay;
            Headder.Time.Hour = (Int16)evc5.FileHour;
            Headder.Time.Min = (Int16)evc5.FileMin;
            Headder.Time.Sec = (Int16)evc5.FileSec;
            return true;
        }


    }
}
