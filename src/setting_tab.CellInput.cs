/*
 * Handles input on the map grid: clipboard paste, key shortcuts, clamping of edited values,
 * context-menu actions, and the boost ranges that depend on bypass type. The paste path and the
 * value-changed handler both detach CellValueChanged while they write cells, so their own writes
 * do not re-enter it. They clamp each value with MinMaxOK against the per-cell limits in MapMinMax
 * and mark written cells red. They then recolour against the p1 table and refresh the graph. Paste
 * also records undo data through Buf_reflesh first and then enables the undo menu item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public partial class setting_tab : UserControl
    {
        /// <summary>
        /// Groups the numeric settings a spin box takes: limits, decimal places, step and current
        /// value.
        /// </summary>
        private struct _tag_barmax
        {
            public Int32 Max;
            public Int32 Min;
            public Int32 DecimalPlaces;
            public Decimal Increment;
            public Decimal Value;
        };

        //貼り付け処理
        private void PasteDataGridView()
        {
            //クリップボードから文字列を取得する
            string strClipboard = Clipboard.GetText();

            //クリップボードに文字列があるか確認。
            if (Clipboard.ContainsText() && !String.IsNullOrEmpty(strClipboard))
            {
                //(念のため)改行のパターンを\nに変換（\r\n→\n,\r→\n）
                strClipboard = strClipboard.Replace("\r\n", "\n");
                // This must run after the "\r\n" replacement; doing it first would turn each
                // "\r\n" into "\n\n" and add empty rows. For example, "1\t2\r\n3\t4\r\n" becomes
                // "1\t2\n3\t4" after the trim.
                strClipboard = strClipboard.Replace('\r', '\n');

                //\nが最後に残ると不要な空セルが張り付くので、\nが残っていたら削除する。
                strClipboard = strClipboard.TrimEnd('\n');

                //文字列を改行コードで分割して配列に格納
                string[] rowText = strClipboard.Split('\n');
                //文字列を改行とタブコード（セルの切れ目を表すコード）で分割して配列に格納　
                string[][] cellText = new string[rowText.Length][];
                // Rows may split into different numbers of cells; the paste loop checks each row's
                // length before indexing it.
                for (int i = 0; i < rowText.Length; i++)
                {
                    cellText[i] = rowText[i].Split('\t');
                }

                //増分値（データグリッドで行・列で何個ずれているかを表す）
                int X = 65536;
                // 65536 starts above any real index, so the loop keeps the smallest column and row
                // over all selected cells, which may come from different cells. With no selection
                // both stay 65536, the bounds checks break at once, and nothing is pasted.
                int Y = 65536;
                for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
                {
                    //選択セルの左上を貼り付け開始位置にする
                    if (dataGridView1.SelectedCells[i].ColumnIndex < X)
                        X = dataGridView1.SelectedCells[i].ColumnIndex;
                    if (dataGridView1.SelectedCells[i].RowIndex < Y)
                        Y = dataGridView1.SelectedCells[i].RowIndex;
                }

                //戻すボタンの情報
                Buf_reflesh();

                //値セット 今後のイベント変更を無視する
                dataGridView1.CellValueChanged -= this.dataGridView1_CellValueChanged;

                //貼り付け処理（増分から2重ループで順番張りつける）
                for (int k = 0; k < cellText[0].Length; k++)
                {
                    //グリッドの範囲外ならbreak
                    if ((X + k) >= dataGridView1.ColumnCount) break;
                    // The column loop is bounded by the first row's cell count. Later rows that
                    // are wider are cut to that width, and shorter rows are skipped by the length
                    // check below.
                    for (int i = 0; i < cellText.Length; i++)
                    {
                        //グリッドの範囲外ならbreak
                        if ((Y + i) >= dataGridView1.RowCount) break;
                        // Empty clipboard cells leave the grid value as it was.
                        if (k < cellText[i].Length && cellText[i][k] != "")
                        {
                            if (!dataGridView1[X + k, Y + i].ReadOnly)
                            {
                                //エラー処理
                                //グリッドの範囲外の値ならmax-min値にして値セットする
                                try
                                {
                                    // Any exception here is swallowed, so that cell keeps its old
                                    // value and is not turned red, and pasting goes on with the
                                    // next cell.
                                    dataGridView1[X + k, Y + i].Value = MinMaxOK(cellText[i][k], MapMinMax[1][Y + i, X + k], MapMinMax[0][Y + i, X + k]);
                                    dataGridView1[X + k, Y + i].Style.ForeColor = Color.Red;//赤
                                }
                                catch { }
                            }
                        }
                    }
                }

                // The handler is reattached only after every write, so pasted values are clamped
                // here and not again by the per-cell change logic.
                dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;

                //p1テーブルの比較色つけ
                DrawHikaku(false, null);

                // Reading Handle forces the window handle to exist; the returned string is
                // discarded.
                Handle.ToString();

                //backgroundに描いたビットマップ初期化
                ofscr_datagridview1.Dispose();
                //backgroundに描いたビットマップ再初期化
                ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
                //datagridを描く
                dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
                // The old snapshot is disposed before a new one is made at the grid's current
                // size, so the snapshot matches the redrawn grid.
                dataGridView1_Refresh();
                //グラフのリフレッシュ
                RefleshGraph();

                //戻すボタンOK状態
                元に戻すToolStripMenuItem.Enabled = true;
            }
        }
        //ペースト
        private void dataGridView1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+V pastes and Escape clears the selection; Ctrl with Escape does nothing.
            if (e.Control)
            {
                if (e.KeyCode == Keys.V)
                {
                    //貼り付け処理
                    PasteDataGridView();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ClearCellSelect();
            }
        }

        private delegate void _dlg_mapeditmode();
        private delegate Int32 _dlg_mapsel();

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //選択セルなかったらキャンセル
            DataGridViewCell[] cell = GetSelectCells();
            // This return comes before the handler is detached, so it stays attached.
            if (cell.Length < 1)
            {
                return;
            }

            //値セットのため、イベントキャンセル
            dataGridView1.CellValueChanged -= this.dataGridView1_CellValueChanged;

            //値変更のあった座標格納
            Int32 cx = e.ColumnIndex;
            Int32 cy = e.RowIndex;

            // Both limit updates run before the value is read and clamped against MapMinMax.
            ChangeMapColRowMinMax(cx, cy);

            //最大最小値の更新
            ChangeMapMinMax(cx, cy);

            //入力された値をデシマルに変換してみて、エラーならデフォルトに戻す
            Decimal Value;
            // Input that is not a number restores the table and returns; tResetMapTable
            // reattaches this handler.
            try
            {
                // A null cell value converts to 0 and does not reset the table; text that is not a
                // number throws.
                Value = Convert.ToDecimal(dataGridView1[cx, cy].Value);
            }
            catch
            {
                //デフォルト値に戻す
                tResetMapTable(Color.Black, false, false);
                return;
            }

            //最大最小値の許容範囲内だったら値を変えない
            //最大最小値のガードに引っかかったら、書き換えガードにひっかかったよ色にする（赤
            dataGridView1[cx, cy].Value = MinMaxOK(Value, MapMinMax[1][cy, cx], MapMinMax[0][cy, cx]);
            // The edited cell is marked red whether or not clamping changed its value.
            dataGridView1[cx, cy].Style.ForeColor = Color.Red;

            //もし2個以上のセルが選択されてたら選択皆々から値をもらう
            if (cell.Length > 1)
            {
                // Every selected cell, including the edited one, gets the edited cell's clamped
                // value, clamped again against its own limits. For example, with three cells
                // selected and 120 typed into one, each cell gets MinMaxOK(that value, its own
                // limits).
                for (int i = 0; i < cell.Length; ++i)
                {
                    cx = cell[i].ColumnIndex;
                    cy = cell[i].RowIndex;

                    ChangeMapMinMax(cx, cy);

                    //左のheaderと上のheaderは値つぎこまない
                    if (!(cx == 0 && cy >= 1) && !(cx >= 1 && cy == 0))
                    {
                        //input value
                        //最大最小値の許容範囲内だったら値を変えない
                        //最大最小値のガードに引っかかったら、書き換えガードにひっかかったよ色にする（赤
                        dataGridView1[cx, cy].Value = MinMaxOK(dataGridView1[e.ColumnIndex, e.RowIndex].Value, MapMinMax[1][cy, cx], MapMinMax[0][cy, cx]);
                    }
                    // Header cells skipped above are still coloured red.
                    dataGridView1[cx, cy].Style.ForeColor = Color.Red;
                }
            }

            //chek header min max
            //ヘッダの最大最小値が変わってしまっていたら戻す
            CheckMapHeaderMinMax();

            //値セットおkなのでイベントリターン
            dataGridView1.CellValueChanged += this.dataGridView1_CellValueChanged;

            //p1テーブル比較色つけ
            DrawHikaku(false, null);
            //グラフのリフレッシュ
            RefleshGraph();

            cell.Initialize();
        }
        //定数増減図形選択
        private void 定数増減ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Teisu();
        }
        //割合増減図形選択
        private void 割合増減ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Wariai();
        }
        //均等分割図形選択
        private void 均等分割ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Kintou();
        }
        //切り取り
        private void 切り取りToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Datagrid_Cut();
        }
        //コピー
        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Datagrid_Copy();
        }
        //貼り付け
        private void 貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteDataGridView();
        }
        //戻すボタン押下
        private void 元に戻すToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //戻すボタンの情報から元に戻す処理
            ResetMapTable_ColorReturn(false);

            //戻すボタン無効
            元に戻すToolStripMenuItem.Enabled = false;
        }
        //マップようカーソル
        private void dataGridView1_Click(object sender, EventArgs e)
        {
            //クリックフラグON
            click = true;

            //オプションのカーソル編集の有効時、かつ、カーソルが有効時
            if (CursorTraceEnable)
            {
                //cellが選ばれるたびにcellが編集状態にならないようclearselectionする
                dataGridView1.ClearSelection();
            }
            // Calls the selection handler directly, so selection updates still run after
            // ClearSelection.
            dataGridView1_SelectionChanged(sender, e);
        }
        //cell編集モードに変えるとき
        private delegate void dlg_selabc();
        private void dataGridView1_EditingControlShowing_1(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //クリックしていない場合、カーソル編集モードにしない
            if (CursorTraceEnable && click)
            {
                // While cursor tracing is on, an edit started by a click is ended at once. Because
                // click is reset below, edits started from the keyboard go ahead.
                dataGridView1.EndEdit();
            }

            //クリック初期化
            click = false;
        }
        //cell表示反映イベント
        private void dataGridView1_CellStyleContentChanged(object sender, DataGridViewCellStyleContentChangedEventArgs e)
        {
            //軌跡表示が有効な場合
            if (KisekiEnable)
            {
                // This rebuilds the same grid snapshot as paste, but only while the trail display
                // is on.
                Handle.ToString();

                //裏の画像初期化
                ofscr_datagridview1.Dispose();
                //裏の画像再作成
                ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
                //裏にデータグリッドの描画内容を保存している
                dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
            }
        }

        /// <summary>
        /// Passing true disables every listed boost-related control, and passing false enables them
        /// again.
        /// </summary>
        private void VacuumMode_Set(Boolean enable)
        {
            //バキュームモードならBAS OVER関係を全て無効化
            Boolean fEnable = !enable;
            DropBst_En.Enabled = fEnable;
            drop_bst_num.Enabled = fEnable;
            kpa4.Enabled = fEnable;
            Warning_En.Enabled = fEnable;
            warning_num.Enabled = fEnable;
            kpa5.Enabled = fEnable;
            label19.Enabled = fEnable;
            Normal_bst.Enabled = fEnable;
            kpa6.Enabled = fEnable;
            label20.Enabled = fEnable;
            Initial_bst.Enabled = fEnable;
            kpa7.Enabled = fEnable;
            label21.Enabled = fEnable;
            Initial_offset.Enabled = fEnable;
            perc4.Enabled = fEnable;
        }

        //エンジン系統選択
        private void BypassType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The P1 limits are updated before the boost ranges change.
            ChangeMinMaxP1();

            //surge/bypass/vac選択に変更があった際にBstの設定範囲を変えている
            if (EVC6_Pro_Set && 2 == BypassType.SelectedIndex)//eva
            {
                boostA.Minimum = Bst_unit.SelectedIndex == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostA.Maximum = Bst_unit.SelectedIndex == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
                boostB.Minimum = Bst_unit.SelectedIndex == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostB.Maximum = Bst_unit.SelectedIndex == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;
                boostC.Minimum = Bst_unit.SelectedIndex == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostC.Maximum = Bst_unit.SelectedIndex == 0 ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM;

                // Values are set after Minimum and Maximum, so each one falls inside the new
                // range; a spin box throws if a value is set outside its limits.
                boostA.Value = Bst_unit.SelectedIndex == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostB.Value = Bst_unit.SelectedIndex == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                boostC.Value = Bst_unit.SelectedIndex == 0 ? MIN_KPA_VACUUM : MIN_PSI_VACUUM;
                BarMaxStruct[0].Value = 0; //ブーストバーMAX値
            }
            else
            {
                // Outside vacuum mode the lower bound of each boost follows Normal_bst, and each
                // value starts at that bound.
                boostA.Minimum = Normal_bst.Value;
                boostA.Maximum = Bst_unit.SelectedIndex == 0 ? MAX_KPA1 : MAX_PSI1;
                boostB.Minimum = Normal_bst.Value;
                boostB.Maximum = Bst_unit.SelectedIndex == 0 ? MAX_KPA1 : MAX_PSI1;
                boostC.Minimum = Normal_bst.Value;
                boostC.Maximum = Bst_unit.SelectedIndex == 0 ? MAX_KPA1 : MAX_PSI1;
                boostA.Value = Normal_bst.Value;
                boostB.Value = Normal_bst.Value;
                boostC.Value = Normal_bst.Value;
                BarMaxStruct[0].Value = Bst_unit.SelectedIndex == 0 ? MAX_KPA1 : MAX_PSI1; //ブーストバーMAX値
            }

            // The boost bar limit is pushed to the control after both branches, so it follows the
            // chosen type and unit; BarMax shows it only while the boost bar is selected.
            if (BarSel.SelectedIndex == 0) BarMax.Value = BarMaxStruct[0].Value;
        }

        private void BypassType_DropDown(object sender, EventArgs e)
        {
        }

        //dataGridView1のリサイズ時のイベント
        private void dataGridView1_SizeChanged(object sender, EventArgs e)
        {
            // The flag is only raised here and is never cleared in this handler.
            if (sizechange == false)
            {
                sizechange = true;
            }
        }
    }
}
