/*
 * Models the device's settings block as fields plus a byte-offset indexer that reads and writes
 * each field. Each 16-bit value is split across two offsets, upper byte at the lower offset.
 * Offsets 0–51 and 326–335 map to scalar fields, while 52–324 map to the 3x5 tables and the 3x5x5
 * boost and offset grids of map. ToByteArray walks the indexer across the settings length taken
 * from AddrFile.Addr. map_data separately packs its 10x10 mode into a 1000-byte image with a
 * trailing sum and reads that image back.
 */
using System;

namespace EasyWriter_6
{
    public partial class Data_Class
    {
        public class setting
        {
            public byte BackColor;
            public byte buzzer_off;
            public byte f_lcd;
            public byte pow_on;
            public byte Languages;
            public byte[] BackLight=new byte[2];
            public byte BackLightSel;
            public byte syokisetend;
            public byte sel_rev0_spd1;
            public byte comp_unit;
            public byte bypassType;
            public byte kitou_su;
            public byte ix_spped;
            public UInt16[] thr_para=new ushort[2];
            public UInt16 normal_bst_max;
            public UInt16 syoki_bst;
            public byte syoki_offset;
            public byte dsp_timing;
            public byte reserve1;
            public Int16[] kihon_bst=new short[3];
            public byte[] kihon_offset= new byte[3];
            public Int16 peek_hold;
            public UInt16 drop_bst;
            public UInt16 warning_bst;
            public byte drop_bst_on;
            public byte warning_bst_on;
            public UInt16[] bar_max= new UInt16[2];
            public byte[] bar_max8= new byte[2];
            public byte bar_grapha;
            public byte bar_peek;
            public byte[] map_kinou=new byte[3];
            public byte after_image;
            public byte sampling_time;
            public byte settei_AB;
            public UInt16 lock_data;
            public byte scr_boost;
            public byte scr_time;
            public UInt16 flash_wrcmd;

