/*
 * Models a controller's memory image as C# objects and converts between those objects and raw
 * bytes. A static table of top and end address pairs, read through the address enum, gives the
 * start and byte count of each device region. The setting class exposes its whole configuration
 * block through a byte-addressed indexer, which ToByteArray and the copy constructor use to move
 * it one byte at a time. The map_data and map_afr classes pack and unpack their lookup tables from
 * byte arrays, with fixed gap bytes between the tables. Smaller types decode monitor records: byte
 * indexers for fixed layouts, SetfromByteArray for a 16-byte record, and SetFromWord for a packed
 * flag word.
 */
using System;

namespace EasyWriter_6
{
	public class Data_Class_2_4
	{
		//アドレス情報
		private static uint[] _addr_init_2_4 ={ 3344, 3359,		//モニタ情報開始
											32,		1687,		//コントローラ設定情報開始
											16,		31,			//EVCモニタデータ
											3360,	3375};		//ICON3_LOG情報(取得できないがアドレス位置情報のみ必要)

		/// <summary>
		/// Holds the configuration block read and written through setting's byte indexer; setting's
		/// own constructor already fills it with defaults.
		/// </summary>
		public setting setting_data = new setting();
		/// <summary>
		/// The monitor class declares only nested types and has no fields of its own.
		/// </summary>
		public monitor monitor_data = new monitor();

		public Data_Class_2_4()
		{
			// init_setting runs a second time here, after the call in setting's constructor; it
			// only assigns defaults, so the result matches a freshly built setting.
			setting_data.init_setting();
		}

		public Data_Class_2_4(Data_Class_2_4 data)
		{
			// ToByteArray is rebuilt on every pass of this loop.
			for (UInt32 i = 0; i < data.setting_data.ToByteArray().Length; i++)
			{
				// Copies through setting's indexer, so only fields that the indexer maps move
				// across; afr_map's dummy bytes and other unmapped fields keep this instance's
				// defaults. monitor_data stays a new instance. The loop runs over
				// GetSettingSize(), 1687 - 32 = 1655 bytes.
				this.setting_data[i] = data.setting_data[i];
			}
		}

		/*--------------------------------*/
		/*モニタ情報開始アドレス取得		*/
		/*							　　  */
		/*戻り値　	:uint					  */
		/*--------------------------------*/
		public static UInt32 GetMonitorAddr()
		{
			// Each getter reads _addr_init_2_4 by an address enum value, so the enum order must
			// match the array order: monitor top and end, settings top and end, EVC monitor data,
			// then the ICON3_LOG block.
			return _addr_init_2_4[(int)address.MONITOR_TOP];
		}

		/*--------------------------------*/
		/*モニタ情報サイズ取得		　　  */
		/*							　　  */
		/*戻り値　	:int					  */
		/*--------------------------------*/
		public static int GetMonitorSize()
		{
			// The size is end minus top, both as int: 3359 - 3344 = 15. The end address itself is
			// not added to the count.
			return (int)_addr_init_2_4[(int)address.MONITOR_END] - (int)_addr_init_2_4[(int)address.MONITOR_TOP];
		}

		/*--------------------------------*/
		/*コントローラ設定情報開始アドレス取得		*/
		/*							　　  */
		/*戻り値　	:uint					  */
		/*--------------------------------*/
		public static UInt32 GetSettingAddr()
		{
			return _addr_init_2_4[(int)address.SETTING_TOP];
		}

		/*--------------------------------*/
		/*コントローラ設定情報サイズ取得		　　  */
		/*							　　  */
		/*戻り値　	:int					  */
		/*--------------------------------*/
		public static int GetSettingSize()
		{
			// 1687 - 32 = 1655. setting.ToByteArray uses this as its array length, so changing
			// either table entry changes how many bytes the settings image holds.
			return (int)_addr_init_2_4[(int)address.SETTING_END] - (int)_addr_init_2_4[(int)address.SETTING_TOP];
		}

		/*--------------------------------*/
		/*EVCモニタデータ開始アドレス取得		*/
		/*							　　  */
		/*戻り値　	:uint					  */
		/*--------------------------------*/
		public static UInt32 GetEvcMonitorAddr()
		{
			return _addr_init_2_4[(int)address.EVC_MONITOR_TOP];
		}

		/*--------------------------------*/
		/*EVCモニタデータサイズ取得		　　  */
		/*							　　  */
		/*戻り値　	:int					  */
		/*--------------------------------*/
		public static int GetEvcMonitorSize()
		{
			// Subtracts in uint before the cast: 31 - 16 = 15. If an end were below its top, the
			// uint difference would wrap before the cast to int.
			return (int)(_addr_init_2_4[(int)address.EVC_MONITOR_END] - _addr_init_2_4[(int)address.EVC_MONITOR_TOP]);
		}

		/*--------------------------------*/
		/*ICON3_LOGデータ開始アドレス取得		*/
		/*							　　  */
		/*戻り値　	:uint					  */
		/*--------------------------------*/
		public static UInt32 GetIcon3LogAddr()
		{
			// Same lookup pattern as the other getters, using the ICON3_LOG_TOP slot, array index
			// 6.
			return _addr_init_2_4[(int)address.ICON3_LOG_TOP];
		}

		/*--------------------------------*/
		/*ICON3_LOGデータサイズ取得		　　  */
		/*							　　  */
		/*戻り値　	:int					  */
		/*--------------------------------*/
		public static int GetIcon3LogSize()
		{
			// 3375 - 3360 = 15, computed in uint as for the EVC monitor size.
			return (int)(_addr_init_2_4[(int)address.ICON3_LOG_END] - _addr_init_2_4[(int)address.ICON3_LOG_TOP]);
		}


		/// <summary>
		/// Members take the default values 0 to 7 and are cast to int to index _addr_init_2_4. Each
		/// TOP sits at an even slot and its END at the next odd one, so reordering the members
		/// remaps every address getter.
		/// </summary>
		public enum address
		{
			MONITOR_TOP,
			MONITOR_END,
			SETTING_TOP,
			SETTING_END,
			EVC_MONITOR_TOP,
			EVC_MONITOR_END,
			ICON3_LOG_TOP,
			ICON3_LOG_END
		}


		/// <summary>
		/// Exposes a 14-byte record as bytes 0 to 13, with each 16-bit field stored low byte first.
		/// Indexes beyond 13 read as 0, and writes to them are ignored.
		/// </summary>
		public class icon3_monitor
		{
			public UInt16 rpm;		    //回転数
			public UInt16 thrv;			//スロットル電圧
			public Int16 bst_cor;		//PSI過給圧
			public Byte ofs_cor;		//オフセット補正
			public Byte thr;			//スロットル開度
			public Int16 bst;			//過給圧
			public UInt16 AN2;			//予備
			public Byte BATTERY;		//電圧
			public SByte reserve;		//予備

			public Byte this[UInt32 index]
			{
				get
				{
					switch (index)
					{
						// Casting to byte keeps the low 8 bits, and shifting by 8 gives the high
						// byte. For rpm = 0x1234, index 0 gives 0x34 and index 1 gives 0x12.
						case 0: return (byte)rpm;
						case 1: return (byte)(rpm >> 8);
						case 2: return (byte)thrv;
						case 3: return (byte)(thrv >> 8);
						case 4: return (byte)bst_cor;
						case 5: return (byte)(bst_cor >> 8);
						case 6: return ofs_cor;
						case 7: return thr;
						case 8: return (byte)bst;
						case 9: return (byte)(bst >> 8);
						case 10: return (byte)AN2;
						case 11: return (byte)(AN2 >> 8);
						case 12: return BATTERY;
						case 13: return (byte)reserve;
						default: return 0;
					}
				}
				set
				{
					switch (index)
					{
						// Each half-word write keeps the other byte of the field: writing 0xAB to
						// index 0 when rpm is 0x1234 gives 0x12AB.
						case 0: rpm = (UInt16)((rpm & 0xFF00) | value); break;
						case 1: rpm = (UInt16)((rpm & 0x00FF) | value << 8); break;
						case 2: thrv = (UInt16)((thrv & 0xFF00) | value); break;
						case 3: thrv = (UInt16)((thrv & 0x00FF) | (value << 8)); break;
						// For signed fields, the cast back to Int16 wraps, so a high byte of 0x80
						// or more makes the value negative. Writing 0xFF to index 5 and then 0x38
						// to index 4 gives 0xFF38, which is -200.
						case 4: bst_cor = (Int16)((bst_cor & 0xFF00) | value); break;
						case 5: bst_cor = (Int16)((bst_cor & 0x00FF) | (value << 8)); break;
						case 6: ofs_cor = value; break;
						case 7: thr = value; break;
						case 8: bst = (Int16)((bst & 0xFF00) | value); break;
						case 9: bst = (Int16)((bst & 0x00FF) | (value << 8)); break;
						case 10: AN2 = (UInt16)((AN2 & 0xFF00) | value); break;
						case 11: AN2 = (UInt16)((AN2 & 0x00FF) | (value << 8)); break;
						case 12: BATTERY = value; break;
						case 13: reserve = (SByte)value; break;
						default: break;
					}
				}
			}
		}


