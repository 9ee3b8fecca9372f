using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace EasyWriter_6
{
    static class Program
    {
        ///<summary> mutexオブジェクト </summary>
        static Mutex mutex = new Mutex(false, "EW6"); // At least one unique string value

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // INIファイルの読み込み
            if (INIFile.EW6_Installer)
            {
                // An installed copy reads its INI from the common application data folder.
                // Otherwise it reads from the working directory.
                INIFile.Read(INIFile.GetFileSystemPath(Environment.SpecialFolder.CommonApplicationData) + @"\EW_6.ini");
            }
            else
            {
                INIFile.Read(Directory.GetCurrentDirectory() + @"\EW_6.ini");
            }

            // アドレステーブル(EW_6.adr)の読み込み。無ければ初期値で作成
            new AddrFile();

            // 言語指定
            EVC6Language.SetCulture((INIFile.LNG_INDEX == 0) ? EVC6Language.JP : EVC6Language.EN);

            // 1回限りの起動とするチェック用のMutex
            if (!mutex.WaitOne(0, false)) // Only proceed if you can get a lock on the mutex
            {
                MessageBox.Show("多重起動はできません。");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
            mutex.ReleaseMutex();
        }
    }

}