            /// <summary>
            /// Offsets covered by no range or case read as 0 and are ignored on write: 67, 83, 99,
            /// 325 and anything past 335, plus 33 on write. The map ranges assume map's 5-wide
            /// layout; map2 is not reachable here.
            /// </summary>
            public byte this[UInt32 index]
            {
                get
                {
                    // Three rows of five bytes; e.g. offset 57 gives map_index (57-52)/5 = 1 and
                    // tabel_index 5-5 = 0, so tbl_rpm[1,0].
                    if ( 52 <= index && index < 52+15)
                    {
                        map_index=(index-52)/5;
                        tabel_index=index - 52 -5*map_index;
                        return (map.tbl_rpm[map_index, tabel_index]);
                    }
                    else if ( 68 <= index && index < 68+15)
                    {
                        // Same row-of-five split starting at 68; offset 82 gives 14, so
                        // tbl_speed[2,4].
                        map_index=(index-68)/5;
                        tabel_index=index - 68 -5*map_index;
                        return (map.tbl_speed[map_index, tabel_index]);
                    }
                    else if (84 <= index && index < 84 + 15)
                    {
                        // Starts at 84; the last offset, 98, gives 14, so tbl_thr[2,4].
                        map_index = (index - 84) / 5;
                        tabel_index = index - 84 - 5 * map_index;
                        return (map.tbl_thr[map_index, tabel_index]);
                    }
                    else if (100 <= index && index < 100 + 75 * 2)
                    {
                        // Each of the 75 boost cells takes two bytes, and high is true for odd
                        // offsets, which carry the lower byte. E.g. offset 163 is odd: (163-100)/2
                        // = 31, map_kokoni 31/25 = 1, map_index 31/5 - 5 = 1, tabel_index 31 - 30
                        // = 1, so the lower byte of bst[1,1,1].
                        bool high = Convert.ToBoolean(index & 0x0001);
                        index = (index - 100) / 2;
                        map_kokoni=index/25;
                        map_index =  (index/5) - (5 * map_kokoni) ;
                        tabel_index = (index - (25 * map_kokoni + 5 * map_index));

                        if (!high)
                        {
                            // Masking after the shift keeps the raw upper byte even for a negative
                            // cell: -100 (0xFF9C) gives 0xFF here and 0x9C at the odd offset.
                            return ((byte)((map.bst[map_kokoni, map_index, tabel_index] >> 8) & 0xFF));
                        }
                        else
                        {
                            return ((byte)((map.bst[map_kokoni, map_index, tabel_index] & 0x00FF)));
                        }
                    }
                    else if (250 <= index && index < 250 + 75)
                    {
                        // One byte per cell, indexed like the boost grid: offset 280 gives 30, so
                        // map_kokoni 1, map_index 1, tabel_index 0, and offset[1,1,0].
                        index = index - 250;
                        map_kokoni=index/25;
                        map_index =  (index/5) - (5 * map_kokoni) ;
                        tabel_index = (index - (25 * map_kokoni + 5 * map_index));
                        return (map.offset[map_kokoni, map_index, tabel_index]);
                    }
                    // For the signed kihon_bst and peek_hold, the arithmetic shift followed by the
                    // 0xFF mask still yields the stored upper byte pattern.
                    switch (index)
                    {

                        case 0: return BackColor;
                        case 1: return buzzer_off;
                        case 2: return f_lcd;
                        case 3: return pow_on;
                        case 4: return Languages;
                        case 5: return BackLight[0];
                        case 6: return BackLight[1];
                        case 7: return BackLightSel;
                        case 8: return syokisetend;
                        case 9: return sel_rev0_spd1;
                        case 10: return comp_unit;
                        case 11: return bypassType;
                        case 12: return kitou_su;
                        case 13: return ix_spped;
                        case 14: return (byte)((thr_para[0] >> 8) & 0x00FF);
                        case 15: return (byte)((thr_para[0] & 0x00FF));
                        case 16: return (byte)((thr_para[1] >> 8) & 0x00FF);
                        case 17: return (byte)((thr_para[1] & 0x00FF));
                        case 18: return (byte)((normal_bst_max >> 8) & 0x00FF);
                        case 19: return (byte)((normal_bst_max & 0x00FF));
                        case 20: return (byte)((syoki_bst >> 8) & 0x00FF);
                        case 21: return (byte)((syoki_bst & 0x00FF));
                        case 22: return syoki_offset;
                        case 23: return dsp_timing;

                        case 24: return (byte)((kihon_bst[0] >> 8) & 0x00FF);
                        case 25: return (byte)((kihon_bst[0] & 0x00FF));
                        case 26: return (byte)((kihon_bst[1] >> 8) & 0x00FF);
                        case 27: return (byte)((kihon_bst[1] & 0x00FF));
                        case 28: return (byte)((kihon_bst[2] >> 8) & 0x00FF);
                        case 29: return (byte)((kihon_bst[2] & 0x00FF));
                        case 30: return kihon_offset[0];
                        case 31: return kihon_offset[1];
                        case 32: return kihon_offset[2];
                        // Offset 33 is a fixed zero byte with no backing field.
                        case 33: return 0;

                        case 34: return (byte)((peek_hold >> 8) & 0x00FF);
                        case 35: return (byte)((peek_hold & 0x00FF));
                        case 36: return (byte)((drop_bst >> 8) & 0x00FF);
                        case 37: return (byte)((drop_bst & 0x00FF));
                        case 38: return (byte)((warning_bst >> 8) & 0x00FF);
                        case 39: return (byte)((warning_bst & 0x00FF));
                        case 40: return bar_max8[0];
                        case 41: return bar_max8[1];
                        case 42: return drop_bst_on;
                        case 43: return warning_bst_on;
                        case 44: return bar_grapha;
                        case 45: return bar_peek;
                        case 46: return map_kinou[0];
                        case 47: return map_kinou[1];
                        case 48: return map_kinou[2];
                        case 49: return after_image;
                        case 50: return sampling_time;
                        case 51: return settei_AB;

                        // This tail block follows the offset grid, which ends at 324; 325 falls in
                        // no case and reads as 0.
                        case 326: return (byte)((lock_data >> 8) & 0x00FF);
                        case 327: return (byte)((lock_data & 0x00FF));
                        case 328: return scr_boost;
                        case 329: return scr_time;
                        case 330: return (byte)((bar_max[0] >> 8) & 0x00FF);
                        case 331: return (byte)((bar_max[0] & 0x00FF));
                        case 332: return (byte)((bar_max[1] >> 8) & 0x00FF);
                        case 333: return (byte)((bar_max[1] & 0x00FF));
                        case 334: return (byte)((flash_wrcmd >> 8) & 0x00FF);
                        case 335: return (byte)((flash_wrcmd & 0x00FF));
                    }
                    return 0;
                }
                set
                {
                    // Mirror of get: the same offsets, high byte at the even offset of each word.
                    if (52 <= index && index < 52 + 15)
                    {
                        map_index = (index - 52) / 5;
                        tabel_index = index - 52 - 5 * map_index;
                        map.tbl_rpm[map_index, tabel_index] = value;
                        return;
                    }
                    else if (68 <= index && index < 68 + 15)
                    {
                        map_index = (index - 68) / 5;
                        tabel_index = index - 68 - 5 * map_index;
                        map.tbl_speed[map_index, tabel_index] = value;
                        return;
                    }
                    else if (84 <= index && index < 84 + 15)
                    {
                        map_index = (index - 84) / 5;
                        tabel_index = index - 84 - 5 * map_index;
                        map.tbl_thr[map_index, tabel_index] = value;
                        return;
                    }
                    else if (100 <= index && index < 100 + 75 * 2)
                    {
                        // Only the addressed byte of the cell is replaced and the other is kept.
                        // Writing 0xFF at offset 100, then 0x9C at 101, leaves bst[0,0,0] as
                        // 0xFF9C, which the unchecked Int16 cast turns into -100.
                        bool high = Convert.ToBoolean(index & 0x0001);
                        index = (index - 100) / 2;
                        map_kokoni = index / 25;
                        map_index = (index / 5) - (5 * map_kokoni);
                        tabel_index = (index - (25 * map_kokoni + 5 * map_index));
                        Int16 cell = map.bst[map_kokoni, map_index, tabel_index];
                        if (!high)
                        {
                            map.bst[map_kokoni, map_index, tabel_index] = (Int16)((cell & 0x00FF) | (value << 8));
                        }
                        else
                        {
                            map.bst[map_kokoni, map_index, tabel_index] = (Int16)((cell & 0xFF00) | value);
                        }
                        return;
                    }
                    else if (250 <= index && index < 250 + 75)
                    {
                        index = index - 250;
                        map_kokoni = index / 25;
                        map_index = (index / 5) - (5 * map_kokoni);
                        tabel_index = (index - (25 * map_kokoni + 5 * map_index));
                        map.offset[map_kokoni, map_index, tabel_index] = value;
                        return;
                    }
                    // Word fields are rebuilt one byte at a time, so a 16-bit value is complete
                    // only after both of its offsets have been written.
                    switch (index)
                    {
                        case 0: BackColor = value; break;
                        case 1: buzzer_off = value; break;
                        case 2: f_lcd = value; break;
                        case 3: pow_on = value; break;
                        case 4: Languages = value; break;
                        case 5: BackLight[0] = value; break;
                        case 6: BackLight[1] = value; break;
                        case 7: BackLightSel = value; break;
                        case 8: syokisetend = value; break;
                        case 9: sel_rev0_spd1 = value; break;
                        case 10: comp_unit = value; break;
                        case 11: bypassType = value; break;
                        case 12: kitou_su = value; break;
                        case 13: ix_spped = value; break;
                        // E.g. writing 0x01 at 14 and then 0xF4 at 15 gives thr_para[0] = 0x01F4 =
                        // 500, its default.
                        case 14: thr_para[0] = (UInt16)((thr_para[0] & 0x00FF) | (value << 8)); break;
                        case 15: thr_para[0] = (UInt16)((thr_para[0] & 0xFF00) | value); break;
                        case 16: thr_para[1] = (UInt16)((thr_para[1] & 0x00FF) | (value << 8)); break;
                        case 17: thr_para[1] = (UInt16)((thr_para[1] & 0xFF00) | value); break;
                        case 18: normal_bst_max = (UInt16)((normal_bst_max & 0x00FF) | (value << 8)); break;
                        case 19: normal_bst_max = (UInt16)((normal_bst_max & 0xFF00) | value); break;
                        case 20: syoki_bst = (UInt16)((syoki_bst & 0x00FF) | (value << 8)); break;
                        case 21: syoki_bst = (UInt16)((syoki_bst & 0xFF00) | value); break;
                        case 22: syoki_offset = value; break;
                        case 23: dsp_timing = value; break;

                        case 24: kihon_bst[0] = (Int16)((kihon_bst[0] & 0x00FF) | (value << 8)); break;
                        case 25: kihon_bst[0] = (Int16)((kihon_bst[0] & 0xFF00) | value); break;
                        case 26: kihon_bst[1] = (Int16)((kihon_bst[1] & 0x00FF) | (value << 8)); break;
                        case 27: kihon_bst[1] = (Int16)((kihon_bst[1] & 0xFF00) | value); break;
                        case 28: kihon_bst[2] = (Int16)((kihon_bst[2] & 0x00FF) | (value << 8)); break;
                        case 29: kihon_bst[2] = (Int16)((kihon_bst[2] & 0xFF00) | value); break;
                        case 30: kihon_offset[0] = value; break;
                        case 31: kihon_offset[1] = value; break;
                        case 32: kihon_offset[2] = value; break;

                        case 34: peek_hold = (Int16)((peek_hold & 0x00FF) | (value << 8)); break;
                        case 35: peek_hold = (Int16)((peek_hold & 0xFF00) | value); break;
                        case 36: drop_bst = (UInt16)((drop_bst & 0x00FF) | (value << 8)); break;
                        case 37: drop_bst = (UInt16)((drop_bst & 0xFF00) | value); break;
                        case 38: warning_bst = (UInt16)((warning_bst & 0x00FF) | (value << 8)); break;
                        case 39: warning_bst = (UInt16)((warning_bst & 0xFF00) | value); break;
                        case 40: bar_max8[0] = value; break;
                        case 41: bar_max8[1] = value; break;
                        case 42: drop_bst_on = value; break;
                        case 43: warning_bst_on = value; break;
                        case 44: bar_grapha = value; break;
                        case 45: bar_peek = value; break;
                        case 46: map_kinou[0] = value; break;
                        case 47: map_kinou[1] = value; break;
                        case 48: map_kinou[2] = value; break;
                        case 49: after_image = value; break;
                        case 50: sampling_time = value; break;
                        case 51: settei_AB = value; break;

                        case 326: lock_data = (UInt16)((lock_data & 0x00FF) | (value << 8)); break;
                        case 327: lock_data = (UInt16)((lock_data & 0xFF00) | value); break;
                        case 328: scr_boost = value; break;
                        case 329: scr_time = value; break;
                        case 330: bar_max[0] = (UInt16)((bar_max[0] & 0x00FF) | (value << 8)); break;
                        case 331: bar_max[0] = (UInt16)((bar_max[0] & 0xFF00) | value); break;
                        case 332: bar_max[1] = (UInt16)((bar_max[1] & 0x00FF) | (value << 8)); break;
                        case 333: bar_max[1] = (UInt16)((bar_max[1] & 0xFF00) | value); break;
                        case 334: flash_wrcmd = (UInt16)((flash_wrcmd & 0x00FF) | (value << 8)); break;
                        case 335: flash_wrcmd = (UInt16)((flash_wrcmd & 0xFF00) | value); break;
                    }
                }
            }

