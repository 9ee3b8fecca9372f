using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EasyWriter_6.data;

namespace EasyWriter_6
{
    public partial class setting_tab : UserControl
    {
        /// <summary>
        /// Expands each of the three 5x5 control maps in map into a 10x10 map in map2, and the
        /// 5-entry axis tables into 10 entries. When EnableConvert is true, source cells land on
        /// even indices and the odd cells are filled by averaging their neighbours. When it is
        /// false, the last row and column are shifted onto index 9, and the boost and offset cells
        /// left between them are not written here.
        /// </summary>
        public void Convert_EVC6toIR(bool EnableConvert)
        {
            if (EnableConvert)
            {
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        data.setting_data.map2.tbl_rpm[inx, iny * 2] = data.setting_data.map.tbl_rpm[inx, iny];
                        data.setting_data.map2.tbl_speed[inx, iny * 2] = data.setting_data.map.tbl_speed[inx, iny];
                        data.setting_data.map2.tbl_thr[inx, iny * 2] = data.setting_data.map.tbl_thr[inx, iny];
                        for (int jn = 0; jn < 5; jn++)
                        {
                            data.setting_data.map2.bst[inx, iny * 2, jn * 2] = data.setting_data.map.bst[inx, iny, jn];
                            data.setting_data.map2.offset[inx, iny * 2, jn * 2] = data.setting_data.map.offset[inx, iny, jn];
                        }
                    }
                }