		/// <summary>
		/// Exposes a 16-byte record with each word stored high byte first, the reverse of
		/// icon3_monitor: index 0 is CC's high byte and index 1 its low byte. Bytes 10 to 15 go to
		/// the six-entry dummy array.
		/// </summary>
		public class evc_valve_monitor_data
		{
			//アドレス3344
			public Int16 CC;                //カムセンサ圧力
			public Int16 AC;                //大気圧力
			public Int16 Temp;				//気温
			public UInt16 valve_ver;		//バルブバージョン
			public UInt16 disp_ver;			//ディスプレイバージョン

			/// <summary>
			/// Backs indexes 10 to 15 so that the record reaches 16 bytes; a shorter array would
			/// make those indexes throw.
			/// </summary>
			public Byte[] dummy = new Byte[6];

			//3359

			public Byte this[UInt32 index]
			{
				get
				{
					switch (index)
					{
						// Right shift on a negative Int16 is arithmetic, but the byte cast keeps
						// only bits 8 to 15, so CC = -2 (0xFFFE) gives 0xFF, then 0xFE.
						case 0: return (byte)(CC >> 8);
						case 1: return (byte)(CC & 0xff);
						case 2: return (byte)(AC >> 8);
						case 3: return (byte)(AC & 0xff);
						case 4: return (byte)(Temp >> 8);
						case 5: return (byte)(Temp & 0xff);
						case 6: return (byte)(valve_ver >> 8);
						case 7: return (byte)(valve_ver & 0xff);
						case 8: return (byte)(disp_ver >> 8);
						case 9: return (byte)(disp_ver & 0xff);
						case 10: return dummy[0];
						case 11: return dummy[1];
						case 12: return dummy[2];
						case 13: return dummy[3];
						case 14: return dummy[4];
						case 15: return dummy[5];
						default: return 0;
					}
				}
				set
				{
					switch (index)
					{
						// Writing the high byte keeps the low byte: with CC = 0x0012, writing 0x80
						// to index 0 gives 0x8012, which the Int16 cast turns into -32750.
						case 0: CC = (Int16)((CC & 0x00FF) | value << 8); break;
						case 1: CC = (Int16)((CC & 0xFF00) | value); break;
						case 2: AC = (Int16)((AC & 0x00FF) | (value << 8)); break;
						case 3: AC = (Int16)((AC & 0xFF00) | value); break;
						case 4: Temp = (Int16)((Temp & 0x00FF) | (value << 8)); break;
						case 5: Temp = (Int16)((Temp & 0xFF00) | value); break;
						case 6: valve_ver = (UInt16)((valve_ver & 0x00FF) | (value << 8)); break;
						case 7: valve_ver = (UInt16)((valve_ver & 0xFF00) | value); break;
						case 8: disp_ver = (UInt16)((disp_ver & 0x00FF) | (value << 8)); break;
						case 9: disp_ver = (UInt16)((disp_ver & 0xFF00) | value); break;
						case 10: dummy[0] = value; break;
						case 11: dummy[1] = value; break;
						case 12: dummy[2] = value; break;
						case 13: dummy[3] = value; break;
						case 14: dummy[4] = value; break;
						case 15: dummy[5] = value; break;
						default: break;
					}
				}
			}
		}

		/// <summary>
		/// Groups a flag-word decoder and the EVC monitor record that uses it.
		/// </summary>
		public class monitor
		{


			/// <summary>
			/// Holds one flag word split into a field per bit or bit pair; each field holds 0 or 1,
			/// or 0 to 3 for the fields that take two bits.
			/// </summary>
			public class _tag_evc_flg
			{
				public byte Init_End;		/* 1bit */
				public byte Power_ON;       /* 1bit */
				public byte ABC;			/* 2bit 紺$00:A，CA01:B，ロ$02:C*/
				public byte Now_Flash;		/* 1bit */
				public byte DataLock;		/* 1bit */
				public byte Valve_Err;		/* 1bit */
				public byte Warning;		/* 1bit */
				public byte DROP;			/* 1bit */
				public byte SCR;			/* 1bit */
				public byte kPa_PSI;		/* 1bit */
				public byte rev_spd;		/* 1bit */
				public byte Ext_type;		/* 1bit */
				public byte reserve;		/* 2bit */

				public void SetFromWord(UInt16 data)
				{
					// Low byte: bit 7 is Init_End, bit 6 Power_ON, bits 5-4 ABC, then bits 3 to 0.
					// For data = 0x20A5, the low byte 0xA5 gives Init_End 1, Power_ON 0, ABC 2,
					// Now_Flash 0, DataLock 1, Valve_Err 0 and Warning 1.
					Init_End = (byte)((data >> 7) & 1);
					Power_ON = (byte)((data >> 6) & 1);
					ABC = (byte)((data >> 4) & 3);
					Now_Flash = (byte)((data >> 3) & 1);
					DataLock = (byte)((data >> 2) & 1);
					Valve_Err = (byte)((data >> 1) & 1);
					Warning = (byte)(data & 1);
					// High byte: bits 15 to 12 hold one flag each, bits 11-10 go to Ext_type and
					// bits 9-8 go to reserve. In the 0x20A5 example, the high byte 0x20 sets only
					// kPa_PSI (bit 13).
					DROP = (byte)((data >> 15) & 1);
					SCR = (byte)((data >> 14) & 1);
					kPa_PSI = (byte)((data >> 13) & 1);
					rev_spd = (byte)((data >> 12) & 1);
					Ext_type = (byte)((data >> 10) & 3);
					reserve = (byte)((data >> 8) & 3);
				}

			}


			/// <summary>
			/// Holds one decoded 16-byte EVC monitor record; SetfromByteArray fills it and Init
			/// zeroes it.
			/// </summary>
			public class evc_monitor
			{
				//these datum comes from EVC_INF
				public Int16 PRES_CC;		//カム圧力
				public Int16 PRES_AC;		//大気圧
				public Int16 PEAK_CC;		//過給圧
				public Int16 Target_CC;		//目標過給圧

				public Int16 BOOST_COR;		//PSI 過給圧

				/// <summary>
				/// Created together with the record, so SetFromWord can be called on it without a
				/// null check.
				/// </summary>
				public _tag_evc_flg STATUS_FLG = new _tag_evc_flg();
				public Byte OFFSET_COR;		//オフセット
				public Byte TEMP;			//気温
				public Byte RPM_SPD;		//エンジン回転数
				public Byte THR;			//スロットル開度

				public void Init()
				{
					this.PRES_CC = 0;
					this.PRES_AC = 0;
					this.PEAK_CC = 0;
					this.Target_CC = 0;
					this.BOOST_COR = 0;
					// A new flag object replaces the old one, so a reference to STATUS_FLG taken
					// before Init still shows the old flags.
					this.STATUS_FLG = new _tag_evc_flg();
					this.OFFSET_COR = 0;
					this.TEMP = 0;
					this.RPM_SPD = 0;
					this.THR = 0;
				}