            /// <summary>
            /// map uses the 5x5 layout and is the one the indexer reads and writes; map2 uses the
            /// 10x10 layout.
            /// </summary>
            public map_data map = new map_data(0);
            public map_data map2 = new map_data(1);

            /// <summary>
            /// Byte length of the image built by get_array10x10map.
            /// </summary>
            public static int Map10x10Size = 1000;
            public static uint Map10x10Addr = 0xFFFF8300;

            public byte[] ToByteArray()
            {
                // With the default addresses this is 0xFFFF81B0 - 0xFFFF8060 = 0x150 = 336 bytes,
                // covering offsets 0–335, which ends at the indexer's last case. An address file
                // with other bounds changes the length, and offsets past 335 come out as 0.
                UInt32 size = AddrFile.Addr[(int)AddrFile.address.SETTING_END] - AddrFile.Addr[(int)AddrFile.address.SETTING_TOP];
                byte[] array = new byte[size];
                for (UInt32 i = 0; i < size; i++)
                {
                    array[i] = this[i];
                }
                return(array);
            }
            /// <summary>
            /// The map and map2 field initializers have already filled both with their defaults
            /// before this runs.
            /// </summary>
            public setting()
            {
                init_setting();
            }
            /// <summary>
            /// 起床時に初めて利用する際に初期化する。
            /// </summary>
            public void init_setting()
            {
                // Only map is reset here; map2, reserve1 and the three scratch index fields keep
                // their current values.
                map.init_all();

                sel_rev0_spd1 = 0;
                comp_unit = 0;
                bypassType = 0;
                kitou_su = 3;
                ix_spped = 1;
                thr_para[0] = 500;
                thr_para[1] = 4500;

                normal_bst_max = 60;
                syoki_bst = 80;
                syoki_offset = 100;
                dsp_timing = 1;
                for (int i = 0; i < 3; i++)
                {
                    kihon_bst[i] = 80;
                    kihon_offset[i] = 100;
                }
                peek_hold = 0;
                drop_bst_on = 0;
                warning_bst_on = 1;
                drop_bst = 1;
                warning_bst = 300;
                bar_max[0] = 300;
                bar_max[1] = 300;
                bar_max8[0] = 120;
                bar_max8[1] = 100;
                bar_grapha = 0;
                bar_peek = 0;
                for (int i = 0; i < 3; i++)
                {
                    map_kinou[i] = 0;
                }
                after_image = 0;
                sampling_time = 4;
                settei_AB = 0;
                BackColor = 0;
                buzzer_off = 0;
                f_lcd = 0;
                pow_on = 0;
                Languages = 0;
                BackLight[0] = 100;
                BackLight[1] = 30;
                BackLightSel = 0;
                syokisetend = 0;
                lock_data = 0;
                scr_boost = 0;
                scr_time = 0;
                flash_wrcmd = 0;
            }

