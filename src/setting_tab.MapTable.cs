/*
 * Moves boost-map data between the stored settings, working buffers and the map grid, and keeps
 * input limits in step with the chosen boost unit. ResetBufMap loads all three stored maps into
 * BufMapData, BufMapOffset, BufMapCol and BufMapRow. tResetMapTable paints the map picked by
 * SelABC into dataGridView1, and Buf_reflesh reads the grid back into the buffers and repaints.
 * The ChangeMinMax methods set the NumericUpDown limits and the per-cell MapMinMax bounds that the
 * graph and the unit conversion read. A unit change runs ChangeNum, which widens limits, converts
 * values, restores limits and then converts the buffered maps and the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyWriter_6
{
	public partial class setting_tab : UserControl
	{
		private void Set_Tab_P7()
		{
			// A lock_data of zero means the lock is off, and the four digit boxes are left as they
			// are.
			if (data.setting_data.lock_data != 0)
			{
				LockEnable.Checked = true;
				// lock_data holds four 4-bit digits, most significant first: 0x1234 gives 1, 2, 3,
				// 4 in LockData0 to LockData3.
				LockData0.Value = (decimal)((data.setting_data.lock_data & 61440) >> 12);
				LockData1.Value = (decimal)((data.setting_data.lock_data & 3840) >> 8);
				LockData2.Value = (decimal)((data.setting_data.lock_data & 240) >> 4);
				LockData3.Value = (decimal)(data.setting_data.lock_data & 15);
				return;
			}
			LockEnable.Checked = false;
		}

		private void Set_Tab_P8(string comment)
		{
			CommentText.Text = comment;
		}

		public string GetComment()
		{
			return CommentText.Text;
		}

		private void ResetBufMap(bool hikaku = false)
		{
			// Every map is copied, not only the one SelABC shows, so switching maps later reads
			// from the buffers. The Pro layout uses 10×10 tables from map2, and the other layout
			// uses 5×5 tables from map.
			for (int sel = 0; sel <= 2; sel++)
			{
				for (int j = 0; j <= (EVC6_Pro_Set ? 9 : 4); j++)
				{
					BufMapCol[0, j] = EVC6_Pro_Set ? data.setting_data.map2.tbl_rpm[sel, j] : data.setting_data.map.tbl_rpm[sel, j];
					BufMapCol[1, j] = EVC6_Pro_Set ? data.setting_data.map2.tbl_speed[sel, j] : data.setting_data.map.tbl_speed[sel, j];
					BufMapRow[j] = EVC6_Pro_Set ? data.setting_data.map2.tbl_thr[sel, j] : data.setting_data.map.tbl_thr[0, j];
					for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
					{
						short[,,] bst = EVC6_Pro_Set ? data.setting_data.map2.bst : data.setting_data.map.bst;
						// With comp_unit other than 0 the stored value is in tenths: 123 becomes
						// 12.3. It is then clamped to BstLimit for the current unit.
						BufMapData[sel, j, i] = MinMaxOK(data.setting_data.comp_unit == 0 ? (decimal)bst[sel, j, i] : bst[sel, j, i] / 10m, BstLimit(true), BstLimit(false));
						byte[,,] offset = EVC6_Pro_Set ? data.setting_data.map2.offset : data.setting_data.map.offset;
						BufMapOffset[sel, j, i] = offset[sel, j, i];
					}
				}
			}
			if (hikaku)
			{
				ResetMapTable_HikakuSet();
			}
			else
			{
				ResetMapTable();
			}
			CellColor_return();
			// The buffers now match the stored settings, so there is nothing to undo.
			元に戻すToolStripMenuItem.Enabled = false;
		}

		private void ResetMapTable()
		{
			tResetMapTable(Color.Black, false, false);
		}

		private void ResetMapTable_HikakuSet()
		{
			tResetMapTable(Color.Red, true, false);
		}

		private void ResetMapTable_ColorReturn(bool buf_ref = true)
		{
			if (buf_ref)
			{
				Buf_reflesh();
			}
			tResetMapTable(Color.Black, false, true);
			元に戻すToolStripMenuItem.Enabled = false;
		}

		private void tResetMapTable(Color color, bool Hikaku, bool colorchange)
		{
			if (SelABC.SelectedIndex == -1)
			{
				SelABC.SelectedIndex = 0;
			}
			// The handler is detached while cells are filled so that these writes are not treated
			// as user edits. It is attached again below.
			dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
			for (int j = 0; j <= (EVC6_Pro_Set ? 9 : 4); j++)
			{
				// Row 0 holds the input axis scaled up from the buffer: 35 shows as 3500 for input
				// signal 0 and as 350 for input signal 1. In comparison mode with
				// MapEditModeSelect at 1, the axes come from the Hikaku arrays instead.
				dataGridView1[j + 1, 0].Value = (Hikaku && (MapEditModeSelect.SelectedIndex == 1) ? ((InputSignal.SelectedIndex == 0) ? Hikaku_RPM[0, j] : Hikaku_SPEED[0, j]) : BufMapCol[(InputSignal.SelectedIndex == 1) ? 1 : 0, j]) * ((InputSignal.SelectedIndex == 1) ? 10 : 100);
				if ((Hikaku && (MapEditModeSelect.SelectedIndex == 1)) || colorchange)
				{
					dataGridView1[j + 1, 0].Style.ForeColor = color;
				}
				dataGridView1[0, j + 1].Value = ((Hikaku && (MapEditModeSelect.SelectedIndex == 1)) ? Hikaku_THR[0, j] : BufMapRow[j]);
				if ((Hikaku && (MapEditModeSelect.SelectedIndex == 1)) || colorchange)
				{
					dataGridView1[0, j + 1].Style.ForeColor = color;
				}
				for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
				{
					// With radioButton1 checked the grid shows boost, as an int in kPa or a
					// decimal in PSI, where comparison boost is divided by 10. Otherwise it shows
					// offsets. Grid column 1+j and row 1+i map to buffer index [sel, i, j].
					if (radioButton1.Checked)
					{
						if (Bst_unit.SelectedIndex == 0)
						{
							dataGridView1[1 + j, 1 + i].Value = ((Hikaku && (MapEditModeSelect.SelectedIndex == 0)) ? HikakuBst[SelABC.SelectedIndex, i, j] : Convert.ToInt32(BufMapData[SelABC.SelectedIndex, i, j]));
						}
						else
						{
							dataGridView1[1 + j, 1 + i].Value = 0.1m;
							dataGridView1[1 + j, 1 + i].Value = Convert.ToDecimal(dataGridView1[1 + j, 1 + i].Value) + ((Hikaku && (MapEditModeSelect.SelectedIndex == 0)) ? (decimal)HikakuBst[SelABC.SelectedIndex, i, j] / 10 : Convert.ToDecimal(BufMapData[SelABC.SelectedIndex, i, j])) - 0.1m;
						}
					}
					else
					{
						dataGridView1[1 + j, 1 + i].Value = ((Hikaku && (MapEditModeSelect.SelectedIndex == 0)) ? (object)HikakuOffset[SelABC.SelectedIndex, i, j] : BufMapOffset[SelABC.SelectedIndex, i, j]);
					}
					// Only comparison values, or every cell when colorchange is set, get the
					// colour. Other cells keep their current colour.
					if ((Hikaku && (MapEditModeSelect.SelectedIndex == 0)) || colorchange)
					{
						dataGridView1[1 + j, 1 + i].Style.ForeColor = color;
					}
				}
			}
			dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
			RefleshGraph();
			DrawHikaku(false, null);
			// Reading Handle creates the control's window handle if it does not exist yet, before
			// the grid is drawn to a bitmap.
			IntPtr result = Handle;
			// The old bitmap is disposed before it is replaced so its GDI resources are released,
			// with Drawdatagrid_now set as in DrawHikaku.
			Drawdatagrid_now = true;
			ofscr_datagridview1.Dispose();
			ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
			dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
			Drawdatagrid_now = false;
			dataGridView1_Refresh();
		}

		public void Buf_reflesh()
		{
			for (int j = 0; j <= (EVC6_Pro_Set ? 9 : 4); j++)
			{
				// This is the reverse of the scaling in tResetMapTable: 3500 rpm becomes 35 in the
				// buffer. Convert.ToByte throws if the result is above 255.
				BufMapCol[InputSignal.SelectedIndex, j] = Convert.ToByte(Convert.ToInt32(dataGridView1[j + 1, 0].Value) / ((InputSignal.SelectedIndex == 1) ? 10 : 100));
				BufMapRow[j] = Convert.ToByte(dataGridView1[0, j + 1].Value);
				for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
				{
					if (radioButton1.Checked)
					{
						// In kPa the cell is stored as a whole int, and in PSI it is stored as a
						// decimal, matching how tResetMapTable writes it.
						BufMapData[SelABC.SelectedIndex, i, j] = ((Bst_unit.SelectedIndex == 0) ? Convert.ToInt32(Convert.ToDecimal(dataGridView1[1 + j, 1 + i].Value)) : Convert.ToDecimal(dataGridView1[1 + j, 1 + i].Value));
					}
					else
					{
						BufMapOffset[SelABC.SelectedIndex, i, j] = Convert.ToByte(dataGridView1[1 + j, 1 + i].Value);
					}
				}
			}
			// Buffers now differ from the stored settings, so undo becomes available.
			// ResetMapTable then repaints from the buffers.
			元に戻すToolStripMenuItem.Enabled = true;
			ResetMapTable();
		}

		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			for (int j = 0; j <= (EVC6_Pro_Set ? 9 : 4); j++)
			{
				for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
				{
					// When this runs, the grid still holds the previous view. If boost was just
					// unchecked, the grid holds boost and is saved to BufMapData. If it was just
					// checked, the grid holds offsets and is saved to BufMapOffset.
					if (!radioButton1.Checked)
					{
						BufMapData[SelABC.SelectedIndex, i, j] = dataGridView1[1 + j, 1 + i].Value;
					}
					else
					{
						BufMapOffset[SelABC.SelectedIndex, i, j] = Convert.ToByte(dataGridView1[1 + j, 1 + i].Value);
					}
				}
			}
			// false skips Buf_reflesh, which would read the old view's values as if they belonged
			// to the new view.
			ResetMapTable_ColorReturn(false);
			dataGridView1_Refresh();
		}

		private void GraphSet()
		{
		}

		private void ShowGraph()
		{
			// An Owner of null is taken to mean no graph window is open, so a new MapGraph is
			// built for the current map size.
			if (graph.Owner == null)
			{
				graph = new MapGraph(EVC6_Pro_Set);
				graph.frmMain = (Form1)FindForm();
			}
			graph.Owner = FindForm();
			GraphSet();
			graph.Show();
		}

		public void CloseGraph()
		{
			graph.Close();
		}

		private void button_graph_Click(object sender, EventArgs e)
		{
			if (graph.Owner == null)
			{
				ShowGraph();
				CreateGraph();
				// MapViewChange receives true for input signal 0 (rpm) and false for input signal 1.
				graph.MapViewChange(MapKinouSel.SelectedIndex, radioButton1.Checked, InputSignal.SelectedIndex == 0);
			}
		}

		private void CreateGraph()
		{
			// The array includes the header row and column: 11×11 for the Pro layout and 6×6
			// otherwise. array[j, i] is grid column j, row i.
			decimal[,] array = EVC6_Pro_Set ? new decimal[11, 11] : new decimal[6, 6];
			for (int j = 0; j <= (EVC6_Pro_Set ? 10 : 5); j++)
			{
				for (int i = 0; i <= (EVC6_Pro_Set ? 10 : 5); i++)
				{
					array[j, i] = Convert.ToDecimal(dataGridView1[j, i].Value);
				}
			}
			// The first argument is true when the grid holds kPa boost or offsets, and false for
			// PSI boost.
			graph.CreateGraph(Bst_unit.SelectedIndex == 0 || !radioButton1.Checked, array, MapMinMax[0], MapMinMax[1]);
			graph.SetGraphZeroPoint(radioButton1.Checked);
			graph.SetMapFunc(MapKinouSel.SelectedIndex);
		}

		private void RefleshGraph()
		{
			decimal[,] array = EVC6_Pro_Set ? new decimal[11, 11] : new decimal[6, 6];
			for (int j = 0; j <= (EVC6_Pro_Set ? 10 : 5); j++)
			{
				for (int i = 0; i <= (EVC6_Pro_Set ? 10 : 5); i++)
				{
					array[j, i] = Convert.ToDecimal(dataGridView1[j, i].Value);
				}
			}
			// The cell bounds are recomputed before the graph receives them, so the graph uses
			// limits that match the current buffers.
			ChangeMapMinMaxAll();
			graph.SetGraphData(Bst_unit.SelectedIndex == 0 || !radioButton1.Checked, array, MapMinMax[0], MapMinMax[1]);
			graph.SetGraphZeroPoint(radioButton1.Checked);
			// The last argument is true when sel_rev0_spd1 is 0.
			graph.SetHeadder(MapKinouSel.SelectedIndex, radioButton1.Checked, data.setting_data.sel_rev0_spd1 == 0);
		}

		private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// The grid snapshot is taken again after each edit so the bitmap shows the new value.
			EditNow = false;
			IntPtr result = Handle;
			ofscr_datagridview1.Dispose();
			ofscr_datagridview1 = new Bitmap(dataGridView1.Width, dataGridView1.Height);
			dataGridView1.DrawToBitmap(ofscr_datagridview1, dataGridView1.ClientRectangle);
			dataGridView1_Refresh();
		}

		private void ChangeMinMaxP1()
		{
			// With the Pro layout and BypassType 2, boost A to C use the vacuum range. Otherwise
			// their lower limit follows Normal_bst.
			if (EVC6_Pro_Set && BypassType.SelectedIndex == 2)
			{
				boostA.Minimum = ((Bst_unit.SelectedIndex == 0) ? MIN_KPA_VACUUM : MIN_PSI_VACUUM);
				boostA.Maximum = ((Bst_unit.SelectedIndex == 0) ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM);
				boostB.Minimum = ((Bst_unit.SelectedIndex == 0) ? MIN_KPA_VACUUM : MIN_PSI_VACUUM);
				boostB.Maximum = ((Bst_unit.SelectedIndex == 0) ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM);
				boostC.Minimum = ((Bst_unit.SelectedIndex == 0) ? MIN_KPA_VACUUM : MIN_PSI_VACUUM);
				boostC.Maximum = ((Bst_unit.SelectedIndex == 0) ? MAX_KPA2_VACUUM : MAX_PSI2_VACUUM);
			}
			else
			{
				boostA.Minimum = Normal_bst.Value;
				boostA.Maximum = (Bst_unit.SelectedIndex == 0) ? MAX_KPA1 : MAX_PSI1;
				boostB.Minimum = Normal_bst.Value;
				boostB.Maximum = (Bst_unit.SelectedIndex == 0) ? MAX_KPA1 : MAX_PSI1;
				boostC.Minimum = Normal_bst.Value;
				boostC.Maximum = (Bst_unit.SelectedIndex == 0) ? MAX_KPA1 : MAX_PSI1;
			}
			// kPa uses whole steps and PSI uses 0.1 steps, on every boost input set here.
			boostA.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			boostA.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
			boostB.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			boostB.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
			boostC.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			boostC.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
			drop_bst_num.Minimum = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
			drop_bst_num.Maximum = (Bst_unit.SelectedIndex == 0) ? MAX_KPA2 : MAX_PSI2;
			drop_bst_num.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			drop_bst_num.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
			warning_num.Minimum = 0m;
			warning_num.Maximum = (Bst_unit.SelectedIndex == 0) ? MAX_KPA1 : MAX_PSI1;
			warning_num.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			warning_num.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
		}

		private void ChangeMinMaxP4()
		{
			Normal_bst.Minimum = 0m;
			Normal_bst.Maximum = ((Bst_unit.SelectedIndex == 0) ? MAX_KPA1 : MAX_PSI1);
			// Initial_bst can't go below the current Normal_bst.
			Initial_bst.Minimum = Normal_bst.Value;
			Initial_bst.Maximum = (Bst_unit.SelectedIndex == 0) ? MAX_KPA1 : MAX_PSI1;
			Normal_bst.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			Normal_bst.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
			Initial_bst.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			Initial_bst.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
		}

		private void ChangeMinMaxP5()
		{
			InitiaBarMax(BarSel.SelectedIndex);
			SampleTime.Minimum = 1m;
			// The Pro layout allows a SampleTime up to 15, and the other layout up to 5.
			SampleTime.Maximum = (EVC6_Pro_Set ? 15m : 5m);
		}

		private void ChangeMinMaxP6()
		{
			SCR_bst.Minimum = 0m;
			SCR_bst.Maximum = ((Bst_unit.SelectedIndex == 0) ? MAX_KPA2 : MAX_PSI2);
			SCR_bst.DecimalPlaces = ((Bst_unit.SelectedIndex == 0) ? 0 : 1);
			SCR_bst.Increment = ((Bst_unit.SelectedIndex == 0) ? 1m : 0.1m);
		}

		private void ChangeMapColRowMinMax(int col, int row)
		{
			// The header bounds keep the axis strictly rising by one step. For rpm at column 3,
			// with BufMapCol[0,1]=20 and BufMapCol[0,3]=40, the minimum is 2100 and the maximum is
			// 3900. Column 1 starts at 0, and the last column is capped at MAX_RPM or MAX_SPD.
			if (row == 0 && col >= 1)
			{
				MapMinMax[0][0, col] = ((col > 1) ? (BufMapCol[InputSignal.SelectedIndex & 1, col - 2] * (((InputSignal.SelectedIndex & 1) == 1) ? 10 : 100) + (((InputSignal.SelectedIndex & 1) == 1) ? 10 : 100)) : 0);
				MapMinMax[1][0, col] = ((col == (EVC6_Pro_Set ? 10 : 5)) ? (((InputSignal.SelectedIndex & 1) == 1) ? MAX_SPD : MAX_RPM) : (BufMapCol[InputSignal.SelectedIndex & 1, col] * (((InputSignal.SelectedIndex & 1) == 1) ? 10 : 100) - (((InputSignal.SelectedIndex & 1) == 1) ? 10 : 100)));
				return;
			}
			if (col == 0 && row >= 1)
			{
				// Throttle rows use a step of 1. Row 1 starts at 0, and the last row is capped at
				// 100.
				MapMinMax[0][row, 0] = ((row > 1) ? (BufMapRow[row - 2] + 1) : 0);
				MapMinMax[1][row, 0] = ((row == (EVC6_Pro_Set ? 10 : 5)) ? 100 : (BufMapRow[row] - 1));
			}
		}

		private void CheckMapHeaderMinMax()
		{
			// MapKinouSel 1 moves the row checks up by one and MapKinouSel 2 moves the column
			// checks left by one.
			int rowShift = (MapKinouSel.SelectedIndex == 1) ? 1 : 0;
			int colShift = (MapKinouSel.SelectedIndex == 2) ? 1 : 0;
			if (Convert.ToDecimal(dataGridView1[dataGridView1.Columns.Count - 1 - colShift, 0].Value) > ((((InputSignal.SelectedIndex & 1) == 1) ? MAX_SPD : MAX_RPM)))
			{
				dataGridView1[dataGridView1.Columns.Count - 1 - colShift, 0].Value = (((InputSignal.SelectedIndex & 1) == 1) ? MAX_SPD : MAX_RPM);
				MapMinMax[1][0, dataGridView1.Columns.Count - 1] = (((InputSignal.SelectedIndex & 1) == 1) ? MAX_SPD : MAX_RPM);
			}
			if (Convert.ToDecimal(dataGridView1[0, dataGridView1.Rows.Count - 1 - rowShift].Value) > 100m)
			{
				dataGridView1[0, dataGridView1.Rows.Count - 1 - rowShift].Value = 100;
				MapMinMax[1][dataGridView1.Rows.Count - 1, 0] = 100;
			}
			// The backward pass lowers any header above its right or lower neighbour to that
			// neighbour minus one step. The forward pass below then raises any header under its
			// predecessor to the predecessor plus one step. Equal neighbours are left alone by
			// both passes.
			for (int i = (EVC6_Pro_Set ? 9 : 4); i > 0; i--)
			{
				if (Convert.ToDecimal(dataGridView1[i - colShift, 0].Value) > Convert.ToDecimal(dataGridView1[i + 1 - colShift, 0].Value))
				{
					dataGridView1[i - colShift, 0].Value = Convert.ToDecimal(dataGridView1[i + 1 - colShift, 0].Value) - (((InputSignal.SelectedIndex & 1) == 1) ? 10 : 100);
					MapMinMax[1][0, i] = Convert.ToInt32(dataGridView1[i - colShift, 0].Value);
				}
				if (Convert.ToDecimal(dataGridView1[0, i - rowShift].Value) > Convert.ToDecimal(dataGridView1[0, i + 1 - rowShift].Value))
				{
					dataGridView1[0, i - rowShift].Value = Convert.ToDecimal(dataGridView1[0, i + 1 - rowShift].Value) - 1m;
					MapMinMax[1][i, 0] = Convert.ToInt32(dataGridView1[0, i - rowShift].Value);
				}
			}
			if (Convert.ToDecimal(dataGridView1[1 - colShift, 0].Value) < 0m)
			{
				dataGridView1[1 - colShift, 0].Value = 0;
				MapMinMax[0][0, 1] = 0;
			}
			if (Convert.ToDecimal(dataGridView1[0, 1 - rowShift].Value) < 0m)
			{
				dataGridView1[0, 1 - rowShift].Value = 0;
				MapMinMax[0][1, 0] = 0;
			}
			// Example in rpm: headers 1000, 3000, 2000. The backward pass sets 3000 to 1900, and
			// then 1000 ≤ 1900 passes both passes.
			for (int j = 2; j <= (EVC6_Pro_Set ? 10 : 5); j++)
			{
				if (Convert.ToDecimal(dataGridView1[j - colShift, 0].Value) < Convert.ToDecimal(dataGridView1[j - 1 - colShift, 0].Value))
				{
					dataGridView1[j - colShift, 0].Value = Convert.ToDecimal(dataGridView1[j - 1 - colShift, 0].Value) + (((InputSignal.SelectedIndex & 1) == 1) ? 10 : 100);
					MapMinMax[0][0, j] = Convert.ToInt32(dataGridView1[j - colShift, 0].Value);
				}
				if (Convert.ToDecimal(dataGridView1[0, j - rowShift].Value) < Convert.ToDecimal(dataGridView1[0, j - 1 - rowShift].Value))
				{
					dataGridView1[0, j - rowShift].Value = Convert.ToDecimal(dataGridView1[0, j - 1 - rowShift].Value) + 1m;
					MapMinMax[0][j, 0] = Convert.ToInt32(dataGridView1[0, j - rowShift].Value);
				}
			}
		}

		/// <summary>
		/// A map cell's boost limit in the unit and map size chosen: the highest with max set, else the lowest.
		/// </summary>
		private int BstLimit(bool max)
		{
			if (Bst_unit.SelectedIndex == 0)
			{
				return max ? (EVC6_Pro_Set ? MAX_KPA3 : MAX_KPA2) : (EVC6_Pro_Set ? MIN_KPA2 : MIN_KPA);
			}
			return max ? (EVC6_Pro_Set ? MAX_PSI3 : MAX_PSI2) : (EVC6_Pro_Set ? MIN_PSI2 : MIN_PSI);
		}

		private void ChangeMapMinMax(int col, int row)
		{
			// Header cells are bounded by ChangeMapColRowMinMax, so this handles only data cells.
			if (row == 0 || col == 0)
			{
				return;
			}
			if (radioButton1.Checked)
			{
				MapMinMax[0][row, col] = BstLimit(false);
				MapMinMax[1][row, col] = BstLimit(true);
				return;
			}
			// Offset cells are bounded to 1 to 199.
			MapMinMax[0][row, col] = 1;
			MapMinMax[1][row, col] = 199;
		}

		private void ChangeMapMinMaxAll()
		{
			// k is the grid column and l is the row, including the header row and column.
			for (int k = 0; k <= (EVC6_Pro_Set ? 10 : 5); k++)
			{
				for (int l = 0; l <= (EVC6_Pro_Set ? 10 : 5); l++)
				{
					ChangeMapColRowMinMax(k, l);
					ChangeMapMinMax(k, l);
				}
			}
		}

		private void ChangeMinMaxAll()
		{
			// The P1 limits depend on Normal_bst, so its limits are set before P4 adjusts
			// Initial_bst.
			ChangeMinMaxP1();
			ChangeMinMaxP4();
			ChangeMinMaxP5();
			ChangeMinMaxP6();
			ChangeMapMinMaxAll();
		}

		/// <summary>
		/// Note the argument order: Max comes before Min. Input that cannot be converted counts as
		/// 0 and is then clamped. Boost values, in the Boost view or with bst set, are truncated
		/// to whole kPa or tenths of PSI.
		/// </summary>
		public decimal MinMaxOK(object Data, int Max, int Min, bool bst = false)
		{
			decimal result;
			try
			{
				result = Convert.ToDecimal(Data);
			}
			catch
			{
				result = 0;
			}
			// Min is tested first, so if Min is above Max the result is Min.
			if (Min > result)
			{
				result = Min;
			}
			else if (Max < result)
			{
				result = Max;
			}
			if (radioButton1.Checked || bst)
			{
				if (Bst_unit.SelectedIndex == 0)
				{
					// The integer division truncates toward zero: 123.47 kPa gives 1234, and 1234
					// / 10 gives 123. In PSI, 12.37 gives 123, and 123 / 10 gives 12.3.
					int num = (int)(result * 10m);
					result = num / 10;
				}
				if (Bst_unit.SelectedIndex == 1)
				{
					decimal num2 = (int)(result * 10m);
					result = num2 / 10;
					result -= 0.1m;
					result += 0.1m;
				}
			}
			return result;
		}

		/// <summary>
		/// A map cell's boost in the unit just chosen: PSI * 6.9 for kPa, kPa / 6.9 for PSI.
		/// </summary>
		private decimal ConvertUnit(decimal bst)
		{
			// Half of the last kept digit is added away from zero, so the truncation in MinMaxOK
			// rounds to the nearest value. 14.5 PSI gives 100.05 + 0.5, which is 100 kPa. 100 kPa
			// gives 14.49 + 0.05, which is 14.5 PSI. -10 PSI gives -69.5, which is -69.
			return (Bst_unit.SelectedIndex == 0) ? (bst * 6.9m + ((bst > 0m) ? 0.5m : (-0.5m))) : (bst / 6.9m + ((bst > 0m) ? 0.05m : (-0.05m)));
		}

		private void ChangeNum(bool unit_change = false)
		{
			// The limits are widened first because NumericUpDown.Value throws when set outside
			// Minimum and Maximum, and the converted values can fall outside the old unit's range.
			// ChangeMinMaxAll restores the real limits afterwards.
			boostA.Maximum = 10000m;
			boostB.Maximum = 10000m;
			boostC.Maximum = 10000m;
			drop_bst_num.Maximum = 10000m;
			warning_num.Maximum = 10000m;
			boostA.Minimum = -10000m;
			boostB.Minimum = -10000m;
			boostC.Minimum = -10000m;
			drop_bst_num.Minimum = 0m;
			warning_num.Minimum = 0m;
			if (EVC6_Pro_Set && BypassType.SelectedIndex == 2)
			{
				boostA.Value = ((Bst_unit.SelectedIndex == 0) ? MIN_KPA_VACUUM : MIN_PSI_VACUUM);
				boostB.Value = ((Bst_unit.SelectedIndex == 0) ? MIN_KPA_VACUUM : MIN_PSI_VACUUM);
				boostC.Value = ((Bst_unit.SelectedIndex == 0) ? MIN_KPA_VACUUM : MIN_PSI_VACUUM);
			}
			else if (Bst_unit.SelectedIndex == 0)
			{
				// Values at or above the PSI ceiling go straight to the kPa ceiling instead of
				// being multiplied.
				if (boostA.Value >= MAX_PSI1)
				{
					boostA.Value = MAX_KPA1;
				}
				else
				{
					boostA.Value = boostA.Value * 6.9m;
				}
				if (boostB.Value >= MAX_PSI1)
				{
					boostB.Value = MAX_KPA1;
				}
				else
				{
					boostB.Value = boostB.Value * 6.9m;
				}
				if (boostC.Value >= MAX_PSI1)
				{
					boostC.Value = MAX_KPA1;
				}
				else
				{
					boostC.Value = boostC.Value * 6.9m;
				}
				if (warning_num.Value >= MAX_PSI1)
				{
					warning_num.Value = MAX_KPA1;
				}
				else
				{
					warning_num.Value = warning_num.Value * 6.9m;
				}
				if (drop_bst_num.Value >= MAX_PSI2)
				{
					drop_bst_num.Value = MAX_KPA2;
				}
				else
				{
					drop_bst_num.Value = drop_bst_num.Value * 6.9m;
				}
			}
			else
			{
				boostA.Value = boostA.Value / 6.9m;
				boostB.Value = boostB.Value / 6.9m;
				boostC.Value = boostC.Value / 6.9m;
				drop_bst_num.Value = drop_bst_num.Value / 6.9m;
				warning_num.Value = warning_num.Value / 6.9m;
			}
			Normal_bst.Maximum = 10000m;
			Initial_bst.Maximum = 10000m;
			Normal_bst.Minimum = 0m;
			Initial_bst.Minimum = 0m;
			if (Bst_unit.SelectedIndex == 0)
			{
				if (Initial_bst.Value >= MAX_PSI1)
				{
					Initial_bst.Value = MAX_KPA1;
				}
				else
				{
					Initial_bst.Value = Initial_bst.Value * 6.9m;
				}
				if (Normal_bst.Value >= MAX_PSI1)
				{
					Normal_bst.Value = MAX_KPA1;
				}
				else
				{
					Normal_bst.Value = Normal_bst.Value * 6.9m;
				}
			}
			else
			{
				Initial_bst.Value = Initial_bst.Value / 6.9m;
				Normal_bst.Value = Normal_bst.Value / 6.9m;
			}
			SCR_bst.Maximum = 1000m;
			SCR_bst.Minimum = 0m;
			if (Bst_unit.SelectedIndex == 0)
			{
				if (SCR_bst.Value >= MAX_PSI2)
				{
					SCR_bst.Value = MAX_KPA2;
				}
				else
				{
					SCR_bst.Value = SCR_bst.Value * 6.9m;
				}
			}
			else
			{
				SCR_bst.Value = SCR_bst.Value / 6.9m;
			}
			// Recomputes MapMinMax for the new unit, so the grid clamp below uses the new unit's
			// bounds.
			ChangeMinMaxAll();
			if (unit_change)
			{
				// The maps not shown in the grid are converted in their buffers, in the same way as
				// the grid below and against the boost limits, whichever view is shown.
				for (int sel = 0; sel <= 2; sel++)
				{
					// The map shown in the grid is skipped in the boost view because the grid is
					// converted below and Buf_reflesh writes it back into BufMapData.
					if (sel == SelABC.SelectedIndex && radioButton1.Checked) continue;
					for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
					{
						for (int j = 0; j <= (EVC6_Pro_Set ? 9 : 4); j++)
						{
							BufMapData[sel, i, j] = MinMaxOK(ConvertUnit(Convert.ToDecimal(BufMapData[sel, i, j])), BstLimit(true), BstLimit(false), true);
						}
					}
				}
			}
			if (unit_change && radioButton1.Checked)
			{
				dataGridView1.CellValueChanged -= dataGridView1_CellValueChanged;
				for (int j = 0; j <= (EVC6_Pro_Set ? 9 : 4); j++)
				{
					for (int i = 0; i <= (EVC6_Pro_Set ? 9 : 4); i++)
					{
						dataGridView1[j + 1, i + 1].Value = MinMaxOK(ConvertUnit(Convert.ToDecimal(dataGridView1[j + 1, i + 1].Value)), MapMinMax[1][j + 1, i + 1], MapMinMax[0][j + 1, i + 1]);
					}
				}
				dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
			}
			// BarMax is read again from BarMaxStruct for the selected bar and clamped to its
			// limits.
			BarMax.Value = MinMaxOK(BarMaxStruct[BarSel.SelectedIndex].Value, (int)BarMax.Maximum, (int)BarMax.Minimum);
			// Stores the converted grid into the buffers, enables undo and repaints.
			Buf_reflesh();
		}

		private void Normal_bst_ValueChanged(object sender, EventArgs e)
		{
			ChangeMinMaxP1();
			// Initial_bst must stay at or above Normal_bst, and boost A to C are re-limited from
			// the new value.
			Initial_bst.Minimum = Normal_bst.Value;
		}

		private void Bst_unit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// OldUnit blocks a second conversion when the same unit is chosen again.
			if (OldUnit != Bst_unit.SelectedIndex)
			{
				ChangeNum(true);
				// BarMaxStruct holds both bar settings. Both are converted here, after ChangeNum
				// has already read the old values into BarMax, so BarMax is set again below from
				// the converted values.
				if (Bst_unit.SelectedIndex == 0)
				{
					if (BarMaxStruct[0].Value >= MAX_PSI1)
					{
						BarMaxStruct[0].Value = MAX_KPA1;
					}
					else
					{
						BarMaxStruct[0].Value = BarMaxStruct[0].Value * 6.9m;
					}
					if (BarMaxStruct[1].Value >= MAX_PSI1)
					{
						BarMaxStruct[1].Value = MAX_KPA1;
					}
					else
					{
						BarMaxStruct[1].Value = BarMaxStruct[1].Value * 6.9m;
					}
				}
				else
				{
					BarMaxStruct[0].Value = MinMaxOK(BarMaxStruct[0].Value / 6.9m, (int)BarMax.Maximum, (int)BarMax.Minimum);
					BarMaxStruct[1].Value = MinMaxOK(BarMaxStruct[1].Value / 6.9m, (int)BarMax.Maximum, (int)BarMax.Minimum);
				}
				BarMax.Value = MinMaxOK(BarMaxStruct[BarSel.SelectedIndex].Value, (int)BarMax.Maximum, (int)BarMax.Minimum);
				// Reads the converted grid into the buffers again and repaints every cell in
				// black.
				ResetMapTable_ColorReturn(true);
				InvertkPa_PSI();
			}
			OldUnit = Bst_unit.SelectedIndex;
		}
	}
}