				public void SetfromByteArray(Byte[] array, Int32 offset)
				{
					// Reads 16 bytes starting at offset, so the array needs at least offset + 16
					// entries. A shorter array throws IndexOutOfRangeException part way, with the
					// earlier fields already changed. Words are low byte first: bytes 0x38, 0xFF
					// give PRES_CC = -200.
					this.PRES_CC = (short)(array[offset + 0] | (array[offset + 1] << 8));
					this.PRES_AC = (short)(array[offset + 2] | (array[offset + 3] << 8));
					this.PEAK_CC = (short)(array[offset + 4] | (array[offset + 5] << 8));
					this.Target_CC = (short)(array[offset + 6] | (array[offset + 7] << 8));
					this.BOOST_COR = (short)(array[offset + 8] | (array[offset + 9] << 8));
					// Bytes 10 and 11 form the flag word, low byte first, and are decoded into
					// separate flags rather than stored as a word.
					this.STATUS_FLG.SetFromWord(
						(UInt16)(array[offset + 10] | (array[offset + 11] << 8)));
					// The last four bytes are single-byte values, copied as they are.
					this.OFFSET_COR = array[offset + 12];
					this.TEMP = array[offset + 13];
					this.RPM_SPD = array[offset + 14];
					this.THR = array[offset + 15];
				}
			}



		}


		/// <summary>
		/// Holds the controller configuration block. Its byte indexer maps each address offset from
		/// 0 to 1651 to a scalar field or a table cell. ToByteArray and Data_Class_2_4's copy
		/// constructor both work through that indexer.
		/// </summary>
		public class setting
		{
			/// <summary>
			/// Scratch values for the indexer's address arithmetic. Both get and set overwrite
			/// them, and they carry no meaning between calls.
			/// </summary>
			private UInt32 i;
			private UInt32 j;
			private UInt32 k;

			public Byte BackColor;			//背景色
			public Byte buzzer_off;			//ブザー
			public Byte f_lcd;				//LCD
			public Byte pow_on;				//自動点灯
			public Byte Languages;			//言語選択
			public Byte BackLightSel;		//明るさ選択
			public Byte syokisetend;		//設定完了
			public Byte sel_rev0_spd1;		//回転数(0) 車速:1
			public Byte comp_unit;			//単位系
			public Byte bypassType;			//アクチュエータ
			public Byte kitou_su;			//キトー数
			public Byte ix_spped;			//IX速度
			public UInt16 normal_bst_max;	//ノーマル載率
			public UInt16 syoki_bst;		//初期値過給圧
			public Byte syoki_offset;		//初期値オフセット
			public Byte dsp_timing;			//タイミングを測る刻み
			public Byte reserve1;			//予備
			public Int16 peek_hold;			//ピークホールド
			public UInt16 drop_bst;			//ドロップ表示しきい値
			public UInt16 warning_bst;		//しきい値
			public Byte drop_bst_on;		//ドロップ表示しきい値機能
			public Byte warning_bst_on;		//表示しきい値機能
			public Byte bar_grapha;			//バーグラフ機能
			public Byte bar_peek;			//ピーク過給圧/現在過給圧
			public Byte after_image;		//残像処理
			public Byte sampling_time;		//サンプリングタイム
			public Byte settei_AB;			//設定モード
			public UInt16 lock_data;		//各種ロック情報
			public Byte scr_boost;			//SCR過給圧
			public Byte scr_time;			//SCR作動時間
			public UInt16 flash_wrcmd;		//FLASHに書き込むとき1
			public UInt16 disp_ver;			//ディスプレイバージョン
			public Byte ButterflySig_FLG;
			public Int16 ButterflySig;
			public Byte Throttle_FLG;

			/// <summary>
			/// Static and mutable, so changing it alters the buffer length of every
			/// get_array10x10map call on every instance.
			/// </summary>
			public static int Map10x10Size = 1000;

			/// <summary>
			/// Holds boost and offset maps indexed by table (3), speed or throttle column, and rpm
			/// column, plus axis tables for rpm, speed and throttle. The mode chosen at
			/// construction sets 5 or 10 columns.
			/// </summary>
			public class map_data
			{
				public Byte[,] tbl_rpm;
				public Byte[,] tbl_speed;
				public Byte[,] tbl_thr;
				public Int16[,,] bst;
				public Byte[,,] offset;

				/// <summary>
				/// Rows of initial axis values: index 0 has five entries for mode 0, and index 1
				/// has ten for mode 1. init_rpm, init_speed and init_thr read the row for _mode.
				/// </summary>
				private Byte[][] initial_rpm = { new byte[] { 20, 30, 40, 50, 60 }, new byte[] { 20, 25, 30, 35, 40, 45, 50, 60, 70, 80 } };
				private Byte[][] initial_spd = { new byte[] { 0, 5, 10, 15, 20 }, new byte[] { 0, 5, 7, 10, 12, 15, 17, 20, 22, 25 } };
				private Byte[][] initial_thr = { new byte[] { 0, 25, 50, 75, 100 }, new byte[] { 0, 20, 30, 40, 50, 60, 70, 80, 90, 100 } };

				/// <summary>
				/// Selects both the array sizes in the constructor and which initial row the init
				/// methods use; it is set only in the constructor.
				/// </summary>
				private int _mode;
				/// <summary>
				/// Checksum taken from the end of the byte image; only set_10x10map writes it.
				/// </summary>
				private UInt32 map2_chksum;

				public map_data(int mode = 0)
				{
					// mode indexes these two arrays, so only 0 or 1 work; any other value throws
					// IndexOutOfRangeException before any table is allocated. Mode 1 gives 3x10
					// axis tables and 3x10x10 bst and offset arrays.
					int[] rpm_col = { 5, 10 };
					int[] spd_col = { 5, 10 };


					_mode = mode;
					this.tbl_rpm = new byte[3, rpm_col[mode]];
					this.tbl_speed = new byte[3, spd_col[mode]];
					this.tbl_thr = new byte[3, spd_col[mode]];
					// bst and offset are indexed [table, speed or throttle column, rpm column], so
					// the middle size follows spd_col and the last follows rpm_col.
					this.bst = new Int16[3, spd_col[mode], rpm_col[mode]];
					this.offset = new byte[3, spd_col[mode], rpm_col[mode]];

					// Tables are filled with defaults right after allocation, so a new object
					// never holds all-zero axes.
					init_all();
				}

				/*全ての見合わせ器を初期化する*/
				public void init_all()
				{
					// The order is free, because each init method writes only its own array.
					init_rpm();
					init_speed();
					init_thr();
					init_bst();
					init_offset();
				}