            /// <summary>
            /// Scratch indices rewritten by each indexer call in a map range; they carry nothing
            /// from one call to the next.
            /// </summary>
            uint map_index;
            uint map_kokoni;
            uint tabel_index;
            /// <summary>
            /// Holds three rows of rpm, speed and throttle breakpoints, plus boost and offset grids
            /// of 3 x speed x rpm. Each axis is sized 5 or 10 by the mode given to the constructor.
            /// </summary>
            public class map_data
            {
                public byte[,] tbl_rpm;
                public byte[,] tbl_speed;
                public byte[,] tbl_thr;

                //2byte
                public Int16[,,] bst;
                //偶数が上位byte

                //uint32 split
                uint map2_chksum;
                public byte[,,] offset;

                /// <summary>
                /// _mode picks both the table sizes and which row of the initial_* arrays the init
                /// methods copy.
                /// </summary>
                private int _mode;

                /// <summary>
                /// Values of _mode: 0 the 5x5 map, 1 the 10x10 map.
                /// </summary>
                public enum eMode { MODE5x5 = 0, MODE10x10 = 1 }

                /// <summary>
                /// Row 0 serves 5x5 mode and row 1 serves 10x10 mode; each row must be at least as
                /// long as that mode's axis, since the init loops index it by table width.
                /// </summary>
                private byte[][] initial_rpm = new byte[][]
                {
                new byte[]/*Setting_Map_Kihon*/{ 20,30,40,50,60},
                new byte[]/*Setting_Map_10x10*/{ 20,25,30,35,40,45,50,60,70,80}
                };

