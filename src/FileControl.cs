/*
 * Wraps one FileStream, fp, for little-endian binary reads and writes at positions relative to the
 * current file pointer. SetFileStream must succeed before anything else. The read and write
 * methods check fp for null and then report failure, while GetFileSize, GetNowPosition,
 * SetNowPosition and Seek use fp directly. Each read or write first adds its offset to fp.Position
 * and then advances the pointer by the bytes it moved, so calls with offset 0 walk the file in
 * sequence. Reads return -1, or an empty string, on failure, and writes return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class FileControl
    {
        /// <summary>
        /// Set only by a successful SetFileStream and null until then. CloseFileStream closes it
        /// but leaves the reference in place.
        /// </summary>
        private FileStream fp;

        /// <summary>
        /// FileStreamを閉じてからインスタンスを閉じる
        /// </summary>
        ~FileControl()
        {
            // Runs on the finalizer thread whenever the object is collected, so the file is not
            // released at any set time. Call CloseFileStream directly to release it.
            CloseFileStream();
        }

        /// <summary>
        /// ファイルサイズを取得する
        /// </summary>
        /// <returns>ファイルサイズ</returns>
        public long GetFileSize()
        {
            // fp is used without a null check, so this throws if SetFileStream has not succeeded.
            // The same holds for the three pointer methods below.
            return fp.Length;
        }

        /// <summary>
        /// ファイルストリームを閉じる
        /// </summary>
        public void CloseFileStream()
        {
            if (fp == null)
            {
                return;
            }
            // Closing twice is harmless for a FileStream. Because the reference is kept, later
            // reads and writes meet a closed stream rather than the null checks.
            fp.Close();
        }

        /// <summary>
        /// ファイルポインタの位置を取得する
        /// </summary>
        /// <returns></returns>
        public long GetNowPosition()
        {
            return fp.Position;
        }

        /// <summary>
        /// ファイルポインタの位置を設定する
        /// </summary>
        /// <param name="num">ポインタ移動数</param>
        public void SetNowPosition(long num)
        {
            // Absolute position from the start of the file, unlike the relative offsets that the
            // read and write methods take.
            fp.Position = num;
        }

        /// <summary>
        /// ファイルポインタをシークする
        /// </summary>
        /// <param name="offset">相対移動数</param>
        public void Seek(long offset)
        {
            // Moves relative to the current position; a negative offset moves back.
            fp.Seek(offset, SeekOrigin.Current);
        }

        /// <summary>
        /// ファイルストリームのインスタンス化
        /// </summary>
        /// <param name="dir">ファイルディレクトリ</param>
        /// <param name="mode">アクセスモード</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool SetFileStream(string dir, FileMode mode, FileAccess access)
        {
            try
            {
                // On failure fp keeps whatever stream it held before, and a fixed Japanese error
                // box is shown.
                fp = new FileStream(dir, mode, access);
            }
            catch
            {
                MessageBox.Show("ファイル作成エラー");
                return false;
            }

            return true;
        }

        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="dir">ファイルディレクトリ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool Delete(string dir)
        {
            try
            {
                // Works on any path and does not touch fp. File.Delete does not throw for a
                // missing file, so that case returns true.
                File.Delete(dir);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 1バイト読込
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <returns>読込データ</returns>
        public int ReadByte(int offset)
        {
            if(fp == null)
            {
                return -1;
            }

            // This move sits outside the try, so a position before the file start throws to the
            // caller instead of returning -1; every read and write below does the same.
            fp.Position += offset;
            byte[] tmp = new byte[1];
            try
            {
                // Fewer than 1 byte means end of file. A successful result lies in 0 to 255, so -1
                // cannot be mistaken for data.
                if (fp.Read(tmp, 0, 1) < 1) return -1;
            }
            catch
            {
                return -1;
            }

            return tmp[0];
        }

        /// <summary>
        /// 文字列読込
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <param name="MaxLength">最大長さ</param>
        /// <param name="EndByte">終了データ</param>
        /// <returns>読込データ</returns>
        public string ReadString(int offset, int MaxLength, byte EndByte)
        {
            if(fp == null)
            {
                return "";
            }

            fp.Position += offset;
            string str = "";

            // Reads at most MaxLength bytes. The end byte is consumed but not added, and each
            // other byte becomes the char with the same code. Example: bytes 41 42 00 with EndByte
            // 0 give "AB" and leave the pointer after the 00. Reaching MaxLength without the end
            // byte returns the chars read so far.
            for(int i = 0; i < MaxLength; i++)
            {
                int ret = fp.ReadByte();
                if( ret == -1 )
                {
                    // Hitting end of file before the end byte or MaxLength discards the chars
                    // already read.
                    return "";
                }
                else if(ret == EndByte )
                {
                    break;
                }
                else
                {
                    str += (char)ret;
                }
            }

            return str;
        }

        /// <summary>
        /// 16bit読込
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <returns>読込データ</returns>
        public int ReadInt16(int offset)
        {
            if (fp == null)
            {
                return -1;
            }

            fp.Position += offset;
            byte[] tmp = new byte[2];
            try
            {
                if (fp.Read(tmp, 0, 2) < 2) return -1;
            }
            catch
            {
                return -1;
            }

            // Low byte first, read unsigned: bytes 34 12 give 0x1234 = 4660, and the result stays
            // within 0..65535.
            return tmp[0] | tmp[1] << 8;
        }

        /// <summary>
        /// 32bit読込
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <returns>読込データ</returns>
        public int ReadInt32(int offset)
        {
            if (fp == null)
            {
                return -1;
            }

            fp.Position += offset;
            byte[] tmp = new byte[4];
            try
            {
                if (fp.Read(tmp, 0, 4) < 4) return -1;
            }
            catch
            {
                return -1;
            }

            // The result is signed: bytes 78 56 34 12 give 0x12345678, while bytes 00 00 00 80
            // give int.MinValue because byte 3 lands in the sign bit.
            return Convert.ToInt32(tmp[0] | tmp[1] << 8 | tmp[2] << 16 | tmp[3] << 24);
        }

        /// <summary>
        /// 32bit読込
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <returns>読込データ</returns>
        public long ReadUInt32(uint offset)
        {
            if (fp == null)
            {
                return -1;
            }

            fp.Position += offset;
            byte[] tmp = new byte[4];
            try
            {
                if (fp.Read(tmp, 0, 4) < 4) return -1;
            }
            catch
            {
                return -1;
            }

            // The uint cast removes the sign before widening, so bytes FF FF FF FF give 4294967295
            // rather than -1, which leaves -1 for failure. The uint offset can only move forward.
            return Convert.ToInt64((uint)(tmp[0] | tmp[1] << 8 | tmp[2] << 16 | tmp[3] << 24));
        }

        /// <summary>
        /// 64bit読込
        /// </summary>
        /// <param name="offset">オフセットアドレス</param>
        /// <returns>読込データ</returns>
        public long ReadInt64(uint offset)
        {
            if (fp == null)
            {
                return -1;
            }

            fp.Position += offset;
            byte[] tmp = new byte[8];
            try
            {
                if (fp.Read(tmp, 0, 8) < 8) return -1;
            }
            catch
            {
                return -1;
            }

            // Each byte from index 1 on is cast to long before shifting, because an int shift
            // count is taken modulo 32 and an int shifted by 32 would land in the low bits. tmp[0]
            // is widened by the OR.
            return Convert.ToInt64(
                tmp[0] |
                (long)tmp[1] << 8 |
                (long)tmp[2] << 16 |
                (long)tmp[3] << 24 |
                (long)tmp[4] << 32 |
                (long)tmp[5] << 40 |
                (long)tmp[6] << 48 |
                (long)tmp[7] << 56);
        }

        /// <summary>
        /// 1バイト書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="data">書込データ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteByte(int offset, byte data)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;
            byte[] tmp = new byte[1];
            tmp[0] = data;

            try
            {
                fp.Write(tmp,0,1);
            }
            catch
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// バイト配列書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="data">書込データ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteBytes(int offset, byte[] data)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;

            try
            {
                // Writes the whole array from its first element, and the pointer ends after the
                // last byte.
                fp.Write(data, 0, data.Length);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="str">書込文字列</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteString(int offset, string str)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;
            // tmp serves only for its length. Bytes go out one at a time, and no end byte is
            // appended.
            byte[] tmp = new byte[str.Length];

            for (int i = 0; i < tmp.Length; i++)
            {
                try
                {
                    // Convert.ToByte throws for a char above 255, which returns false with the
                    // earlier chars already written. For example, "AB" writes 41 42.
                    fp.WriteByte(Convert.ToByte(str[i]));
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 16bit書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="data">書込データ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteInt16(int offset, Int16 data)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;
            byte[] tmp = new byte[2];
            // Low byte first: 0x1234 writes 34 12, and -2 writes FE FF.
            tmp[0] = (byte)data;
            tmp[1] = (byte)(data >> 8);
            try
            {
                fp.Write(tmp, 0, 2);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 32bit書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="data">書込データ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteInt32(int offset, int data)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;
            byte[] tmp = new byte[4];
            // Same layout as WriteInt16 over four bytes: 0x12345678 writes 78 56 34 12.
            tmp[0] = (byte)data;
            tmp[1] = (byte)(data >> 8);
            tmp[2] = (byte)(data >> 16);
            tmp[3] = (byte)(data >> 24);
            try
            {
                fp.Write(tmp, 0, 4);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 32bit書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="data">書込データ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteUInt32(int offset, uint data)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;
            byte[] tmp = new byte[4];
            // Same byte layout as WriteInt32; only the parameter type differs.
            tmp[0] = (byte)data;
            tmp[1] = (byte)(data >> 8);
            tmp[2] = (byte)(data >> 16);
            tmp[3] = (byte)(data >> 24);
            try
            {
                fp.Write(tmp, 0, 4);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 16bitリスト書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="list">リストデータ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteList16bit(int offset, List<Int16> list)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;
            byte[] tmp = new byte[2];

            // Entries go out back to back, two bytes each, low byte first. The first failing write
            // stops the loop with the earlier entries already written. An empty list only moves
            // the pointer and returns true.
            for (int i = 0; i < list.Count; i++ )
            {
                tmp[0] = (byte)list[i];
                tmp[1] = (byte)(list[i] >> 8);
                try
                {
                    fp.Write(tmp, 0, 2);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 64bit書込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="data">書込データ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteInt64(int offset, long data)
        {
            if (fp == null)
            {
                return false;
            }

            fp.Position += offset;
            byte[] tmp = new byte[8];
            for (int i = 0; i < 8; i++ )
            {
                // Takes the low byte, then shifts. The arithmetic shift fills with sign bits, but
                // only eight bytes are taken, so -1 writes eight FF bytes and 1 writes 01 followed
                // by seven 00.
                tmp[i] = (byte)(data & 0xFF);
                data >>= 8;
            }

            try
            {
                fp.Write(tmp, 0, 8);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
