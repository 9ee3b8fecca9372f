/*
 * Holds one device's settings and live monitor values, each reachable by byte offset so they can
 * be packed from or filled by device memory. The static getters turn the shared AddrFile.Addr
 * table into start addresses and byte lengths. Those values stay zero until an AddrFile
 * constructor has filled the table. The monitor class works like the settings indexer: 16-bit
 * values take two offsets with the upper byte first, and unlisted offsets read as 0 and ignore
 * writes.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public partial class Data_Class
    {
        public setting setting_data = new setting();

        /// <summary>
        /// The setting_data initializer has already run init_setting once through the setting
        /// constructor; this call repeats it.
        /// </summary>
        public Data_Class()
        {
            setting_data.init_setting();
        }

        public Data_Class(Data_Class data)
        {
            // Copies byte by byte through the indexers, so only what they reach is copied: map2,
            // reserve1 and monitor_data keep fresh defaults. The length comes from the current
            // address table, so while Addr is still zero nothing is copied.
            for (UInt32 i = 0; i < data.setting_data.ToByteArray().Length; i++)
            {
                setting_data[i] = data.setting_data[i];
            }
        }

        public static uint GetMonitorAddr()
        {
            return AddrFile.Addr[(int)AddrFile.address.MONITOR_TOP];
        }

        /// <summary>
        /// With the default addresses this is 0x10, i.e. 16 bytes, the same count of offsets
        /// GetMonitorDataArray packs.
        /// </summary>
        public static int GetMonitorSize()
        {
            return (int)(AddrFile.Addr[(int)AddrFile.address.MONITOR_END] - AddrFile.Addr[(int)AddrFile.address.MONITOR_TOP]);
        }

        public static uint GetSettingAddr()
        {
            return AddrFile.Addr[(int)AddrFile.address.SETTING_TOP];
        }

        public static int GetSettingSize()
        {
            return (int)(AddrFile.Addr[(int)AddrFile.address.SETTING_END] - AddrFile.Addr[(int)AddrFile.address.SETTING_TOP]);
        }

        public static uint GetFlashCmdAddr()
        {
            return AddrFile.Addr[(int)AddrFile.address.FLASH_CMD];
        }

        /// <summary>
        /// Fields are filled byte by byte at fixed offsets: 0–23, 26, 27, 32, 48, 49, 64, 65 and
        /// 69. SPEED and RPM have no offset, so the indexer never reads or sets them.
        /// </summary>
        public class monitor
        {
            public short CC;
            public short AC;
            public short Temp;
            public UInt16 valve_ver;    
            public UInt16 disp_ver; 
            public short COMP_AC;
            public short COMP_CC;
            public UInt16 SPEED;
            public UInt32 RPM;
            public byte THROTTLE;
            public UInt16 THROTTLE_VOLT;
            public short PEAK;

            public UInt16 WriteFlg;
            public byte dispread_finish;

            public byte REV_SPD;
            public byte SelABC;

            public byte Valve_Flg1;
            public byte Valve_Flg2;
            public byte[] dummy= new byte[6];

            public byte[] GetMonitorDataArray()
            {
                // Only offsets 0–15 are packed: CC, AC, Temp, valve_ver, disp_ver and the six
                // dummy bytes.
                byte[] nParam = new byte[16];
                for (UInt32 i = 0; i < nParam.Length; i++)
                {
                    nParam[i] = this[i];
                }
                return nParam;
            }
            public byte this[UInt32 index]
            {
                get
                {
                    switch (index)
                    {
                        // Shifting the signed value right and casting to byte keeps exactly its
                        // upper byte; e.g. CC = -2 (0xFFFE) gives 0xFF here and 0xFE at offset 1.
                        case 0: return (byte)(CC >> 8);
                        case 1: return (byte)(CC & 0x00FF);
                        case 2: return (byte)(AC >> 8);
                        case 3: return (byte)(AC & 0x00FF);
                        case 4: return (byte)(Temp >> 8);
                        case 5: return (byte)(Temp & 0x00FF);
                        case 6: return (byte)((valve_ver&0xFF00) >>8);//新バルブ
                        case 7: return (byte)(valve_ver&0xFF);//新バルブ
                        case 8: return (byte)((disp_ver & 0xFF00) >>8);//新画面
                        case 9: return (byte)(disp_ver & 0xFF);//新画面

                        case 10: return dummy[0];
                        case 11: return dummy[1];
                        case 12: return dummy[2];
                        case 13: return dummy[3];
                        case 14: return dummy[4];
                        case 15: return dummy[5];
                        case 16: return (byte)(COMP_CC >> 8);
                        case 17: return (byte)(COMP_CC & 0x00FF);
                        case 18: return (byte)(COMP_AC >> 8);
                        case 19: return (byte)(COMP_AC & 0x00FF);
                        case 20: return (REV_SPD);
                        case 21: return (THROTTLE);
                        case 22: return (byte)(PEAK >> 8);
                        case 23: return (byte)(PEAK & 0x00FF);

                        case 26: return Valve_Flg1;
                        case 27: return Valve_Flg2;
                        case 32: return SelABC;
                        case 48: return (byte)(THROTTLE_VOLT >> 8);
                        case 49: return (byte)(THROTTLE_VOLT & 0x00FF);
                        case 64: return (byte)(WriteFlg >> 8);
                        case 65: return (byte)(WriteFlg & 0x00FF);
                        case 69: return (dispread_finish);
                    }
                    return 0;
                }
                set
                {
                    switch (index)
                    {
                        // Each write replaces one byte and keeps the other, so both offsets of a
                        // word must be written before the field holds a whole value.
                        case 0: CC = (short)((CC & 0x00FF) | (value << 8)); break;
                        case 1: CC = (short)((CC & 0xFF00) | value); break;
                        case 2: AC = (short)((AC & 0x00FF) | (value << 8)); break;
                        case 3: AC = (short)((AC & 0xFF00) | value); break;
                        case 4: Temp = (short)((Temp & 0x00FF) | (value << 8)); break;
                        case 5: Temp = (short)((Temp & 0xFF00) | value); break;
                        case 6: valve_ver = (UInt16)((valve_ver & 0x00FF) | (value << 8)); break;      //新バルブ
                        case 7: valve_ver = (UInt16)((valve_ver & 0xFF00) | value); break;             //新バルブ
                        case 8: disp_ver = (UInt16)((disp_ver & 0x00FF) | (value << 8)); break;      //新画面
                        case 9: disp_ver = (UInt16)((disp_ver & 0xFF00) | value); break;             //新画面

                        case 10: dummy[0] = (value); break;
                        case 11: dummy[1] = (value); break;
                        case 12: dummy[2] = (value); break;
                        case 13: dummy[3] = (value); break;
                        case 14: dummy[4] = (value); break;
                        case 15: dummy[5] = (value); break;
                        case 16: COMP_CC = (short)((COMP_CC & 0x00FF) | (value << 8)); break;
                        case 17: COMP_CC = (short)((COMP_CC & 0xFF00) | value); break;
                        case 18: COMP_AC = (short)((COMP_AC & 0x00FF) | (value << 8)); break;
                        case 19: COMP_AC = (short)((COMP_AC & 0xFF00) | value); break;
                        case 20: REV_SPD = (value); break;
                        case 21: THROTTLE = (value); break;
                        case 22: PEAK = (short)((PEAK & 0x00FF) | (value << 8)); break;
                        case 23:
                            {
                                PEAK = (short)((PEAK & 0xFF00) | value);
                            }
                            break;
                        // Offsets 24 and 25 are accepted but discarded.
                        case 24:
                        case 25:
                            break;

                        case 26: Valve_Flg1 = value; break;
                        case 27: Valve_Flg2 = value; break;
                        // Only the low two bits are kept, so writing 0x07 stores 3.
                        case 32: SelABC = ((byte)(value & 0x03)); break;
                        case 48: THROTTLE_VOLT = (UInt16)((THROTTLE_VOLT & 0x00FF) | (value << 8)); break;
                        case 49: THROTTLE_VOLT = (UInt16)((THROTTLE_VOLT & 0xFF00) | value); break;
                        case 64: WriteFlg = (UInt16)((WriteFlg & 0x00FF) | (value << 8)); break;
                        case 65: WriteFlg = (UInt16)((WriteFlg & 0xFF00) | value); break;
                        case 69:
                            {
                                dispread_finish = (value);
                            }
                            break;
                    }
                }
            }
        }

        public monitor monitor_data = new monitor();
    }
}