                private byte[][] initial_spd = new byte[][]
                {
                new byte[]/*Setting_Map_Kihon*/{ 0,5,10,15,20},
                new byte[]/*Setting_Map_10x10*/{ 0,5,7,10,12,15,17,20,22,25}
                };
                private byte[][] initial_thr = new byte[][]
                {
                new byte[]/*Setting_Map_Kihon*/{ 0 ,25,50,75,100},
                new byte[]/*Setting_Map_10x10*/{ 0 ,20,30,40,50,60,70,80,90,100}
                };


                /// <summary>
                /// A mode other than 0 or 1 makes the length lookup throw IndexOutOfRangeException.
                /// tbl_thr takes its width from spd_length. Mode 1 gives 3x10 tables and 3x10x10
                /// grids of 300 cells each.
                /// </summary>
                public map_data(int mode = 0)
                {
                    int[] rpm_length = { 5, 10 };
                    int[] spd_length = { 5, 10 };
                
                    _mode = mode;

                    tbl_rpm = new byte[3, rpm_length[mode]];
                    tbl_speed = new byte[3, spd_length[mode]];
                    tbl_thr= new byte[3,spd_length[mode]];


                    bst = new Int16[3,spd_length[mode], rpm_length[mode]];
                    offset = new byte[3, spd_length[mode], rpm_length[mode]];

                    init_all();
                }