				/*10x10パターンマップをbyte配列に取り出す*/
				public Byte[] get_array10x10map()
				{
					// The buffer is allocated before the mode check, so in the 5-column mode the
					// method returns Map10x10Size zero bytes.
					Byte[] dst = new byte[Map10x10Size];
					// A uint running sum of every byte written plus each bst word; it wraps past
					// uint.MaxValue under C#'s default unchecked arithmetic.
					UInt32 chksum = 0x00;
					Int32 array_index = 0;

					if (_mode == (int)Data_Class.setting.map_data.eMode.MODE10x10)
					{
						for (int i = 0; i < tbl_rpm.GetLength(0); i++)
						{
							for (int j = 0; j < tbl_rpm.GetLength(1); j++)
							{
								dst[array_index++] = tbl_rpm[i, j];
								chksum += tbl_rpm[i, j];
							}

						}
						// A single gap byte between tables stays zero in the output. set_10x10map
						// skips the same bytes, so the two methods must change together.
						array_index++;
						for (int i = 0; i < tbl_speed.GetLength(0); i++)
						{
							for (int j = 0; j < tbl_speed.GetLength(1); j++)
							{
								dst[array_index++] = tbl_speed[i, j];
								chksum += tbl_speed[i, j];
							}
						}
						array_index++;
						for (int i = 0; i < tbl_thr.GetLength(0); i++)
						{
							for (int j = 0; j < tbl_thr.GetLength(1); j++)
							{
								dst[array_index++] = tbl_thr[i, j];

								chksum += tbl_thr[i, j];
							}
						}
						// Two bytes are skipped before the boost words, so the first bst word
						// starts at buffer offset 30 + 1 + 30 + 1 + 30 + 2 = 94.
						array_index += 2;
						for (int i = 0; i < bst.GetLength(0); i++)
						{
							for (int j = 0; j < bst.GetLength(1); j++)
							{
								for (int k = 0; k < bst.GetLength(2); k++)
								{
									// Each boost value is written high byte first, unlike the
									// settings indexer, which places the low byte at the even
									// address.
									dst[array_index++] = (byte)((bst[i, j, k] >> 8) & 0xFF);
									dst[array_index++] = (byte)(bst[i, j, k] & 0xFF);

									// The checksum adds the value as UInt16, so a negative entry
									// counts as its 16-bit pattern: -1 adds 65535.
									chksum += (UInt16)bst[i, j, k];
								}
							}
						}
						for (int i = 0; i < offset.GetLength(0); i++)
						{
							for (int j = 0; j < offset.GetLength(1); j++)
							{
								for (int k = 0; k < offset.GetLength(2); k++)
								{
									dst[array_index++] = offset[i, j, k];
									chksum += offset[i, j, k];
								}
							}
						}
						// One more byte is skipped after the offsets. The four checksum bytes
						// follow high byte first, so the layout takes 30+1+30+1+30+2+600+300+1+4
						// = 999 of the Map10x10Size bytes.
						array_index++;
						// Continuing the layout, the checksum lands at buffer offsets 995 to 998:
						// chksum = 0x00012345 is written as 0x00, 0x01, 0x23, 0x45, and offset 999
						// stays zero.
						dst[array_index++] = (byte)((chksum >> 24) & 0xFF);
						dst[array_index++] = (byte)((chksum >> 16) & 0xFF);
						dst[array_index++] = (byte)((chksum >> 8) & 0xFF);
						dst[array_index++] = (byte)((chksum >> 0) & 0xFF);
					}
					return dst;
				}

				/*バイト配列から10x10パターンマップを読み込み*/
				public void set_10x10map(Byte[] data, int index_offset)
				{
					// Reads the layout that get_array10x10map writes, starting at index_offset. In
					// the 10x10 mode, data must hold at least index_offset + 999 bytes. In any
					// other mode nothing is read and no table changes.
					int array_ptr = index_offset;
					if (_mode == (int)Data_Class.setting.map_data.eMode.MODE10x10)
					{
						for (int i = 0; i < tbl_rpm.GetLength(0); i++)
						{
							for (int j = 0; j < tbl_rpm.GetLength(1); j++)
							{
								tbl_rpm[i, j] = data[array_ptr++];
							}
						}
						// Skips the same gap bytes that get_array10x10map leaves between tables;
						// their content is ignored.
						array_ptr++;
						for (int i = 0; i < tbl_speed.GetLength(0); i++)
						{
							for (int j = 0; j < tbl_speed.GetLength(1); j++)
							{
								tbl_speed[i, j] = data[array_ptr++];
							}
						}
						array_ptr++;
						for (int i = 0; i < tbl_thr.GetLength(0); i++)
						{
							for (int j = 0; j < tbl_thr.GetLength(1); j++)
							{
								tbl_thr[i, j] = data[array_ptr++];
							}
						}
						array_ptr += 2;
						for (int i = 0; i < bst.GetLength(0); i++)
						{
							for (int j = 0; j < bst.GetLength(1); j++)
							{
								for (int k = 0; k < bst.GetLength(2); k++)
								{
									// Boost words are read high byte first, matching the writer:
									// bytes 0x01, 0x2C give 300.
									Int16 temp = (short)((data[array_ptr + 1] << 0) | (data[array_ptr + 0] << 8));
									array_ptr += 2;
									bst[i, j, k] = temp;
								}
							}
						}
						for (int i = 0; i < offset.GetLength(0); i++)
						{
							for (int j = 0; j < offset.GetLength(1); j++)
							{
								for (int k = 0; k < offset.GetLength(2); k++)
								{
									offset[i, j, k] = data[array_ptr++];
								}
							}
						}
						array_ptr++;
						// The four checksum bytes are stored in map2_chksum as a big-endian uint.
						map2_chksum = (uint)((data[array_ptr + 0] << 24) | (data[array_ptr + 1] << 16) | (data[array_ptr + 2] << 8) | (data[array_ptr + 3] << 0));
					}
				}


				/*rpmを初期化する*/
				public void init_rpm()
				{
					// Each of the three rows gets the same initial values for the current mode, so
					// the three tables start out identical.
					for (int i = 0; i < tbl_rpm.GetLength(0); i++)
					{
						for (int j = 0; j < tbl_rpm.GetLength(1); j++)
						{
							tbl_rpm[i, j] = initial_rpm[_mode][j];
						}
					}
				}

				/*車速を初期化する*/
				public void init_speed()
				{
					// Same pattern as init_rpm: each row copies initial_spd for the mode, for
					// example 0, 5, 10, 15, 20 in the 5-column mode.
					for (int i = 0; i < tbl_speed.GetLength(0); i++)
					{
						for (int j = 0; j < tbl_speed.GetLength(1); j++)
						{
							tbl_speed[i, j] = initial_spd[_mode][j];
						}
					}
				}

				/*スロットル開度を初期化する*/
				public void init_thr()
				{
					// tbl_thr takes its column count from spd_col, and each initial_thr row has
					// exactly that many entries for its mode.
					for (int i = 0; i < tbl_thr.GetLength(0); i++)
					{
						for (int j = 0; j < tbl_thr.GetLength(1); j++)
						{
							tbl_thr[i, j] = initial_thr[_mode][j];
						}
					}
				}

				/*過給圧を初期化する*/
				public void init_bst()
				{
					// Boost starts at 0 in every cell.
					for (int i = 0; i < bst.GetLength(0); i++)
					{
						for (int j = 0; j < bst.GetLength(1); j++)
						{
							for (int k = 0; k < bst.GetLength(2); k++)
							{
								bst[i, j, k] = 0;
							}

						}
					}
				}

				/*オフセットを初期化する*/
				public void init_offset()
				{
					// Offset starts at 100 in every cell, the same value as init_setting's
					// syoki_offset default.
					for (int i = 0; i < offset.GetLength(0); i++)
					{
						for (int j = 0; j < offset.GetLength(1); j++)
						{
							for (int k = 0; k < offset.GetLength(2); k++)
							{
								offset[i, j, k] = 100;
							}
						}
					}
				}

			}

			/// <summary>
			/// Holds the AFR map: three tables each of 10 rpm points, 10 speed points, 10 airflow
			/// input words and a 10x10 grid of signed correction values. The dummy bytes receive
			/// the single gap bytes that set_array reads between tables.
			/// </summary>
			public class map_afr
			{
				//EVC-EVO_KATANA_2_4対応Dummy(エーミング時にこのメンバーを順番に書き込むことがあり、配列を分けただけ)
				public Byte dummy1;
				public Byte dummy2;
				public Byte dummy3;
				public Byte dummy;

				//エンジン回転数(RPM)
				public Byte[,] tbl_rpm = new byte[3, 10];
				//車速(速さ)
				public Byte[,] tbl_speed = new byte[3, 10];
				//エアフローセンサ入力
				public UInt16[,] tbl_airflow_in = new ushort[3, 10];
				//空気量補正値
				public SByte[,,] airflow_correct = new sbyte[3, 10, 10];

