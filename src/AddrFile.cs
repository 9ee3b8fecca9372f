/*
 * Keeps a table of 32-bit device addresses in the static Addr array. The table is loaded from an
 * EW_6.adr file when that file is valid; otherwise it is reset to built-in defaults and written
 * back. The constructor picks the file location, then Read fills Addr through ReadAddr. On
 * failure, InitAddr copies _addr_init and Write stores it with a trailing checksum. The address
 * enum gives each slot's index, and other classes read Addr directly, so real values appear only
 * after an AddrFile has been constructed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class AddrFile
    {
        /// <summary>
        /// Each member's value is used as an index into Addr and _addr_init, so the member order
        /// must match the order of the default table.
        /// </summary>
        public enum address
        {
            MONITOR_TOP = 0,
            MONITOR_END,
            SETTING_TOP,
            SETTING_END,
            FLASH_CMD,
            DISP_VER_ADDR,
            COMP_ADDR,

            SPD_ADDR,
            RPM_ADDR,
            THR_ADDR,
            RESET_ADDR,
            MONI_ADDR,
            THR_VOLTADDR,
            SelABC_ADDR,
        };
        /// <summary>
        /// There are 14 defaults, one per address member, and the saved file's expected size is
        /// derived from this count.
        /// </summary>
        private static uint[] _addr_init =
        {
            0xFFFF8000,            
            0xFFFF8010,
            0xFFFF8060,
            0xFFFF81B0,

            0xFFFF83F8,
            0xFFFFD100,
            0xFFFF874A,

            0xFFFF874E,   
            0xFFFF8750,
            0xFFFF8754,
            0xFFFFF86E,

            0xFFFFF780,
            0xFFFFF86C,            
            0xFFFF8093,
        };
        //アドレスの実体
        public static uint[] Addr = new uint[_addr_init.Length];

        public AddrFile()
        {
            string dir;
            // Installed copies keep the file under the common application data folder; otherwise
            // it is taken from the current working directory, which need not be the executable's
            // folder.
            if(INIFile.EW6_Installer==true)
            {
                dir = INIFile.GetFileSystemPath(Environment.SpecialFolder.CommonApplicationData) + @"\EW_6.adr";
            }
            else
            {
                dir = Directory.GetCurrentDirectory() + @"\EW_6.adr";
            }
            
            // ReadAddr may have overwritten some Addr entries before failing, so InitAddr restores
            // every default before the fresh file is written.
            if (!Read(dir)){
                InitAddr();
                Write(dir);
            }
        }
        public void InitAddr()
        {
            for (int i = 0; i < _addr_init.Length; i++)
            {
                Addr[i] = _addr_init[i];
            }
        }
        public bool Read(String dir)
        {
            bool complete = false;
            FileControl fc = new FileControl();
            try
            {
                // Any exception from opening or reading is caught here, and the method then
                // returns false.
                fc.SetFileStream(dir, FileMode.OpenOrCreate, FileAccess.Read);
                complete = ReadAddr(fc);
            }
            catch (Exception e)
            {
            }
            finally
            {
                fc.CloseFileStream();
            }
            return(complete);
        }

        private bool ReadAddr(FileControl fc)
        {
            // A valid file holds 14 four-byte addresses plus an eight-byte checksum, 64 bytes in
            // all; any other size is rejected before anything is read.
            long total=0;
            //file size is illegal->stop
            if(fc.GetFileSize() != Addr.Length*4L + 8)
            {
                return(false);
            }
            for (int i = 0; i < Addr.Length; i++)
            {
                // A result of -1 is taken as a failed read; the long result keeps -1 apart from
                // every possible uint address.
                long read_addr = fc.ReadUInt32(0);
                if(read_addr == -1)
                {
                    return(false);
                }
                Addr[i] = (uint)read_addr;
                total += Addr[i];
            }

            // The trailer must equal the bitwise complement of the 64-bit sum of all addresses
            // just read.
            if (~total != fc.ReadInt64(0))
            {
                return (false);
            }
            return (true);
        }

        public void Write(String dir)
        {
            FileControl fc = new FileControl();
            try
            {
                // Create truncates any existing file before the addresses are written.
                fc.SetFileStream(dir, FileMode.Create, FileAccess.Write);
                WriteAddr(fc);
            }
            finally
            {
                fc.CloseFileStream();
            }
        }
        private bool WriteAddr(FileControl fc)
        {
            long total = 0;
            try
            {
                for (int i = 0; i < Addr.Length; i++)
                {
                    fc.WriteUInt32(0, Addr[i]);
                    total += Addr[i];
                }
                // The trailer is the complement of the running sum, which is the value ReadAddr
                // checks.
                fc.WriteInt64(0, ~total);
            }
            catch (Exception e)
            {
                return(false);
            }
            return (true);
        }
    }
}