                public void init_all()
                {
                    init_rpm();
                    init_speed();
                    init_thr();
                    init_bst();
                    init_offset();
                }

                //1000Byte
                public byte[] get_array10x10map()
                {
                    // In 10x10 mode the layout is: rpm bytes at 0–29, speed at 31–60 and throttle
                    // at 62–91. Boost cells follow at 94–693, upper byte first, then offsets at
                    // 694–993 and a big-endian 32-bit sum at 995–998. Bytes 30, 61, 92, 93, 994
                    // and 999 stay 0. In 5x5 mode all 1000 bytes are returned as zero.
                    byte[] array = new byte[setting.Map10x10Size];
                    // The sum adds each table byte, each boost cell as its unsigned 16-bit value
                    // and each offset byte, wrapping at 32 bits. It is not the sum of the packed
                    // bytes: a boost of -100 adds 65436, not 0xFF + 0x9C.
                    uint checksum = 0;
                    int index = 0;
                    if (_mode == (int)eMode.MODE10x10)
                    {
                        for (int Area = 0; Area < tbl_rpm.GetLength(0); Area++)
                        {
                            for (int i = 0; i < tbl_rpm.GetLength(1); i++)
                            {
                                array[index++] = ((byte)(tbl_rpm[Area, i] & 0xff));
                                checksum += tbl_rpm[Area, i];
                            }
                        }
                        index++;
                        for (int Area = 0; Area < tbl_speed.GetLength(0); Area++)
                        {
                            for (int i = 0; i < tbl_speed.GetLength(1); i++)
                            {
                                array[index++] = ((byte)(tbl_speed[Area, i] & 0xff));
                                checksum += tbl_speed[Area, i];
                            }
                        }

                        index++;

                        for (int Area = 0; Area < tbl_thr.GetLength(0); Area++)
                        {
                            for (int i = 0; i < tbl_thr.GetLength(1); i++)
                            {
                                array[index++] = ((byte)(tbl_thr[Area, i] & 0xff));
                                checksum += tbl_thr[Area, i];
                            }
                        }

                        // Two zero bytes, 92 and 93, are skipped, so the boost cells start at 94.
                        index+=2;
                        for (int tank = 0; tank < bst.GetLength(0); tank++)
                        {
                            for (int Area = 0; Area < bst.GetLength(1); Area++)
                            {
                                for (int i = 0; i < bst.GetLength(2); i++)
                                {
                                    array[index++] = (byte)((bst[tank, Area, i] >> 8) & 0xFF);
                                    array[index++] = (byte)(bst[tank, Area, i] & 0xFF);
                                    checksum += (UInt16)(bst[tank, Area, i]);
                                }
                            }
                        }
                        for (int tank = 0; tank < offset.GetLength(0); tank++)
                        {
                            for (int Area = 0; Area < offset.GetLength(1); Area++)
                            {
                                for (int i = 0; i < offset.GetLength(2); i++)
                                {
                                    array[index++] = (offset[tank, Area, i]);
                                    checksum += offset[tank, Area, i];
                                }
                            }
                        }
                        // One zero byte at 994 separates the offsets from the sum at 995–998.
                        index++;

                        array[index++] = ((byte)((checksum >> 24) & 0xFF));
                        array[index++] = ((byte)((checksum >> 16) & 0xFF));
                        array[index++] = ((byte)((checksum >> 8) & 0xFF));
                        array[index++] = ((byte)((checksum) & 0xFF));
                    }
                    return (array);
                }

