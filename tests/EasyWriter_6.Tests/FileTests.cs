/*
 * Saves and loads setting files, the INI settings and the address table, each in a fresh temporary
 * folder made the working directory. Setting files go through FileControl streams and EVC_data's
 * FileSave, FileLoad_EVC6 and FileLoad_EVC5. The .EV5 file is built byte by byte, so the test
 * fixes its layout of comment, header and settings. INIFile keeps its values in static fields, so
 * the INI test sets them back for the tests that follow.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EasyWriter_6;
using Xunit;

// Tests change the working directory and the INI's static settings: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyWriter_6.Tests
{
    /// <summary>
    /// Setting files (.EV6, .EV5), EW_6.ini and EW_6.adr, each in a folder of its own as the
    /// program's working directory.
    /// </summary>
    public class FileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ew6test_" + Guid.NewGuid().ToString("N"));
        private readonly string olddir = Directory.GetCurrentDirectory();

        public FileTests()
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            // Writes EW_6.adr with default addresses into the new folder; the last test measures
            // that file.
            new AddrFile();
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(olddir);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Round trip through set.EV6. The write stream is closed before the file is opened for
        /// reading, so all bytes are written first.
        /// </summary>
        private static EVC_data SaveAndLoad(EVC_data data)
        {
            FileControl fc = new FileControl();
            fc.SetFileStream("set.EV6", FileMode.Create, FileAccess.Write);
            Assert.True(data.FileSave(fc, 0));
            fc.CloseFileStream();

            EVC_data loaded = new EVC_data();
            fc = new FileControl();
            fc.SetFileStream("set.EV6", FileMode.Open, FileAccess.Read);
            Assert.True(loaded.FileLoad_EVC6(fc, 0));
            fc.CloseFileStream();
            return loaded;
        }

        [Fact]
        public void Ev6FileComesBackByteForByte()
        {
            EVC_data data = new EVC_data();
            data.SetData.setting_data.map.bst[1, 2, 3] = -55;
            data.SetData.setting_data.map.offset[2, 4, 0] = 123;
            data.SetData.setting_data.lock_data = 0x1234;
            data.SetData.setting_data.thr_para[1] = 4321;
            data.Comment = "コメント test";

            EVC_data loaded = SaveAndLoad(data);

            // The settings block is 336 bytes, and the byte comparison below covers all of it.
            Assert.Equal(336, Data_Class.GetSettingSize());
            Assert.Equal(data.SetData.setting_data.ToByteArray(), loaded.SetData.setting_data.ToByteArray());
            Assert.Equal(-55, loaded.SetData.setting_data.map.bst[1, 2, 3]);
            Assert.Equal("コメント test", loaded.Comment);
            // Stays false when it was not set before saving; ProFileKeepsThe10x10Map sets it and
            // gets true back.
            Assert.False(loaded.EVC6_V2_Set);

            // A file that can't be opened: false after the error box, and its FileControl is
            // collected without a stream.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    timer.Stop();
                    f.Close();
                    return;
                }
            };
            timer.Start();
            Assert.False(new FileControl().SetFileStream("missing.EV6", FileMode.Open, FileAccess.Read));
            // Forces the FileControl that got no stream to be collected and finalized within this
            // test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        [Fact]
        public void ProFileKeepsThe10x10Map()
        {
            EVC_data data = new EVC_data();
            data.EVC6_V2_Set = true;
            data.SetData.setting_data.map2.bst[2, 9, 8] = 250;
            data.SetData.setting_data.map2.tbl_rpm[1, 7] = 77;

            EVC_data loaded = SaveAndLoad(data);

            Assert.True(loaded.EVC6_V2_Set);
            Assert.Equal(data.SetData.setting_data.map2.get_array10x10map(), loaded.SetData.setting_data.map2.get_array10x10map());
            Assert.Equal(250, loaded.SetData.setting_data.map2.bst[2, 9, 8]);
        }

        [Fact]
        public void Ev5FileOpensIntoEvc6Data()
        {
            Data_Class source = new Data_Class();
            source.setting_data.map.bst[0, 1, 2] = 95;
            source.setting_data.kitou_su = 6;
            byte[] evc6 = source.setting_data.ToByteArray();

            // The .EV5 file built here is 506 bytes: the comment from byte 0, the header at 256
            // and the settings from 266.
            byte[] file = new byte[255 + 1 + 250];
            // The comment is stored as Shift_JIS bytes and read back as the start of Comment.
            Encoding.GetEncoding("Shift_JIS").GetBytes("旧設定").CopyTo(file, 0);
            byte[] head = { 0x4C, 0x04, 0xD8, 0x07, 5, 17, 13, 45, 30 };   // Ver 1100, 2008/5/17 13:45:30
            head.CopyTo(file, 256);
            // The 240 setting bytes after the first 10 of the EVC6 block go to the same offset,
            // 10, past the header start, byte 266.
            Array.Copy(evc6, 10, file, 256 + 10, 240);
            File.WriteAllBytes("old.EV5", file);

            EVC_data data = new EVC_data();
            FileControl fc = new FileControl();
            fc.SetFileStream("old.EV5", FileMode.Open, FileAccess.Read);
            Assert.True(data.FileLoad_EVC5(fc, 0));
            fc.CloseFileStream();

            Assert.StartsWith("旧設定", data.Comment);
            Assert.Equal(95, data.SetData.setting_data.map.bst[0, 1, 2]);
            Assert.Equal(6, data.SetData.setting_data.kitou_su);
            // The offset map is not in an .EV5 file and keeps its default.
            Assert.Equal(100, data.SetData.setting_data.map.offset[0, 0, 0]);

            // The version is the first two header bytes, low byte first: 0x4C,0x04 is 0x044C, and
            // 0x10,0x27 is 0x2710.
            file[256] = 0x10;   // Ver 10000, outside 1000..1150: refused
            file[257] = 0x27;
            File.WriteAllBytes("old.EV5", file);
            fc = new FileControl();
            fc.SetFileStream("old.EV5", FileMode.Open, FileAccess.Read);
            Assert.False(new EVC_data().FileLoad_EVC5(fc, 0));
            fc.CloseFileStream();
        }

        [Fact]
        public void IniAndAddressTableComeBackAtTheNextStart()
        {
            // Non-default values are written. Each field is then set to something else, so only
            // Read can bring these back.
            INIFile.LNG_INDEX = 1;
            INIFile.LAST_COM = "COM7";
            INIFile.F_TYPE = 12;
            INIFile.A_SERCH = false;
            INIFile.INI_MAP_SIZE = (int)InitialValveMapSize.Map1010;
            INIFile.Write(Directory.GetCurrentDirectory() + @"\EW_6.ini");
            INIFile.LNG_INDEX = 0;
            INIFile.LAST_COM = "";
            INIFile.F_TYPE = 10;
            INIFile.A_SERCH = true;
            INIFile.INI_MAP_SIZE = (int)InitialValveMapSize.Map55;

            INIFile.Read(Directory.GetCurrentDirectory() + @"\EW_6.ini");

            Assert.Equal(1, INIFile.LNG_INDEX);
            Assert.Equal("COM7", INIFile.LAST_COM);
            Assert.Equal(12, INIFile.F_TYPE);
            Assert.False(INIFile.A_SERCH);
            Assert.Equal((int)InitialValveMapSize.Map1010, INIFile.INI_MAP_SIZE);
            // A missing file leaves the values as they are, so LNG_INDEX stays 1.
            INIFile.Read("missing.ini");
            Assert.Equal(1, INIFile.LNG_INDEX);
            // The statics are shared with other tests, so they are set back here.
            INIFile.LNG_INDEX = 0;
            INIFile.A_SERCH = true;
            INIFile.INI_MAP_SIZE = (int)InitialValveMapSize.Map55;

            // EW_6.adr was made with the defaults by the constructor and is read back as it is.
            Assert.Equal(14 * 4 + 8, new FileInfo("EW_6.adr").Length);
            Assert.True(new AddrFile().Read("EW_6.adr"));
            // One of the wrong size is refused and written anew in its whole at the next start.
            File.AppendAllText("EW_6.adr", "JUNK");
            // The constructor refuses the wrong-sized file and writes the whole table anew.
            new AddrFile();
            Assert.Equal(14 * 4 + 8, new FileInfo("EW_6.adr").Length);
            Assert.True(new AddrFile().Read("EW_6.adr"));
            // SETTING_TOP is back at its default after the rewrite.
            Assert.Equal(0xFFFF8060u, AddrFile.Addr[(int)AddrFile.address.SETTING_TOP]);
        }
    }
}