                // Second pass fills the odd cells from the even cells placed above. Index 10 does
                // not exist, so the last step (iny or jn equal to 4) has to be handled separately.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        if (iny >= 4)
                        {
                            // For the last axis entry the source value moves out to index 9, and
                            // index 8 is rewritten as the mean of indices 7 and 9. The copy must
                            // come first, because index 8 still holds the source value. Example: a
                            // source of 6000 becomes entry 9 = 6000, and with entry 7 = 5000,
                            // entry 8 = 5500. Entry 7 was already filled when iny was 3.
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = data.setting_data.map2.tbl_rpm[inx, iny * 2];
                            data.setting_data.map2.tbl_rpm[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] + data.setting_data.map2.tbl_rpm[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = data.setting_data.map2.tbl_speed[inx, iny * 2];
                            data.setting_data.map2.tbl_speed[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] + data.setting_data.map2.tbl_speed[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = data.setting_data.map2.tbl_thr[inx, iny * 2];
                            data.setting_data.map2.tbl_thr[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] + data.setting_data.map2.tbl_thr[inx, iny * 2 - 1]) / 2);
                        }
                        else
                        {
                            // An odd axis entry is the truncated integer mean of the even entries
                            // on either side. Example: 2000 and 3000 give 2500; 1 and 2 give 1.
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2] + data.setting_data.map2.tbl_rpm[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2] + data.setting_data.map2.tbl_speed[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2] + data.setting_data.map2.tbl_thr[inx, iny * 2 + 2]) / 2);
                        }

                        for (int jn = 0; jn < 5; jn++)
                        {
                            // This is the corner block at rows 8–9 and columns 8–9. All three new
                            // cells copy [8,8], because there is no index 10 to average with.
                            if (iny >= 4 && jn >= 4)
                            {
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                            }
                            else if (iny >= 4)
                            {
                                // In row 8, column cells are averaged along the column axis and
                                // row 9 copies row 8. Row 8 is later rebuilt by the third pass.
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2]) / 2);
                            }
                            else if (jn >= 4)
                            {
                                // In column 8, row cells are averaged along the row axis and
                                // column 9 copies column 8. Column 8 is later rebuilt by the third
                                // pass.
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.bst[inx, iny * 2, jn * 2];
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = data.setting_data.map2.offset[inx, iny * 2, jn * 2];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2]) / 2);
                            }
                            else
                            {
                                // Interior cells use horizontal and vertical midpoints. The
                                // diagonal cell is the mean of the four surrounding source cells.
                                // Example: 10, 20, 30 and 40 give 25. The sum goes through int, so
                                // it cannot overflow a short before the division.
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = (short)((data.setting_data.map2.bst[inx, iny * 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2] + data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 2] + data.setting_data.map2.bst[inx, iny * 2 + 2, jn * 2 + 2]) / 4);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2]) / 2);
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = (byte)((data.setting_data.map2.offset[inx, iny * 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2] + data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 2] + data.setting_data.map2.offset[inx, iny * 2 + 2, jn * 2 + 2]) / 4);
                            }
                        }
                    }
                }

                // Third pass recomputes row 8 and column 8 as the mean of their neighbours at 7
                // and 9. This spreads the source last row and column out to index 9. The order
                // matters: a row 8 cell uses column 9, which the earlier passes already set.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 10; iny++)
                    {
                        for (int jn = 0; jn < 10; jn++)
                        {
                            if (iny == 8 && jn == 8)
                            {
                                // The result written for cell [8,8] here is always overwritten by
                                // the iny == 8 branch just below, because that branch is a
                                // separate if rather than an else-if.
                                data.setting_data.map2.bst[inx, iny, jn] = (short)((data.setting_data.map2.bst[inx, iny - 1, jn] + data.setting_data.map2.bst[inx, iny + 1, jn] + data.setting_data.map2.bst[inx, iny, jn - 1] + data.setting_data.map2.bst[inx, iny, jn + 1]) / 4);
                                data.setting_data.map2.offset[inx, iny, jn] = (byte)((data.setting_data.map2.offset[inx, iny - 1, jn] + data.setting_data.map2.offset[inx, iny + 1, jn]) / 4);
                            }
                            if (iny == 8)
                            {
                                // Row 8 cells, including [8,8], become the mean of rows 7 and 9 in
                                // the same column.
                                data.setting_data.map2.bst[inx, iny, jn] = (short)((data.setting_data.map2.bst[inx, iny - 1, jn] + data.setting_data.map2.bst[inx, iny + 1, jn]) / 2);
                                data.setting_data.map2.offset[inx, iny, jn] = (byte)((data.setting_data.map2.offset[inx, iny - 1, jn] + data.setting_data.map2.offset[inx, iny + 1, jn]) / 2);
                            }
                            else if (jn == 8)
                            {
                                // Column 8 cells, outside row 8, become the mean of columns 7 and
                                // 9. Rows below 8 read row 9, which is already set. Row 9 reads
                                // its own row.
                                data.setting_data.map2.bst[inx, iny, jn] = (short)((data.setting_data.map2.bst[inx, iny, jn - 1] + data.setting_data.map2.bst[inx, iny, jn + 1]) / 2);
                                data.setting_data.map2.offset[inx, iny, jn] = (byte)((data.setting_data.map2.offset[inx, iny, jn - 1] + data.setting_data.map2.offset[inx, iny, jn + 1]) / 2);
                            }
                        }
                    }
                }
            }
            else
            {
                // Places source cells directly, without averaging the map body. The last source
                // row or column goes to index 9 instead of 8.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        data.setting_data.map2.tbl_rpm[inx, iny * 2] = data.setting_data.map.tbl_rpm[inx, iny];
                        data.setting_data.map2.tbl_speed[inx, iny * 2] = data.setting_data.map.tbl_speed[inx, iny];
                        data.setting_data.map2.tbl_thr[inx, iny * 2] = data.setting_data.map.tbl_thr[inx, iny];
                        for (int jn = 0; jn < 5; jn++)
                        {
                            if (iny >= 4 && jn >= 4)
                            {
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2 + 1] = data.setting_data.map.offset[inx, iny, jn];
                            }
                            else if (jn >= 4)
                            {
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2 + 1] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2 + 1] = data.setting_data.map.offset[inx, iny, jn];
                            }
                            else if (iny >= 4)
                            {
                                data.setting_data.map2.bst[inx, iny * 2 + 1, jn * 2] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2 + 1, jn * 2] = data.setting_data.map.offset[inx, iny, jn];
                            }
                            else
                            {
                                data.setting_data.map2.bst[inx, iny * 2, jn * 2] = data.setting_data.map.bst[inx, iny, jn];
                                data.setting_data.map2.offset[inx, iny * 2, jn * 2] = data.setting_data.map.offset[inx, iny, jn];
                            }
                        }
                    }
                }

                // The axis tables still get interpolated here. Entry 8 becomes the mean of entries
                // 7 and 9, the same as in the converted path.
                for (int inx = 0; inx < 3; inx++)
                {
                    for (int iny = 0; iny < 5; iny++)
                    {
                        if (iny >= 4)
                        {
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = data.setting_data.map2.tbl_rpm[inx, iny * 2];
                            data.setting_data.map2.tbl_rpm[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] + data.setting_data.map2.tbl_rpm[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = data.setting_data.map2.tbl_speed[inx, iny * 2];
                            data.setting_data.map2.tbl_speed[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] + data.setting_data.map2.tbl_speed[inx, iny * 2 - 1]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = data.setting_data.map2.tbl_thr[inx, iny * 2];
                            data.setting_data.map2.tbl_thr[inx, iny * 2] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] + data.setting_data.map2.tbl_thr[inx, iny * 2 - 1]) / 2);
                        }
                        else
                        {
                            data.setting_data.map2.tbl_rpm[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_rpm[inx, iny * 2] + data.setting_data.map2.tbl_rpm[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_speed[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_speed[inx, iny * 2] + data.setting_data.map2.tbl_speed[inx, iny * 2 + 2]) / 2);
                            data.setting_data.map2.tbl_thr[inx, iny * 2 + 1] = (byte)((data.setting_data.map2.tbl_thr[inx, iny * 2] + data.setting_data.map2.tbl_thr[inx, iny * 2 + 2]) / 2);
                        }
                    }
                }
            }

            // Rebuilds the cursor and the working map buffer so they match the new map2 contents.
            CreateCursor();
            ResetBufMap(false);
        }

        /// <summary>
        /// Writes every settings page back into setting_data. Pressures are stored as integers:
        /// whole kPa when Bst_unit is 0, otherwise psi × 10. SyokiSetEnd is not read in this
        /// method.
        /// </summary>
        public void Set_Setting_Data(Boolean SyokiSetEnd = true)
        {
            LockInitialData(true);
            CellColor_return();

            // Rounds half up before truncating. Example in kPa: 99.6 + 0.5 gives 100. Example in
            // psi: 14.66 gives (14.66 + 0.05) × 10 = 147.1, stored as 147. The decimal-to-short
            // cast throws OverflowException if the value is out of range.
            data.setting_data.kihon_bst[0] = (short)(Bst_unit.SelectedIndex == 0 ? boostA.Value + 0.5M : (boostA.Value + 0.05M) * 10);
            data.setting_data.kihon_bst[1] = (short)(Bst_unit.SelectedIndex == 0 ? boostB.Value + 0.5M : (boostB.Value + 0.05M) * 10);
            data.setting_data.kihon_bst[2] = (short)(Bst_unit.SelectedIndex == 0 ? boostC.Value + 0.5M : (boostC.Value + 0.05M) * 10);
            data.setting_data.kihon_offset[0] = (byte)offsetA.Value;
            data.setting_data.kihon_offset[1] = (byte)offsetB.Value;
            data.setting_data.kihon_offset[2] = (byte)offsetC.Value;

            data.setting_data.drop_bst_on = Convert.ToByte(DropBst_En.Checked);
            data.setting_data.warning_bst_on = Convert.ToByte(Warning_En.Checked);

            // Same unit rounding as kihon_bst, stored as ushort. A negative control value makes
            // the cast throw.
            data.setting_data.drop_bst = Bst_unit.SelectedIndex == 0 ? (ushort)(drop_bst_num.Value + 0.5M) : (ushort)((drop_bst_num.Value + 0.05M) * 10);
            data.setting_data.warning_bst = Bst_unit.SelectedIndex == 0 ? (ushort)(warning_num.Value + 0.5M) : (ushort)((warning_num.Value + 0.05M) * 10);

            // 制御マップテーブル
            SetMapTable();

            // comp_unit is taken from the combo box, so the unit used above and the unit stored
            // always agree.
            data.setting_data.comp_unit = Convert.ToByte(Bst_unit.SelectedIndex);
            data.setting_data.bypassType = Convert.ToByte(BypassType.SelectedIndex);
            data.setting_data.kitou_su = Convert.ToByte(kitou_su.SelectedIndex);
            data.setting_data.ix_spped = Convert.ToByte(SpeedPulseNum.SelectedIndex);
            data.setting_data.sel_rev0_spd1 = Convert.ToByte(InputSignal.SelectedIndex);
            data.setting_data.thr_para[0] = (ushort)ThrCloseV.Value;
            data.setting_data.thr_para[1] = (ushort)ThrOpenV.Value;
            data.setting_data.normal_bst_max = Bst_unit.SelectedIndex == 0 ? (ushort)(Normal_bst.Value + 0.5M) : (ushort)((Normal_bst.Value + 0.05M) * 10);
            data.setting_data.syoki_bst = Bst_unit.SelectedIndex == 0 ? (ushort)(Initial_bst.Value + 0.5M) : (ushort)((Initial_bst.Value + 0.05M) * 10);
            data.setting_data.syoki_offset = (byte)Initial_offset.Value;

            // システム設定
            data.setting_data.BackColor = Convert.ToByte(BackColorSel.SelectedIndex);
            data.setting_data.Languages = Convert.ToByte(Language.SelectedIndex);

            // 表示設定
            data.setting_data.bar_grapha = Convert.ToByte(BarSel.SelectedIndex);
            // Only the bar_max slot for the bar type currently selected is written. The other
            // slots keep their stored values.
            switch (BarSel.SelectedIndex)
            {
                case 0:
                case 1:
                // Bar types 0 and 1 are pressures and use the same kPa/psi×10 rounding as the
                // boost values.
                data.setting_data.bar_max[BarSel.SelectedIndex] = Bst_unit.SelectedIndex == 0 ? (ushort)(BarMax.Value + 0.5M) : (ushort)((BarMax.Value + 0.05M) * 10);
                    break;

                case 2:
                    // For rpm input (InputSignal 0) the value is stored divided by 100, otherwise
                    // divided by 10. Example: 8000 rpm is stored as 80, and 180 km/h as 18. The
                    // result must fit in a byte.
                    data.setting_data.bar_max8[0] = InputSignal.SelectedIndex == 0 ? (byte)(BarMax.Value / 100) : (byte)(BarMax.Value / 10);
                    break;

                case 3:
                    data.setting_data.bar_max8[1] = (byte)BarMax.Value;
                    break;
            }

            data.setting_data.bar_peek = Convert.ToByte(BarPeakOn.SelectedIndex);
            data.setting_data.after_image = Convert.ToByte(AfterImgOn.SelectedIndex);
            data.setting_data.sampling_time = (byte)SampleTime.Value;
            // BackLightSel is 0 when A is checked and 1 otherwise. Set_Tab_P5 reverses this
            // mapping.
            data.setting_data.BackLightSel = Convert.ToByte(BackLightSelA.Checked ? 0 : 1);
            data.setting_data.BackLight[0] = (byte)BackLightA.Value;
            data.setting_data.BackLight[1] = (byte)BackLightB.Value;
            data.setting_data.dsp_timing = (byte)DispTim.SelectedIndex;
            data.setting_data.buzzer_off = Convert.ToByte(BuzzerOn.SelectedIndex);

            // システム共通設定
            data.setting_data.scr_boost = Bst_unit.SelectedIndex == 0 ? (byte)(SCR_bst.Value + 0.5M) : (byte)((SCR_bst.Value + 0.05M) * 10);
            data.setting_data.scr_time = (byte)SCR_Time.Value;

            // ロック
            data.setting_data.lock_data = (LockEnable.Checked) && (LockDataCheck()) ? GetLockData() : (ushort)0;

        }

        /// <summary>
        /// 矢印の描画
        /// </summary>
        private void Draw_Arrow(Point Ps, Point Pe, Boolean SCapOn, Boolean ECapOn)
        {
            // This draws straight onto the control with CreateGraphics. Anything drawn this way is
            // lost on the next repaint, which is why it is called from Map_Paint.
            Graphics g = Map.CreateGraphics();
            Pen p = new Pen(Color.Black, 1.0F);

            if (SCapOn)
            {
                // Caps are applied only on the ends that were requested. A 4×4 arrow cap is used
                // for each.
                p.CustomStartCap = new AdjustableArrowCap(4f, 4f);
            }
            if (ECapOn)
            {
                p.CustomEndCap = new AdjustableArrowCap(4f, 4f);
            }
            g.DrawLine(p, Ps, Pe);
            g.Dispose();
        }
        /// <summary>
        /// タブ「一般」の初期化
        /// </summary>
        private void Set_Tab_P1()
        {
            // Vacuum ranges apply only with EVC6_Pro_Set and bypassType 2. Otherwise the lower
            // limit for the boost values is normal_bst_max.
            if (EVC6_Pro_Set && data.setting_data.bypassType == 2)
            {
                boostA.Minimum = data.setting_data.comp_unit == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostB.Minimum = data.setting_data.comp_unit == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostC.Minimum = data.setting_data.comp_unit == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostA.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
                boostB.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
                boostC.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
            }
            else
            {
                // Limits are set before Value. Assigning a Value outside Minimum–Maximum makes
                // NumericUpDown throw, so this order is required.
                boostA.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
                boostB.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
                boostC.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
                boostA.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;
                boostB.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;
                boostC.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;
            }

            drop_bst_num.Minimum = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M ;
            drop_bst_num.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2 : MAX_PSI2;

            warning_num.Minimum = 0.0M;
            warning_num.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;

            boostA.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            boostB.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            boostC.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            drop_bst_num.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            warning_num.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;

            boostA.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            boostB.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            boostC.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            drop_bst_num.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            warning_num.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;

            // Stored integers are turned back into display units. In kPa they are used as is; in
            // psi they are divided by 10, so 147 shows as 14.7.
            boostA.Value = data.setting_data.comp_unit == 0 ? data.setting_data.kihon_bst[0] : (decimal)data.setting_data.kihon_bst[0] / 10;
            boostB.Value = data.setting_data.comp_unit == 0 ? data.setting_data.kihon_bst[1] : (decimal)data.setting_data.kihon_bst[1] / 10;
            boostC.Value = data.setting_data.comp_unit == 0 ? data.setting_data.kihon_bst[2] : (decimal)data.setting_data.kihon_bst[2] / 10;
            offsetA.Value = data.setting_data.kihon_offset[0];
            offsetB.Value = data.setting_data.kihon_offset[1];
            offsetC.Value = data.setting_data.kihon_offset[2];

            DropBst_En.Checked = Convert.ToBoolean(data.setting_data.drop_bst_on);
            Warning_En.Checked = Convert.ToBoolean(data.setting_data.warning_bst_on);

            drop_bst_num.Value = data.setting_data.comp_unit == 0 ? data.setting_data.drop_bst : (decimal)data.setting_data.drop_bst / 10;
            warning_num.Value = data.setting_data.comp_unit == 0 ? data.setting_data.warning_bst : (decimal)data.setting_data.warning_bst / 10;

        }

        /// <summary>
        /// マップ再描画
        /// </summary>
        private void Map_Paint(Object sender, PaintEventArgs e)
        {
            Point mapxy = GetMapTableLocation();
            Size mapsiz = GetMapTableSize();
            Point ps = mapxy;
            Point pe = mapxy;
            Point ps2 = mapxy;
            Point pe2 = mapxy;

            // The vertical arrow runs 10 px to the left of the grid, and the horizontal arrow runs
            // 10 px above it.
            ps.Offset(-10, 0);
            pe.Offset(-10, mapsiz.Height);
            ps2.Offset(0, -10);
            pe2.Offset(mapsiz.Width, -10);

            Label_MapCol.Text = InputSignal.SelectedIndex == 0 ? EVC6Language.mes_rev[LanguageIndex] + "[rpm]" : EVC6Language.mes_speed[LanguageIndex] + "[km/h]";

            // MapKinouSel is used as a bit mask. Bit 0 shows the row axis and bit 1 shows the
            // column axis. A value of 3 shows both.
            Label_MapRow.Visible = (MapKinouSel.SelectedIndex & 1) == 1;
            Label_MapCol.Visible = (MapKinouSel.SelectedIndex & 2) == 2;

            switch (MapKinouSel.SelectedIndex)
            {
                case 0:
                    break;

                case 1:
                    // The vertical arrow is shortened by one cell height when only the row axis is
                    // used.
                    pe.Offset(0, -dataGridView1[1, 1].Size.Height);
                    Draw_Arrow(ps, pe, true, true);
                    break;

                case 2:
                    Draw_Arrow(ps2, pe2, true, true);
                    break;

                case 3:
                    Draw_Arrow(ps, pe, true, true);
                    Draw_Arrow(ps2, pe2, true, true);
                    break;
            }
        }

        /// <summary>
        /// タブ「制御設定」の初期化
        /// </summary>
        private void Set_Tab_P2()
        {
            CreateCursor();

            // Only the first map_kinou entry selects the map function shown.
            MapKinouSel.SelectedIndex = data.setting_data.map_kinou[0];
            radioButton1.Checked = true;
            SelABC.SelectedIndex = 0;

            InputSignal.SelectedIndex = data.setting_data.sel_rev0_spd1;
            ResetBufMap(false);
        }
        /// <summary>
        /// タブ「設定」の初期化
        /// </summary>
        private void Set_Tab_P3()
        {
            // Unit and bypass type can be edited only while syokisetend is 0.
            Bst_unit.Enabled = data.setting_data.syokisetend == 0;
            BypassType.Enabled = data.setting_data.syokisetend == 0;
            Bst_unit.SelectedIndex = data.setting_data.comp_unit;
            // OldUnit records the unit currently loaded, so a later change of unit can be compared
            // against it.
            OldUnit = data.setting_data.comp_unit;
            // The mask limits bypassType to 0–3 with EVC6_Pro_Set and to 0–1 without, so a stored
            // value never selects an index that doesn't exist.
            BypassType.SelectedIndex = data.setting_data.bypassType & (EVC6_Pro_Set ? 3 : 1);
            kitou_su.SelectedIndex = data.setting_data.kitou_su;
            SpeedPulseNum.SelectedIndex = data.setting_data.ix_spped;
            InputSignal.SelectedIndex = data.setting_data.sel_rev0_spd1;
            ThrCloseV.Value = data.setting_data.thr_para[0];
            ThrOpenV.Value = data.setting_data.thr_para[1];
        }
        /// <summary>
        /// タブ「システム設定」の初期化
        /// </summary>
        private void Set_Tab_P4()
        {
            Normal_bst.Minimum = 0.0M;
            Normal_bst.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;

            // Initial_bst is limited below by the normal boost maximum, in the current unit.
            Initial_bst.Minimum = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
            Initial_bst.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA1 : MAX_PSI1;

            Normal_bst.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            Normal_bst.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;

            Initial_bst.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            Initial_bst.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;

            Normal_bst.Value = data.setting_data.comp_unit == 0 ? data.setting_data.normal_bst_max : (decimal)data.setting_data.normal_bst_max / 10;
            Initial_bst.Value = data.setting_data.comp_unit == 0 ? data.setting_data.syoki_bst : (decimal)data.setting_data.syoki_bst / 10;
            Initial_offset.Value = data.setting_data.syoki_offset;

            BackColorSel.SelectedIndex = data.setting_data.BackColor;
            Language.SelectedIndex = data.setting_data.Languages;
        }
        /// <summary>
        /// タブ「表示設定」の初期化
        /// </summary>
        private void Set_Tab_P5()
        {
            // The bar unit label is always reset to kPa here, whatever comp_unit is.
            BarUnit.SelectUnit(unit_label.sel_unit.kPa);

            // Item 2 is replaced with the rpm or speed label to match the input signal.
            // SelectedIndex is assigned after this, because removing the item can clear the
            // selection.
            BarSel.Items.RemoveAt(2);
            BarSel.Items.Insert(2, data.setting_data.sel_rev0_spd1 == 0 ? EVC6Language.mes_rev[LanguageIndex] : EVC6Language.mes_speed[LanguageIndex]);
            BarSel.SelectedIndex = data.setting_data.bar_grapha;
            InitiaBarMax();
            int inx = data.setting_data.bar_grapha;

            // Limits come from BarMaxStruct for the stored bar type, after InitiaBarMax has filled
            // it. Maximum and Minimum are set before Value.
            BarMax.Maximum = BarMaxStruct[inx].Max;
            BarMax.Minimum = BarMaxStruct[inx].Min;
            BarMax.DecimalPlaces = BarMaxStruct[inx].DecimalPlaces;
            BarMax.Increment = BarMaxStruct[inx].Increment;
            BarMax.Value = BarMaxStruct[inx].Value;
            BarPeakOn.SelectedIndex = data.setting_data.bar_peek;
            AfterImgOn.SelectedIndex = data.setting_data.after_image;
            // The stored sampling time is passed through MinMaxOK with an upper bound of 15 with
            // EVC6_Pro_Set and 5 without.
            SampleTime.Value = MinMaxOK(data.setting_data.sampling_time, EVC6_Pro_Set ? 15 : 5);
            BackLightSelA.Checked = !Convert.ToBoolean(data.setting_data.BackLightSel);
            BackLightSelB.Checked = Convert.ToBoolean(data.setting_data.BackLightSel);
            BackLightA.Value = data.setting_data.BackLight[0];
            BackLightB.Value = data.setting_data.BackLight[1];
            DispTim.SelectedIndex = data.setting_data.dsp_timing;
            BuzzerOn.SelectedIndex = data.setting_data.buzzer_off;
        }
        /// <summary>
        /// タブ「システム共通設定」の初期化
        /// </summary>
        private void Set_Tab_P6()
        {
            SCR_bst.Minimum = 0.0M;
            SCR_bst.Maximum = data.setting_data.comp_unit == 0 ? MAX_KPA2 : MAX_PSI2;
            SCR_bst.DecimalPlaces = data.setting_data.comp_unit == 0 ? 0 : 1;
            SCR_bst.Increment = data.setting_data.comp_unit == 0 ? 1.0M : 0.1M;
            // scr_boost is a byte, so in psi it is stored as tenths and divided by 10 for display.
            SCR_bst.Value = data.setting_data.comp_unit == 0 ? data.setting_data.scr_boost : (decimal)data.setting_data.scr_boost / 10;
            SCR_Time.Value = data.setting_data.scr_time;
        }
    }
}