                /// <summary>
                /// Reverses get_array10x10map starting at data[index_offset]. data must hold at
                /// least index_offset + 999 bytes, or an IndexOutOfRangeException stops it partway
                /// with the earlier cells already replaced. The skipped bytes are never read, and
                /// in 5x5 mode nothing changes.
                /// </summary>
                public void set_10x10map(byte[] data, int index_offset)
                {
                    int index = index_offset;
                    if (_mode == (int)eMode.MODE10x10)
                    {
                        for (int Area = 0; Area < tbl_rpm.GetLength(0); Area++)
                        {
                            for (int i = 0; i < tbl_rpm.GetLength(1); i++)
                            {
                                tbl_rpm[Area, i] = data[index++];
                            }
                        }
                        index++;
                        for (int Area = 0; Area < tbl_speed.GetLength(0); Area++)
                        {
                            for (int i = 0; i < tbl_speed.GetLength(1); i++)
                            {
                                tbl_speed[Area, i] = data[index++];
                            }
                        }
                        index++;

                        for (int Area = 0; Area < tbl_thr.GetLength(0); Area++)
                        {
                            for (int i = 0; i < tbl_thr.GetLength(1); i++)
                            {
                                tbl_thr[Area, i] = data[index++];
                            }
                        }
                        index += 2;

                        for (int tank = 0; tank < bst.GetLength(0); tank++)
                        {
                            for (int Area = 0; Area < bst.GetLength(1); Area++)
                            {
                                for (int i = 0; i < bst.GetLength(2); i++)
                                {
                                    // The upper byte comes first: bytes 0xFF and 0x9C rebuild
                                    // -100.
                                    Int16 data_1c = (short)(data[index + 1] | ((data[index]) << 8));
                                    index += 2;
                                    bst[tank, Area, i] = (data_1c);
                                }
                            }
                        }
                        for (int tank = 0; tank < offset.GetLength(0); tank++)
                        {
                            for (int Area = 0; Area < offset.GetLength(1); Area++)
                            {
                                for (int i = 0; i < offset.GetLength(2); i++)
                                {
                                    offset[tank, Area, i] = (data[index++]);
                                }
                            }
                        }
                        index++;
                        // The trailing big-endian sum is kept in map2_chksum as read.
                        map2_chksum = (UInt32)(data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3]);
                    }
                }

                /// <summary>
                /// Every row of the table gets the same breakpoints from the mode's row of
                /// initial_rpm; init_speed and init_thr do the same with their own arrays.
                /// </summary>
                public void init_rpm()
                {
                    for (int tank = 0; tank < tbl_rpm.GetLength(0); tank++)
                    {
                        for (int i = 0; i < tbl_rpm.GetLength(1); i++)
                        {
                            tbl_rpm[tank, i] = initial_rpm[_mode][i];
                        }
                    }
                }
                public void init_speed()
                {
                    for (int Area = 0; Area < tbl_speed.GetLength(0); Area++)
                    {
                        for (int i = 0; i < tbl_speed.GetLength(1); i++)
                        {
                            tbl_speed[Area, i] = initial_spd[_mode][i];
                        }
                    }
                }
                public void init_thr()
                {
                    for (int Area = 0; Area < tbl_thr.GetLength(0); Area++)
                    {
                        for (int i = 0; i < tbl_thr.GetLength(1); i++)
                        {
                            tbl_thr[Area, i] = initial_thr[_mode][i];
                        }
                    }
                }
                /// <summary>
                /// Boost cells default to 0, while init_offset sets every offset cell to 100.
                /// </summary>
                public void init_bst()
                {
                    for (int tank = 0; tank < bst.GetLength(0); tank++)
                    {
                        for (int Area = 0; Area < bst.GetLength(1); Area++)
                        {
                            for (int i = 0; i < bst.GetLength(2); i++)
                            {
                                bst[tank, Area, i] = 0;
                            }
                        }
                    }
                }
                public void init_offset()
                {
                    for (int tank = 0; tank < offset.GetLength(0); tank++)
                    {
                        for (int Area = 0; Area < offset.GetLength(1); Area++)
                        {
                            for (int i = 0; i < offset.GetLength(2); i++)
                            {
                                offset[tank, Area, i] = 100;
                            }
                        }
                    }
                }
            }
        }


    }
}