				/// <summary>
				/// Default rpm axis, the same for all three tables. init copies it cell by cell, so
				/// the live table does not share this array.
				/// </summary>
				private Byte[,] tbl_rpm_init = new Byte[,] { { 10, 20, 30, 35, 40, 45, 50, 60, 65, 70 },
								                    { 10, 20, 30, 35, 40, 45, 50, 60, 65, 70 }, 
									                { 10, 20, 30, 35, 40, 45, 50, 60, 65, 70 }};
				/// <summary>
				/// Default airflow input axis, also identical across the three tables.
				/// </summary>
				private UInt16[,] tbl_airflow_in_init = new UInt16[,] {{ 1000, 2000, 2500, 3000, 3250, 3500, 3750, 4000, 4250, 4500 },
																		         { 1000, 2000, 2500, 3000, 3250, 3500, 3750, 4000, 4250, 4500 },
																		         { 1000, 2000, 2500, 3000, 3250, 3500, 3750, 4000, 4250, 4500 }};
				/// <summary>
				/// Default correction grids, one per table, as signed bytes. init copies them into
				/// airflow_correct, so edits never touch these defaults.
				/// </summary>
				private SByte[,,] airflow_correct_init = new SByte[,,] {{
                                { -02,	5,	5,	3,	2,	1,	0,	0,	0,	0},
                                {	5,	5,	5,	3,	3,	0,	0,	0,	0,	0},
                                {	2,	6,	6,	5,	2,  -2,	0,	-3,	-3,	0},
                                {	-3,	-3,	-4,	-8,	-10,-7,	-7,	-2,	-3,	0},
                                {	0,	-5,	-10,-12,-14,-4,	-3,	-3,	-3,	0},
                                {	0,	0,	-3,	-6,	-20,-28,-18,-02,0,	0},
                                {	0,	0,	0,	-3,	-10,-22,-14,-15,-4,	0},
                                {	0,	0,	0,	0,	-1,	-4,	-6,	-13,-24,-13},
                                {	0,	0,	0,	0,	0,	0,	-3,	-8,	-19,-28},
                                {	0,	0,	0,	0,	0,	0,	0,	-10,-13,-23}
                                },
				
                                {
                                {  -3,	2,	1,	2,	0,	0,	0,	0,	0,	0 },
                                {	5,	2,	2,	4,	3,	0,	0,	0,	0,	0 },
                                {	0,	-1,	-4,	-2,	-1,	-3,	-3,	-3,	-3,	-2 },
                                {	-5,	-4,	-15,-16,-9,	-3,	-5,	-5,	-4,	-1 },
                                {	0,	0,	-10,-23,-19,-8,	-3,	-3,	-3,	-1 },
                                {	0,	0,	-5,	-10,-20,-23,-19,-02,0,	0 },
                                {	0,	0,	0,	-2,	-8,	-23,-15,-11,-7,	-4 },
                                {	0,	0,	0,	0,	-1,	-4,	-4,	-8,	-17,-15 },
                                {	0,	0,	0,	0,	0,	0,	-3,	-7,	-14,-23 },
                                {	0,	0,	0,	0,	0,	0,	0,	-9,	-12,-19 }
                                },	
								
					            {
                                {  -3,	6,	8,	5,	-1,	1,	2,	2,	2,	0 },
                                {	5,	6,	7,	3,	3,	0,	0,	0,	0,	0 },
                                {	1,	6,	8,	6,	2,	-1,	2,	0,	0,	0 },
                                {	0,	2,	-2,	-10,-10,-5,	-3,	-2,	-3,	0 },
                                {	0,	0,	-7,	-13,-19,-5,	0,	0,	-2,	0 },
                                {	0,	0,	-3,	-10,-23,-13,-9,	-5,	0,	0 },
                                {	0,	0,	0,	-4,	-10,-6,	-6,	-10,-3,	0 },
                                {	0,	0,	0,	0,	-1,	-4,	-1,	-3,	-12,-8 },
                                {	0,	0,	0,	0,	0,	0,	-3,	-7,	-10,-16 },
                                {	0,	0,	0,	0,	0,	0,	0,	-10,-14,-15 }
                        }};

				public map_afr()
				{
					// Fills all tables from the defaults; the dummy bytes stay 0.
					init();
				}

				public void init()
				{
					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							tbl_rpm[i, j] = tbl_rpm_init[i, j];
							// The speed axis is computed, not copied: column j gets 5 * j, giving
							// 0, 5, up to 45.
							tbl_speed[i, j] = (byte)(5 * j);
							tbl_airflow_in[i, j] = tbl_airflow_in_init[i, j];
							for (int k = 0; k < 10; k++)
							{
								airflow_correct[i, j, k] = airflow_correct_init[i, j, k];
							}
						}
					}
				}

