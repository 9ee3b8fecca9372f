/*
 * Wraps SerialPort so that opening, closing, reading and writing report failure through return
 * values instead of exceptions. OpenCOM calls the Open below, which saves the port's stream in
 * SafeBaseStream, and then sets userOpen. CloseCOM clears userOpen after a successful close, and
 * Dispose closes the saved stream when userOpen is set but the port reports closed. ReadData and
 * WriteData move bytes only while the port is open, and GetCOMName lists port names taken from
 * WMI_FT232R_ID.
 */
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class COM_PORT : SerialPort
    {
        /// <summary>
        /// Set by OpenCOM after a successful open and cleared by CloseCOM or Dispose; a failed
        /// close leaves it set.
        /// </summary>
        private bool userOpen;
        /// <summary>
        /// Stream captured after each base.Open so that Dispose can still close it once IsOpen is
        /// false.
        /// </summary>
        private System.IO.Stream SafeBaseStream;

        /// <summary>
        /// Declared with new, so it hides SerialPort.Open only for calls made through a COM_PORT
        /// reference, as in OpenCOM. If userOpen is still set, control first goes through
        /// Dispose(true).
        /// </summary>
        public new void Open()
        {
            if (userOpen)
                Dispose(true);

            base.Open();
            SafeBaseStream = this.BaseStream;
        }

        /// <summary>
        /// userOpen is cleared before the close, and any exception from the close is ignored; the
        /// base disposal runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (userOpen && !this.IsOpen)
            {
                userOpen = false;
                if (disposing)
                {
                    try
                    {
                        SafeBaseStream.Close();
                    }
                    catch { }
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// COMportを開く
        /// </summary>
        /// <returns>true:成功, false:失敗</returns>
        public bool OpenCOM(bool message = false)
        {
            if (this.IsOpen != true)
            {
                try
                {
                    this.Open();
                    userOpen = true;
                }
                catch
                {
                    // Japanese text when EVC6Language.Language is 0, English otherwise.
                    MessageBox.Show((EVC6Language.Language == 0)?(this.PortName + "が開けませんでした。"):(@"Can't open " + this.PortName));
                    return false;
                }
            }

            // A port that is already open also counts as success.
            return true;
        }

        /// <summary>
        /// COMportを閉じる
        /// </summary>
        /// <returns>true:成功, false:失敗</returns>
        public bool CloseCOM(bool message = false)
        {
            // A port that is already closed returns true without touching userOpen.
            if (this.IsOpen == true)
            {
                try
                {
                    this.Close();
                    userOpen = false;
                }
                catch
                {
                    // COMポートのクローズ失敗
                    if (message)
                    {
                        MessageBox.Show((EVC6Language.Language == 0) ? (this.PortName + "を閉じることができませんでした。") : (@"Can't close " + this.PortName));
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// ダウンロードケーブルのCOMポート番号を取得する
        /// </summary>
        /// <returns>string配列</returns>
        public string[] GetCOMName()
        {
            WMI_FT232R_ID FT232 = new WMI_FT232R_ID();
            WMI_FT232R_ID.FT232_ID[] ID = FT232.Get_FT232R_ID();

            // One name per entry, in the same order; no entries give an empty array.
            int length = ID.GetLength(0);
            string[] COMname = new string[length];

            for (int i = 0; i < length; i++)
            {
                COMname[i] = ID[i].PortNumber;
            }

            return COMname;
        }

        /// <summary>
        /// ボーレート設定
        /// </summary>
        /// <param name="Baud">ボーレート</param>
        public void SetBaudLate(int Baud)
        {
            try
            {
                // An exception from the setter is swallowed, so the caller gets no sign that the
                // rate was refused.
                this.BaudRate = Baud;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 読込バッファクリア
        /// </summary>
        public void ClearReadBuffer()
        {
            // Nothing happens on a closed port, and errors from discarding are ignored.
            if (this.IsOpen == true)
            {
                try
                {
                    this.DiscardInBuffer();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 書込バッファクリア
        /// </summary>
        public void ClearWriteBuffer()
        {
            if (this.IsOpen == true)
            {
                try
                {
                    this.DiscardOutBuffer();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// COMポートからデータ読込
        /// </summary>
        /// <param name="offset">オフセット</param>
        /// <param name="length">読込長さ</param>
        /// <returns>エラー時は先頭が0</returns>
        public byte[] ReadData(int offset, int length)
        {
            // The array starts zero-filled. On a timeout or a closed port, all bytes are 0.
            byte[] recvData = new byte[length];

            if (this.IsOpen == true)
            {
                try
                {
                    // Read can return fewer bytes than requested, so it is called until all have
                    // come.
                    for (int done = 0; done < length; )
                    {
                        done += this.Read(recvData, done, length - done);
                    }
                }
                catch
                {
                    // タイムアウト時
                    System.Array.Clear(recvData, 0, length);
                }
            }
            else
            {
                recvData.Initialize();
            }

            return recvData;
        }

        /// <summary>
        /// COMポートへデータ送信
        /// </summary>
        /// <param name="data">データ配列</param>
        /// <param name="offset">オフセット</param>
        /// <param name="length">送信長さ</param>
        /// <returns>true:成功, false:失敗</returns>
        public bool WriteData(byte[] data, int offset, int length)
        {
            // Returns false both on a closed port and when Write throws, for example on a write
            // timeout.
            if (this.IsOpen == true)
            {
                try
                {
                    this.Write(data, offset, length);
                }
                catch
                {
                    // タイムアウト
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

    }
}