				public void set_array(Byte[] array, int offset)
				{
					// Consumes 30 + 1 + 30 + 1 + 60 + 1 + 300 + 1 = 424 bytes starting at offset,
					// so the array needs at least offset + 424 entries. A shorter array throws
					// part way, leaving the tables partly updated.
					int array_index = offset;

					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							tbl_rpm[i, j] = array[array_index++];
						}
					}
					// The single byte after each table is kept in a dummy field rather than
					// dropped.
					dummy1 = array[array_index++];

					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							tbl_speed[i, j] = array[array_index++];
						}
					}
					dummy2 = array[array_index++];
					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							// Airflow words are low byte first: bytes 0xA0, 0x0F give 4000.
							tbl_airflow_in[i, j] = (ushort)(array[array_index + 0] | (array[array_index + 1] << 8));
							array_index += 2;
						}
					}

					dummy3 = array[array_index++];

					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							for (int k = 0; k < 10; k++)
							{
								// Each byte is reinterpreted as signed: 0xF4 becomes -12.
								airflow_correct[i, j, k] = (sbyte)(array[array_index++]);
							}
						}
					}


					// The final byte is read without advancing the index; it is the 424th byte of
					// the block.
					dummy = array[array_index];
				}


			}


			/// <summary>
			/// BackLight through reserve3 are the array and table parts of the block; their
			/// addresses are defined only in the indexer.
			/// </summary>
			public byte[] BackLight = new byte[2];

			public UInt16[] thr_para = new ushort[2];

			public Int16[] kihon_bst = new short[3];
			public Byte[] kihon_offset = new byte[3];
			public Byte[] bar_max8 = new byte[2];
			public Byte[] map_kinou = new byte[3];

			public UInt16[] bar_max = new ushort[2];
			/// <summary>
			/// map2 is the 10x10 boost and offset map of the Data_Class type, built in mode 1. The
			/// indexer reaches its cells at addresses 64 to 1057.
			/// </summary>
			public Data_Class.setting.map_data map2 = new Data_Class.setting.map_data(1);

			public Byte[] MapFunction_AFR = new byte[3];
			public map_afr afr_map = new map_afr();
			public Byte[] reserve2 = new Byte[3];

			/// <summary>
			/// Four 3x10 tables at addresses 1492 to 1641: boost words first, then rpm bytes,
			/// signed AFR values and rpm bytes.
			/// </summary>
			public Int16[,] bst_rpm_only = new Int16[3, 10];
			public Byte[,] rpm_bst_only = new Byte[3, 10];
			public SByte[,] afr_rpm_only = new SByte[3, 10];
			public Byte[,] rpm_afr_only = new Byte[3, 10];
			public Byte[] reserve3 = new Byte[10];

			/*------------------------------*/
			/* アドレス位置のバイトを取得	*/
			/*------------------------------*/
			public Byte this[UInt32 index]
			{
				// Address ranges are checked first, and scalar fields come last through the
				// switch. Addresses outside every range and case read as 0, for example 94, 125,
				// 156, 157, 1058, 1096, 1127, 1188 and anything from 1652 up.
				get
				{
					/*10x10マップ 回転数*/
					if (index >= 64 && index < 94)
					{
						// The row is the tens part and the column the units part of the offset:
						// index 77 gives j = 1 and i = 3, so it reads tbl_rpm[1, 3].
						j = (index - 64) / 10;
						i = index - 64 - 10 * j;
						return map2.tbl_rpm[j, i];
					}
					/*10x10マップ 車速*/
					if (index >= 95 && index < 125)
					{
						j = (index - 95) / 10;
						i = index - 95 - 10 * j;
						return map2.tbl_speed[j, i];
					}
					/*10x10マップ スロットル開度*/
					if (index >= 126 && index < 156)
					{
						j = (index - 126) / 10;
						i = index - 126 - 10 * j;
						return map2.tbl_thr[j, i];
					}
					/*10x10マップ 過給圧*/
					if (index >= 158 && index < 758)
					{
						// Each boost word takes two addresses, with the low byte at the even one.
						// Index 372 is even, so it is a low byte, and (372 - 158) / 2 = 107 gives
						// k = 1, j = 0, i = 7.
						bool upper = (index & 1) != 0;
						index = (index - 158) / 2;
						k = index / 100;
						j = index / 10 - 10 * k;
						i = index - (100 * k + 10 * j);
						// The cell read is bst[k, i, j], units digit before tens digit, so index
						// 372 reads bst[1, 7, 0]. The setter uses the same order, so reads and
						// writes agree.
						return upper ? (byte)(map2.bst[k, i, j] >> 8) : (byte)map2.bst[k, i, j];
					}
					/*10x10マップ オフセット*/
					if (index >= 758 && index < 1058)
					{
						// 300 offset bytes, one per cell, in the same [k, units, tens] order as
						// boost: index 758 + 123 = 881 reads offset[1, 3, 2].
						index -= 758;
						k = index / 100;
						j = index / 10 - 10 * k;
						i = index - (100 * k + 10 * j);
						return map2.offset[k, i, j];
					}
					/*AFRマップ 回転数*/
					if (index >= 1066 && index < 1096)
					{
						// The AFR tables start at 1066. The gap addresses 1096, 1127 and 1188 line
						// up with the dummy bytes that map_afr.set_array reads.
						UInt32 row = (index - 1066) / 10;
						UInt32 col = index - 1066 - 10 * row;
						return afr_map.tbl_rpm[row, col];
					}
					/*AFRマップ 車速*/
					if (index >= 1097 && index < 1127)
					{
						UInt32 row = (index - 1097) / 10;
						UInt32 col = index - 1097 - 10 * row;
						return afr_map.tbl_speed[row, col];
					}
					/*AFRマップ エアフローセンサ入力*/
					if (index >= 1128 && index < 1188)
					{
						// Airflow words are low byte first, as in set_array: index 1129 is odd and
						// gives the high byte of tbl_airflow_in[0, 0].
						bool upper = (index & 1) != 0;
						index = (index - 1128) / 2;
						j = index / 10;
						i = index - 10 * j;
						return upper ? (byte)(afr_map.tbl_airflow_in[j, i] >> 8) : (byte)afr_map.tbl_airflow_in[j, i];
					}
					/*AFRマップ 空気量補正値*/
					if (index >= 1189 && index < 1489)
					{
						// Unlike map2, the correction grid is read as [k, tens, units]: index 1189
						// + 123 = 1312 reads airflow_correct[1, 2, 3]. The signed value comes back
						// as its byte pattern, so -12 reads as 0xF4.
						index -= 1189;
						k = index / 100;
						j = index / 10 - 10 * k;
						i = index - (100 * k + 10 * j);
						return (byte)afr_map.airflow_correct[k, j, i];
					}
					if (index >= 1492 && index < 1552)
					{
						// Boost-only words sit at 1492 to 1551 with the low byte at the even
						// address: index 1505 gives (1505 - 1492) / 2 = 6, so it reads the high
						// byte of bst_rpm_only[0, 6].
						bool upper = (index & 1) != 0;
						index = (index - 1492) / 2;
						k = index / 10;
						j = index - 10 * k;
						return upper ? (byte)(bst_rpm_only[k, j] >> 8) : (byte)bst_rpm_only[k, j];
					}
					if (index >= 1552 && index < 1582)
					{
						UInt32 row = (index - 1552) / 10;
						UInt32 col = index - 1552 - 10 * row;
						return rpm_bst_only[row, col];
					}
					if (index >= 1582 && index < 1612)
					{
						UInt32 row = (index - 1582) / 10;
						UInt32 col = index - 1582 - 10 * row;
						// The signed value comes back as its byte pattern.
						return (byte)afr_rpm_only[row, col];
					}
					if (index >= 1612 && index < 1642)
					{
						UInt32 row = (index - 1612) / 10;
						UInt32 col = index - 1612 - 10 * row;
						return rpm_afr_only[row, col];
					}
					if (index >= 1642 && index < 1652)
					{
						return reserve3[index - 1642];
					}

					// Addresses 0 to 63 form the scalar header, and each 16-bit field puts its low
					// byte at the even address. Addresses 1059 to 1065 and 1489 to 1491 are loose
					// fields that sit between the tables.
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
						case 14: return (byte)thr_para[0];
						case 15: return (byte)(thr_para[0] >> 8);
						case 16: return (byte)thr_para[1];
						case 17: return (byte)(thr_para[1] >> 8);
						case 18: return (byte)normal_bst_max;
						case 19: return (byte)(normal_bst_max >> 8);
						case 20: return (byte)syoki_bst;
						case 21: return (byte)(syoki_bst >> 8);
						case 22: return syoki_offset;
						case 23: return dsp_timing;
						case 24: return (byte)kihon_bst[0];
						case 25: return (byte)(kihon_bst[0] >> 8);
						case 26: return (byte)kihon_bst[1];
						case 27: return (byte)(kihon_bst[1] >> 8);
						case 28: return (byte)kihon_bst[2];
						case 29: return (byte)(kihon_bst[2] >> 8);
						case 30: return kihon_offset[0];
						case 31: return kihon_offset[1];
						case 32: return kihon_offset[2];
						case 33: return reserve1;
						case 34: return (byte)peek_hold;
						case 35: return (byte)(peek_hold >> 8);
						case 36: return (byte)drop_bst;
						case 37: return (byte)(drop_bst >> 8);
						case 38: return (byte)warning_bst;
						case 39: return (byte)(warning_bst >> 8);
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
						case 52: return (byte)lock_data;
						case 53: return (byte)(lock_data >> 8);
						case 54: return scr_boost;
						case 55: return scr_time;
						case 56: return (byte)bar_max[0];
						case 57: return (byte)(bar_max[0] >> 8);
						case 58: return (byte)bar_max[1];
						case 59: return (byte)(bar_max[1] >> 8);
						case 60: return (byte)flash_wrcmd;
						case 61: return (byte)(flash_wrcmd >> 8);
						case 62: return (byte)disp_ver;
						case 63: return (byte)(disp_ver >> 8);
						case 1059: return ButterflySig_FLG;
						case 1060: return (byte)ButterflySig;
						case 1061: return (byte)(ButterflySig >> 8);
						case 1062: return Throttle_FLG;
						case 1063: return MapFunction_AFR[0];
						case 1064: return MapFunction_AFR[1];
						case 1065: return MapFunction_AFR[2];
						case 1489: return reserve2[0];
						case 1490: return reserve2[1];
						case 1491: return reserve2[2];
						default: return 0;
					}
				}
				set
				{
					// getの逆: 同じアドレス、ワードは下位byteが偶数アドレス
					if (index >= 64 && index < 94)
					{
						j = (index - 64) / 10;
						i = index - 64 - 10 * j;
						// Each range returns as soon as it writes, so the switch below is reached
						// only for addresses outside every table range.
						map2.tbl_rpm[j, i] = value;
						return;
					}
					if (index >= 95 && index < 125)
					{
						j = (index - 95) / 10;
						i = index - 95 - 10 * j;
						map2.tbl_speed[j, i] = value;
						return;
					}
					if (index >= 126 && index < 156)
					{
						j = (index - 126) / 10;
						i = index - 126 - 10 * j;
						map2.tbl_thr[j, i] = value;
						return;
					}
					if (index >= 158 && index < 758)
					{
						bool upper = (index & 1) != 0;
						index = (index - 158) / 2;
						k = index / 100;
						j = index / 10 - 10 * k;
						i = index - (100 * k + 10 * j);
						// Only the addressed byte changes and the other half of the word is kept,
						// so a full word needs two writes, in either order.
						map2.bst[k, i, j] = upper ? (Int16)((map2.bst[k, i, j] & 0x00FF) | (value << 8)) : (Int16)((map2.bst[k, i, j] & 0xFF00) | value);
						return;
					}
					if (index >= 758 && index < 1058)
					{
						index -= 758;
						k = index / 100;
						j = index / 10 - 10 * k;
						i = index - (100 * k + 10 * j);
						map2.offset[k, i, j] = value;
						return;
					}
					if (index >= 1066 && index < 1096)
					{
						UInt32 row = (index - 1066) / 10;
						UInt32 col = index - 1066 - 10 * row;
						afr_map.tbl_rpm[row, col] = value;
						return;
					}
					if (index >= 1097 && index < 1127)
					{
						UInt32 row = (index - 1097) / 10;
						UInt32 col = index - 1097 - 10 * row;
						afr_map.tbl_speed[row, col] = value;
						return;
					}
					if (index >= 1128 && index < 1188)
					{
						bool upper = (index & 1) != 0;
						index = (index - 1128) / 2;
						j = index / 10;
						i = index - 10 * j;
						afr_map.tbl_airflow_in[j, i] = upper ? (UInt16)((afr_map.tbl_airflow_in[j, i] & 0x00FF) | (value << 8)) : (UInt16)((afr_map.tbl_airflow_in[j, i] & 0xFF00) | value);
						return;
					}
					if (index >= 1189 && index < 1489)
					{
						index -= 1189;
						k = index / 100;
						j = index / 10 - 10 * k;
						i = index - (100 * k + 10 * j);
						// The byte is stored with its bit pattern: writing 0xF4 stores -12.
						afr_map.airflow_correct[k, j, i] = (SByte)value;
						return;
					}
					if (index >= 1492 && index < 1552)
					{
						bool upper = (index & 1) != 0;
						index = (index - 1492) / 2;
						k = index / 10;
						j = index - 10 * k;
						bst_rpm_only[k, j] = upper ? (Int16)((bst_rpm_only[k, j] & 0x00FF) | (value << 8)) : (Int16)((bst_rpm_only[k, j] & 0xFF00) | value);
						return;
					}
					if (index >= 1552 && index < 1582)
					{
						UInt32 row = (index - 1552) / 10;
						UInt32 col = index - 1552 - 10 * row;
						rpm_bst_only[row, col] = value;
						return;
					}
					if (index >= 1582 && index < 1612)
					{
						UInt32 row = (index - 1582) / 10;
						UInt32 col = index - 1582 - 10 * row;
						afr_rpm_only[row, col] = (SByte)value;
						return;
					}
					if (index >= 1612 && index < 1642)
					{
						UInt32 row = (index - 1612) / 10;
						UInt32 col = index - 1612 - 10 * row;
						rpm_afr_only[row, col] = value;
						return;
					}
					if (index >= 1642 && index < 1652)
					{
						reserve3[index - 1642] = value;
						return;
					}

					// Addresses with no case, such as the gaps, are ignored, so writing a whole
					// image through this setter leaves unmapped fields as they were.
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
						case 14: thr_para[0] = (UInt16)((thr_para[0] & 0xFF00) | value); break;
						case 15: thr_para[0] = (UInt16)((thr_para[0] & 0x00FF) | (value << 8)); break;
						case 16: thr_para[1] = (UInt16)((thr_para[1] & 0xFF00) | value); break;
						case 17: thr_para[1] = (UInt16)((thr_para[1] & 0x00FF) | (value << 8)); break;
						case 18: normal_bst_max = (UInt16)((normal_bst_max & 0xFF00) | value); break;
						case 19: normal_bst_max = (UInt16)((normal_bst_max & 0x00FF) | (value << 8)); break;
						case 20: syoki_bst = (UInt16)((syoki_bst & 0xFF00) | value); break;
						case 21: syoki_bst = (UInt16)((syoki_bst & 0x00FF) | (value << 8)); break;
						case 22: syoki_offset = value; break;
						case 23: dsp_timing = value; break;
						case 24: kihon_bst[0] = (Int16)((kihon_bst[0] & 0xFF00) | value); break;
						case 25: kihon_bst[0] = (Int16)((kihon_bst[0] & 0x00FF) | (value << 8)); break;
						case 26: kihon_bst[1] = (Int16)((kihon_bst[1] & 0xFF00) | value); break;
						case 27: kihon_bst[1] = (Int16)((kihon_bst[1] & 0x00FF) | (value << 8)); break;
						case 28: kihon_bst[2] = (Int16)((kihon_bst[2] & 0xFF00) | value); break;
						case 29: kihon_bst[2] = (Int16)((kihon_bst[2] & 0x00FF) | (value << 8)); break;
						case 30: kihon_offset[0] = value; break;
						case 31: kihon_offset[1] = value; break;
						case 32: kihon_offset[2] = value; break;
						case 33: reserve1 = value; break;
						case 34: peek_hold = (Int16)((peek_hold & 0xFF00) | value); break;
						case 35: peek_hold = (Int16)((peek_hold & 0x00FF) | (value << 8)); break;
						case 36: drop_bst = (UInt16)((drop_bst & 0xFF00) | value); break;
						case 37: drop_bst = (UInt16)((drop_bst & 0x00FF) | (value << 8)); break;
						case 38: warning_bst = (UInt16)((warning_bst & 0xFF00) | value); break;
						case 39: warning_bst = (UInt16)((warning_bst & 0x00FF) | (value << 8)); break;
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
						case 52: lock_data = (UInt16)((lock_data & 0xFF00) | value); break;
						case 53: lock_data = (UInt16)((lock_data & 0x00FF) | (value << 8)); break;
						case 54: scr_boost = value; break;
						case 55: scr_time = value; break;
						case 56: bar_max[0] = (UInt16)((bar_max[0] & 0xFF00) | value); break;
						case 57: bar_max[0] = (UInt16)((bar_max[0] & 0x00FF) | (value << 8)); break;
						case 58: bar_max[1] = (UInt16)((bar_max[1] & 0xFF00) | value); break;
						case 59: bar_max[1] = (UInt16)((bar_max[1] & 0x00FF) | (value << 8)); break;
						case 60: flash_wrcmd = (UInt16)((flash_wrcmd & 0xFF00) | value); break;
						case 61: flash_wrcmd = (UInt16)((flash_wrcmd & 0x00FF) | (value << 8)); break;
						case 62: disp_ver = (UInt16)((disp_ver & 0xFF00) | value); break;
						case 63: disp_ver = (UInt16)((disp_ver & 0x00FF) | (value << 8)); break;
						case 1059: ButterflySig_FLG = value; break;
						case 1060: ButterflySig = (Int16)((ButterflySig & 0xFF00) | value); break;
						case 1061: ButterflySig = (Int16)((ButterflySig & 0x00FF) | (value << 8)); break;
						case 1062: Throttle_FLG = value; break;
						case 1063: MapFunction_AFR[0] = value; break;
						case 1064: MapFunction_AFR[1] = value; break;
						case 1065: MapFunction_AFR[2] = value; break;
						case 1489: reserve2[0] = value; break;
						case 1490: reserve2[1] = value; break;
						case 1491: reserve2[2] = value; break;
						default: break;
					}
				}
			}

			public setting()
			{
				// Every new setting starts from the defaults in init_setting; map2 and afr_map get
				// their own defaults from their field initializers.
				init_setting();
			}

			/*--------------------*/
			/* Dataクラスから変換 */
			/*--------------------*/
			public void SetFromDataClassSetting(Data_Class.setting DC)
			{
				// Copies the scalar fields and assigns the array fields by reference, so
				// afterwards this object and DC share BackLight, bar_max, kihon_bst and the other
				// arrays. Fields not read from DC, such as disp_ver, ButterflySig, afr_map and the
				// *_only tables, keep their current values.
				this.after_image = DC.after_image;
				this.BackColor = DC.BackColor;
				this.BackLight = DC.BackLight;
				this.BackLightSel = DC.BackLightSel;
				this.bar_grapha = DC.bar_grapha;
				this.bar_max = DC.bar_max;
				this.bar_max8 = DC.bar_max8;
				this.bar_peek = DC.bar_peek;
				this.buzzer_off = DC.buzzer_off;
				this.bypassType = DC.bypassType;
				this.comp_unit = DC.comp_unit;
				this.drop_bst = DC.drop_bst;
				this.drop_bst_on = DC.drop_bst_on;
				this.dsp_timing = DC.dsp_timing;
				this.f_lcd = DC.f_lcd;
				this.flash_wrcmd = DC.flash_wrcmd;
				this.ix_spped = DC.ix_spped;
				this.kihon_bst = DC.kihon_bst;
				this.kihon_offset = DC.kihon_offset;
				this.kitou_su = DC.kitou_su;
				this.Languages = DC.Languages;
				this.lock_data = DC.lock_data;
				this.map_kinou = DC.map_kinou;
				// After this, the indexer reads DC's map2 contents at addresses 64 to 1057.
				this.map2 = DC.map2;
				this.normal_bst_max = DC.normal_bst_max;
				this.peek_hold = DC.peek_hold;
				this.pow_on = DC.pow_on;
				this.reserve1 = DC.reserve1;
				this.sampling_time = DC.sampling_time;
				this.scr_boost = DC.scr_boost;
				this.scr_time = DC.scr_time;
				this.sel_rev0_spd1 = DC.sel_rev0_spd1;
				this.settei_AB = DC.settei_AB;
				this.syoki_bst = DC.syoki_bst;
				this.syoki_offset = DC.syoki_offset;
				this.syokisetend = DC.syokisetend;
				this.thr_para = DC.thr_para;
				this.warning_bst = DC.warning_bst;
				this.warning_bst_on = DC.warning_bst_on;
			}

			/*---------------------------*/
			/* Dataクラスに変換して返す  */
			/*---------------------------*/
			public Data_Class.setting Convert_to_Data_Class_Setting()
			{
				// Fills a new Data_Class.setting with the same members that
				// SetFromDataClassSetting reads. Arrays are handed over by reference, so the
				// returned object and this one share them.
				Data_Class.setting set = new Data_Class.setting();
				set.after_image = this.after_image;
				set.BackColor = this.BackColor;
				set.BackLight = this.BackLight;
				set.BackLightSel = this.BackLightSel;
				set.bar_grapha = this.bar_grapha;
				set.bar_max = this.bar_max;
				set.bar_max8 = this.bar_max8;
				set.bar_peek = this.bar_peek;
				set.buzzer_off = this.buzzer_off;
				set.bypassType = this.bypassType;
				set.comp_unit = this.comp_unit;
				set.drop_bst = this.drop_bst;
				set.drop_bst_on = this.drop_bst_on;
				set.dsp_timing = this.dsp_timing;
				set.f_lcd = this.f_lcd;
				set.flash_wrcmd = this.flash_wrcmd;
				set.ix_spped = this.ix_spped;
				set.kihon_bst = this.kihon_bst;
				set.kihon_offset = this.kihon_offset;
				set.kitou_su = this.kitou_su;
				set.Languages = this.Languages;
				set.lock_data = this.lock_data;
				set.map_kinou = this.map_kinou;
				set.map2 = this.map2;
				set.normal_bst_max = this.normal_bst_max;
				set.peek_hold = this.peek_hold;
				set.pow_on = this.pow_on;
				set.reserve1 = this.reserve1;
				set.sampling_time = this.sampling_time;
				set.scr_boost = this.scr_boost;
				set.scr_time = this.scr_time;
				set.sel_rev0_spd1 = this.sel_rev0_spd1;
				set.settei_AB = this.settei_AB;
				set.syoki_bst = this.syoki_bst;
				set.syoki_offset = this.syoki_offset;
				set.syokisetend = this.syokisetend;
				set.thr_para = this.thr_para;
				set.warning_bst = this.warning_bst;
				set.warning_bst_on = this.warning_bst_on;

				return set;
			}

			/*------------------------*/
			/* バイト配列に変換して返す */
			/*------------------------*/
			public Byte[] ToByteArray()
			{
				// GetSettingSize() resolves to the outer class's static method and gives 1655. The
				// indexer maps addresses only up to 1651, so bytes 1652 to 1654 come out as 0, as
				// every gap address does.
				int size = GetSettingSize();
				Byte[] arr = new Byte[size];
				for (UInt32 i = 0; i < size; i++)
				{
					// Each byte goes through the getter, which also overwrites the scratch fields
					// i, j and k.
					arr[i] = this[i];
				}

				return arr;
			}

			/// <summary>
			/// Sets the scalar settings and the small arrays. map2, afr_map, the *_only tables,
			/// reserve1, disp_ver, ButterflySig, ButterflySig_FLG, Throttle_FLG, MapFunction_AFR
			/// and the reserve arrays are left as they are.
			/// </summary>
			public void init_setting()
			{

				/*EVC設定*/
				sel_rev0_spd1 = 0;			//回転数(0) 車速:1
				comp_unit = 0;				//単位系[kPa][PSI]
				bypassType = 0;				//アクチュエータ[EVC][EBC]
				kitou_su = 3;				//キトー数
				ix_spped = 1;				//IX速度
				// thr_para words occupy addresses 14 to 17; 500 = 0x01F4 reads back through the
				// indexer as 0xF4 at 14 and 0x01 at 15.
				thr_para[0] = 500;			//停止状態判定しきい値[0]
				thr_para[1] = 4500;			//停止状態判定しきい値[1]
				normal_bst_max = 60;		//ノーマル載率
				syoki_bst = 80;				//初期値過給圧
				syoki_offset = 100;			//初期値オフセット
				dsp_timing = 1;				//タイミングを測る刻み
				// All three basic boost and offset entries get the same defaults, 80 and 100.
				for (int i = 0; i < 3; i++)
				{
					kihon_bst[i] = 80;		//基本値過給圧
					kihon_offset[i] = 100;	//基本値オフセット
				}
				peek_hold = 0;				//ビークホールド[しない][常時][作動時]
				drop_bst_on = 0;			//ドロップ表示しきい値機能[オン][オフ]
				drop_bst = 1;				//ドロップ表示しきい値
				warning_bst_on = 1;			//表示しきい値機能[オン][オフ]
				// 300 = 0x012C, so addresses 38 and 39 read back 0x2C and 0x01.
				warning_bst = 300;			//しきい値
				bar_max[0] = 300;			//バー最大値[0]
				bar_max[1] = 300;			//バー最大値[1]
				bar_max8[0] = 120;			//片方バー最大値[0]
				bar_max8[1] = 100;			//片方バー最大値[1]
				bar_grapha = 0;				//バーグラフ機能[なし][あり][あり(色替)]
				bar_peek = 0;				//ピーク過給圧/現在過給圧
				for (int i = 0; i < 3; i++)
				{
					map_kinou[i] = 0;		//マッピング機能[オフ][オン]
				}
				after_image = 0;		//残像処理[オフ]

				/*コントローラ設定*/
				sampling_time = 4;			//サンプリングタイム4ms固定?
				settei_AB = 0;				//設定モード
				BackColor = 0;				//背景色[黒][白][渋?]
				f_lcd = 0;					//インターフェクト(0) FCL2:1		
				pow_on = 0;					//自動点灯[オフ][4s][6s][8s][10s]
				Languages = 0;				//言語選択(0) 日本語:1
				// BackLight is written in place, so if SetFromDataClassSetting has made it shared,
				// these defaults also change the other object's array.
				BackLight[0] = 100;			//明るさ[0]
				BackLight[1] = 30;			//明るさ[1]
				BackLightSel = 0;			//明るさ：0/E連動：1
				syokisetend = 0;			//設定完了 0:初期化前状態 1:ｷｯﾄｰ設定完了
				lock_data = 0;				//各種ロック情報
				scr_boost = 0;              //SCR過給圧[第1段]
				scr_time = 0;               //SCR作動時間[第1段]


				flash_wrcmd = 0;			//FLASHに書き込むとき1
			}
		}




	}
}
