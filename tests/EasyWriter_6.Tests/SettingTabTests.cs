/*
 * Tests drive the settings tab on a real, shown form. Each test loads a Data_Class through Show,
 * changes named controls or grid cells as a user would, then calls Set_Setting_Data(true) and
 * checks the fields written back. The constructor makes a fresh temporary folder the current
 * directory and constructs an AddrFile there. Dispose disposes the form, moves back to the old
 * directory and deletes the folder, so no files carry over between tests. Helpers find controls by
 * name, select rectangles of cells, press toolbar or context-menu items and answer the value
 * dialog. Pixel helpers read the screen or a bitmap to check what is drawn.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyWriter_6;
using Xunit;

namespace EasyWriter_6.Tests
{
    /// <summary>
    /// The settings tab (setting_tab) on a form, as Form1 shows it: pages filled from a
    /// Data_Class by Set_Tab, edits written back by Set_Setting_Data. Needs a display (Xvfb).
    /// </summary>
    public class SettingTabTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits) names the folder, so repeated or parallel instances
        /// never share it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ew6tab_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is captured before the constructor changes directory, so Dispose can restore it.
        /// </summary>
        private readonly string olddir = Directory.GetCurrentDirectory();
        /// <summary>
        /// One host form serves each test instance, and every Show adds its tab to it. Disposing it
        /// in Dispose also disposes the tabs it contains.
        /// </summary>
        private readonly Form form = new Form();
        /// <summary>
        /// This is set by Show, or directly in the Form1 test. C and Grid read it, so it must be
        /// set before either helper is used.
        /// </summary>
        private setting_tab tab;

        public SettingTabTests()
        {
            Directory.CreateDirectory(dir);
            // From here on, relative paths resolve inside the temporary folder.
            Directory.SetCurrentDirectory(dir);
            // The AddrFile is constructed only for its side effects, after the directory switch,
            // so any relative file it touches stays in the temporary folder.
            new AddrFile();
        }

        public void Dispose()
        {
            form.Dispose();
            // The directory is restored before the recursive delete that removes the folder and
            // its contents.
            Directory.SetCurrentDirectory(olddir);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Data and EVC6_Pro_Set are assigned before Set_Tab, which fills the pages from them. The
        /// form is shown first so the controls exist on screen. DoEvents then pumps pending
        /// messages before the test reads anything. Each call adds a new tab to the same form, and
        /// the tab field points at the newest one.
        /// </summary>
        private setting_tab Show(Data_Class data, bool pro, string comment = "")
        {
            tab = new setting_tab();
            tab.data = data;
            tab.EVC6_Pro_Set = pro;
            form.Size = new Size(700, 520);
            form.Controls.Add(tab);
            form.Show();
            tab.Set_Tab(8, comment);
            Application.DoEvents();
            return tab;
        }

        private T C<T>(string name) where T : Control
        {
            // Find with true searches all nested children. Indexing [0] throws if no control has
            // the name, and takes the first if several do.
            return (T)tab.Controls.Find(name, true)[0];
        }

        private DataGridView Grid { get { return tab.dataGridView1; } }

        private static byte[] Bytes(Data_Class d)
        {
            // The settings bytes are followed by the 10x10 map array, so a byte comparison also
            // covers the map data.
            return d.setting_data.ToByteArray().Concat(d.setting_data.map2.get_array10x10map()).ToArray();
        }

        /// <summary>Types a value into a cell as the user does: selected, then changed.</summary>
        private void Edit(int col, int row, object value)
        {
            // Clearing first leaves this cell as the only one selected. The test at 213 shows that
            // one value typed into a multi-cell selection is applied to all selected cells.
            Grid.ClearSelection();
            Grid[col, row].Selected = true;
            Grid[col, row].Value = value;
        }

        private static Data_Class ProPsiData()
        {
            // The fields are non-default: PSI unit (comp_unit 1, as test 326 shows after choosing
            // PSI), bypass type 2, negative boosts, a lock code and map cells at the far corners.
            // The pro round trip therefore covers values that default data leaves zero.
            Data_Class d = new Data_Class();
            d.setting_data.comp_unit = 1;
            d.setting_data.bypassType = 2;
            d.setting_data.kihon_bst[0] = -100;
            d.setting_data.kihon_bst[1] = -120;
            d.setting_data.kihon_bst[2] = -5;
            d.setting_data.normal_bst_max = 100;
            d.setting_data.syoki_bst = 120;
            d.setting_data.warning_bst = 290;
            d.setting_data.bar_max[0] = 250;
            d.setting_data.sel_rev0_spd1 = 1;
            d.setting_data.map_kinou[0] = 3;
            d.setting_data.lock_data = 0x1234;
            d.setting_data.map2.bst[2, 9, 9] = -135;
            d.setting_data.map2.bst[0, 3, 4] = 77;
            d.setting_data.map2.offset[1, 5, 6] = 150;
            return d;
        }

        [Fact]
        public void TabGivesBackTheSameBytesAndTheEditsOfEachPage()
        {
            // First, both plain and pro data must come back byte-identical after a load and a
            // write with no edits.
            foreach (bool pro in new[] { false, true })
            {
                Data_Class d = pro ? ProPsiData() : new Data_Class();
                byte[] before = Bytes(d);
                Show(d, pro, "memo");
                tab.Set_Setting_Data(true);
                Assert.Equal(before, Bytes(tab.data));
                Assert.Equal("memo", tab.GetComment());
            }

            Show(new Data_Class(), false);
            // Each of the following lines edits one control per page, named in the page comments,
            // and the assertions from 161 on check the matching field.
            C<NumericUpDown>("boostB").Value = 95;             // 一般
            C<CheckBox>("DropBst_En").Checked = true;
            C<ComboBox>("kitou_su").SelectedIndex = 5;          // 設定
            C<NumericUpDown>("Initial_offset").Value = 120;     // システム設定
            C<RadioButton>("BackLightSelB").Checked = true;     // 表示設定
            C<ComboBox>("BuzzerOn").SelectedIndex = 1;
            C<NumericUpDown>("SCR_Time").Value = 7;             // システム共通設定
            C<CheckBox>("LockEnable").Checked = true;           // ロック: 0000 becomes 0001
            C<NumericUpDown>("LockData0").Value = 9;
            C<TextBox>("CommentText").Text = "new";             // コメント
            // Grid column c and row r (both from 1) map to bst[map, r-1, c-1]. Edit(2, 3, …)
            // therefore lands in bst[0, 2, 1], as checked at 170.
            Edit(2, 3, 42);                                     // マップ
            tab.Set_Setting_Data(true);
            Data_Class.setting s = tab.data.setting_data;
            Assert.Equal(95, s.kihon_bst[1]);
            Assert.Equal(1, s.drop_bst_on);
            Assert.Equal(5, s.kitou_su);
            Assert.Equal(120, s.syoki_offset);
            Assert.Equal(1, s.BackLightSel);
            Assert.Equal(1, s.buzzer_off);
            Assert.Equal(7, s.scr_time);
            // The enable box sets the lowest hex digit to 1, and LockData0 = 9 fills the highest,
            // giving 0x9001.
            Assert.Equal(0x9001, s.lock_data);
            Assert.Equal("new", tab.GetComment());
            Assert.Equal(42, s.map.bst[0, 2, 1]);
        }
        private void Click(string item)
        {
            // Find with false looks only at top-level items. The grid's context menu is the
            // fallback, and [0] throws if neither has the item.
            ToolStripItem[] found = C<ToolStrip>("toolStrip1").Items.Find(item, false);
            if (found.Length == 0) found = tab.dataGridView1.ContextMenuStrip.Items.Find(item, false);
            found[0].PerformClick();
        }

        /// <summary>Answers the next Waritsuke_Form with value and OK.</summary>
        private void Answer(string value)
        {
            // The timer starts before the click that opens the dialog. If that dialog runs its own
            // message loop, the click returns only after the dialog closes. The ticks, raised on
            // this thread, are what fill it and press OK.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is Waritsuke_Form);
                // Polling continues every 50 ms until a Waritsuke_Form is open.
                if (f == null) return;
                // The timer stops before answering, so only one dialog is answered.
                timer.Stop();
                f.Controls.Find("textBox1", false)[0].Text = value;
                ((Button)f.Controls.Find("OK", false)[0]).PerformClick();
            };
            timer.Start();
        }

        private void SelectCells(int col0, int row0, int col1, int row1)
        {
            // The selection is an inclusive rectangle from col0..col1 by row0..row1, replacing any
            // earlier selection.
            Grid.ClearSelection();
            for (int c = col0; c <= col1; c++)
                for (int r = row0; r <= row1; r++)
                    Grid[c, r].Selected = true;
        }

        [Fact]
        public void MapCellsAreEditedHeldToTheirLimitsAndUndone()
        {
            Show(new Data_Class(), false);
            C<ComboBox>("MapKinouSel").SelectedIndex = 3;
            // The limits clamp entries: 500 is stored as 100, and -80 (at 209) as -50.
            Edit(1, 1, 500);                                    // 5x5 boost map: -50..100 kPa
            Assert.Equal(100m, Convert.ToDecimal(Grid[1, 1].Value));
            Edit(2, 1, -80);
            Assert.Equal(-50m, Convert.ToDecimal(Grid[2, 1].Value));

            SelectCells(1, 2, 5, 2);                            // a row, then one value for all
            Grid[3, 2].Value = 20;
            Assert.All(Enumerable.Range(1, 5), c => Assert.Equal(20m, Convert.ToDecimal(Grid[c, 2].Value)));

            // Copy takes 100 and -50. Cut zeroes both cells. Paste at (1,4) fills (1,4) and (2,4),
            // and undo returns (1,4) to 0.
            SelectCells(1, 1, 2, 1);                            // copy, cut, paste, undo
            Click("コピーCToolStripButton");
            Click("切り取りUToolStripButton");
            Assert.Equal(0m, Convert.ToDecimal(Grid[1, 1].Value));
            SelectCells(1, 4, 1, 4);
            Click("貼り付けPToolStripButton");
            Assert.Equal(100m, Convert.ToDecimal(Grid[1, 4].Value));
            Assert.Equal(-50m, Convert.ToDecimal(Grid[2, 4].Value));
            Click("元に戻すToolStripMenuItem");
            Assert.Equal(0m, Convert.ToDecimal(Grid[1, 4].Value));

            SelectCells(1, 5, 2, 5);                            // constant, factor
            // Setting the constant makes both cells 30. The factor 2.5 then makes them 30 × 2.5 =
            // 75.
            Answer("30");
            Click("TeisuUD");
            Assert.Equal(30m, Convert.ToDecimal(Grid[2, 5].Value));
            SelectCells(1, 5, 2, 5);
            Answer("2.5");
            Click("WariaiUD");
            Assert.Equal(75m, Convert.ToDecimal(Grid[2, 5].Value));
            SelectCells(1, 3, 5, 3);                            // spread evenly between the ends
            Edit(1, 3, 10);
            Edit(5, 3, 90);
            SelectCells(1, 3, 5, 3);
            // The ends are 10 and 90 over five cells, so the step is (90 − 10) / 4 = 20.
            Click("KintouUD");
            Assert.Equal(new[] { 10m, 30m, 50m, 70m, 90m }, Enumerable.Range(1, 5).Select(c => Convert.ToDecimal(Grid[c, 3].Value)));

            C<ComboBox>("SelABC").SelectedIndex = 2;            // map C, offsets, axes
            Edit(3, 3, -7);
            // radioButton2 shows the offset map. There, 250 is clamped to 199.
            C<RadioButton>("radioButton2").Checked = true;
            Edit(3, 3, 250);
            Assert.Equal(199m, Convert.ToDecimal(Grid[3, 3].Value));
            // Edit mode 1 edits the axes. Row 0 holds rpm and column 0 throttle, so 6500 at column
            // 5 is stored as tbl_rpm[0,4] = 65 and 30 at row 2 as tbl_thr[0,1].
            C<ComboBox>("MapEditModeSelect").SelectedIndex = 1;
            Edit(5, 0, 6500);
            Edit(0, 2, 30);
            // Map A is reselected before writing. The assertions show that map C's edits, made
            // while it was shown, are still kept.
            C<ComboBox>("SelABC").SelectedIndex = 0;
            tab.Set_Setting_Data(true);
            Data_Class.setting.map_data m = tab.data.setting_data.map;
            Assert.Equal(3, tab.data.setting_data.map_kinou[0]);
            Assert.Equal(0, m.bst[0, 0, 0]);
            // This is the 70 from column 4 of the spread row 3.
            Assert.Equal(70, m.bst[0, 2, 3]);
            Assert.Equal(-7, m.bst[2, 2, 2]);
            Assert.Equal(199, m.offset[2, 2, 2]);
            Assert.Equal(65, m.tbl_rpm[0, 4]);
            Assert.Equal(30, m.tbl_thr[0, 1]);
        }

        [Fact]
        public void SpreadEvenlyKeepsBothEdgesWhenTheStepIsNotWhole()
        {
            Show(new Data_Class(), false);
            // From 90 to 91 over four cells, the step is 1/3. Both ends must stay, and the two
            // inner cells are expected to read 91.
            Edit(1, 2, 90);
            Edit(4, 2, 91);
            SelectCells(1, 2, 4, 2);
            Click("KintouUD");
            Assert.Equal(new[] { 90m, 91m, 91m, 91m }, Enumerable.Range(1, 4).Select(c => Convert.ToDecimal(Grid[c, 2].Value)));
        }

        [Fact]
        public void UnitChangeConvertsTheMapsNotShown()
        {
            Show(new Data_Class(), false);
            Edit(1, 1, 69);                                     // map A: 69 and 0 kPa
            // The offsets are shown, so map A is not on screen when the unit changes, yet it must
            // still convert.
            C<RadioButton>("radioButton2").Checked = true;      // offsets shown: every map in its buffer
            C<ComboBox>("Bst_unit").SelectedIndex = 1;
            C<RadioButton>("radioButton1").Checked = true;
            // 69 kPa ÷ 6.895 ≈ 10.0 PSI, and the stored value at 283 is expected to be 100 for
            // that 10.0.
            Assert.Equal(new[] { 10.0m, 0.0m }, new[] { 1, 2 }.Select(c => Convert.ToDecimal(Grid[c, 1].Value)));
            tab.Set_Setting_Data(true);
            Assert.Equal(100, tab.data.setting_data.map.bst[0, 0, 0]);
            C<ComboBox>("SelABC").SelectedIndex = 1;            // map B shown, back to kPa
            C<ComboBox>("Bst_unit").SelectedIndex = 0;
            C<ComboBox>("SelABC").SelectedIndex = 0;
            // Converting back, 10.0 PSI × 6.895 ≈ 68.95, which shows as 69 again. Map B was on
            // screen during this change.
            Assert.Equal(69m, Convert.ToDecimal(Grid[1, 1].Value));
        }

        [Fact]
        public void TenByTenMapAndItsFunctionShowTheirCells()
        {
            Show(new Data_Class(), true);
            // Map function 2 shows rows 0 and 1 only and hides the throttle column 0, leaving all
            // value columns visible.
            C<ComboBox>("MapKinouSel").SelectedIndex = 2;       // rpm only: row 0 and 1, all columns
            Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(r => Grid.Rows[r].Visible));
            Assert.False(Grid.Columns[0].Visible);
            Assert.True(Grid.Columns[10].Visible);
            // The 10x10 limits clamp 250 to 200, stored in map2.bst[0,0,9] (column 10 gives index
            // 9).
            Edit(10, 1, 250);                                   // 10x10 map: -100..200 kPa
            Assert.Equal(200m, Convert.ToDecimal(Grid[10, 1].Value));
            C<ComboBox>("MapEditModeSelect").SelectedIndex = 1; // its axes, no compare file open
            // 9000 on the rpm axis at column 10 is expected as tbl_rpm[0,9] = 90.
            Edit(10, 0, 9000);
            tab.Set_Setting_Data(true);
            Assert.Equal(2, tab.data.setting_data.map_kinou[0]);
            Assert.Equal(200, tab.data.setting_data.map2.bst[0, 0, 9]);
            Assert.Equal(90, tab.data.setting_data.map2.tbl_rpm[0, 9]);
        }
        [Fact]
        public void UnitsBypassTypeLimitsAndBarGraphFollowTheSettingsPage()
        {
            Show(new Data_Class(), true);
            Edit(1, 1, 69);
            // The same 69 kPa becomes 10.0 PSI on screen, and the label switches to [PSI].
            C<ComboBox>("Bst_unit").SelectedIndex = 1;          // kPa to PSI: values and labels
            Assert.Equal("[PSI]", C<Label>("kpa1").Text);
            Assert.Equal(10.0m, Convert.ToDecimal(Grid[1, 1].Value));
            C<ComboBox>("BarSel").SelectedIndex = 2;            // bar graph: rpm, then speed
            C<ComboBox>("MapKinouSel").SelectedIndex = 3;
            // Switching the input to speed changes the axis, so its last column (10) reads 250.
            C<ComboBox>("InputSignal").SelectedIndex = 1;       // rpm to speed: the axis
            Assert.Equal(250m, Convert.ToDecimal(Grid[10, 0].Value));
            Assert.Equal("[km/h]", C<Label>("BarUnit").Text);
            // 12 PSI is stored as 120, and it becomes the minimum of boostA and Initial_bst. This
            // is why kihon_bst[0] is expected at 120.
            C<NumericUpDown>("Normal_bst").Value = 12;          // normal boost limits the targets
            Assert.Equal(12m, C<NumericUpDown>("boostA").Minimum);
            Assert.Equal(12m, C<NumericUpDown>("Initial_bst").Minimum);
            // A BarMax of 180 is expected in bar_max8[0] as 18.
            C<NumericUpDown>("BarMax").Value = 180;
            tab.Set_Setting_Data(true);
            Data_Class.setting s = tab.data.setting_data;
            Assert.Equal(1, s.comp_unit);
            Assert.Equal(1, s.sel_rev0_spd1);
            Assert.Equal(120, s.normal_bst_max);
            Assert.Equal(120, s.kihon_bst[0]);
            Assert.Equal(100, s.map2.bst[0, 0, 0]);
            Assert.Equal(18, s.bar_max8[0]);

            C<ComboBox>("BarSel").SelectedIndex = 3;
            // Vacuum bypass on the pro unit bounds boostB to -14.5..0 PSI and moves its value to
            // -14.5, stored as -145.
            C<ComboBox>("BypassType").SelectedIndex = 2;        // vacuum on the 10x10 unit
            NumericUpDown boostB = C<NumericUpDown>("boostB");
            Assert.Equal(new[] { -14.5m, 0m, -14.5m }, new[] { boostB.Minimum, boostB.Maximum, boostB.Value });
            tab.Set_Setting_Data(true);
            Assert.Equal(-145, tab.data.setting_data.kihon_bst[1]);
            C<ComboBox>("Bst_unit").SelectedIndex = 0;          // and back to kPa
            // -14.5 PSI × 6.895 ≈ -100 kPa.
            Assert.Equal(new object[] { -100m, "[kPa]" }, new object[] { boostB.Value, C<Label>("kpa2").Text });
            // After the bar selection 3 chosen at 333, changing the bypass type must leave BarMax
            // at 100.
            C<ComboBox>("BypassType").SelectedIndex = 0;        // the percent bar keeps its maximum
            Assert.Equal(100m, C<NumericUpDown>("BarMax").Value);
        }
        /// <summary>
        /// One screen pixel is copied from a grid-relative point. This reads what was really
        /// painted, so the grid must be visible and uncovered.
        /// </summary>
        private Color ScreenPixel(int x, int y)
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.CopyFromScreen(Grid.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
                return b.GetPixel(0, 0);
            }
        }

        /// <summary>
        /// Every other pixel in both directions is sampled, about a quarter of the area. Pixels
        /// with brightness below 0.5 count as ink, and the thresholds used later are compared with
        /// this count.
        /// </summary>
        private static int Inked(Bitmap b, Rectangle r)
        {
            int n = 0;
            for (int x = r.Left; x < r.Right; x += 2)
                for (int y = r.Top; y < r.Bottom; y += 2)
                    if (b.GetPixel(x, y).GetBrightness() < 0.5f) n++;
            return n;
        }

        [Fact]
        public void CompareFileIsOverlaidAndPastedAndPagesPrint()
        {
            Show(new Data_Class(), false);
            C<ComboBox>("MapKinouSel").SelectedIndex = 3;
            C<TabControl>("tabControl1").SelectedIndex = 1;
            Application.DoEvents();
            EVC_data compare = new EVC_data();
            // Map A's first cell is -40 in the compare data, while the grid holds 0, so the grid
            // cell is the higher value.
            compare.SetData.setting_data.map.bst[0, 0, 0] = -40;
            tab.HikakuDataSet(compare);
            tab.dataGridView1_Refresh();
            Grid.Refresh();                                     // and it stays over a repaint
            Rectangle cell = Grid.GetCellDisplayRectangle(1, 1, false);
            // The sample is taken three quarters across the cell, where the badge is expected,
            // after a full repaint.
            Color badge = ScreenPixel(cell.X + cell.Width * 3 / 4, cell.Y + cell.Height / 2);
            Assert.True(badge.R > badge.B, "yellow badge: the cell is above the compare value, " + badge);

            // Pasting from the compare data writes -40 in red, and undo restores 0.
            tab.DataSetFromHikaku();
            Assert.Equal(-40m, Convert.ToDecimal(Grid[1, 1].Value));
            Assert.Equal(Color.Red, Grid[1, 1].Style.ForeColor);
            Click("元に戻すToolStripMenuItem");
            Assert.Equal(0m, Convert.ToDecimal(Grid[1, 1].Value));
            // The second paste stays in place. After HikakuDataClose, pasting again leaves the
            // edited 5 alone, and the saved map keeps -40.
            tab.DataSetFromHikaku();
            tab.HikakuDataClose();
            Edit(2, 2, 5);
            tab.DataSetFromHikaku();                            // closed: nothing more is pasted
            Assert.Equal(5m, Convert.ToDecimal(Grid[2, 2].Value));
            tab.Set_Setting_Data(true);
            Assert.Equal(-40, tab.data.setting_data.map.bst[0, 0, 0]);

            tab.SetDataGridViewFontsize(12);
            Assert.Equal(12f, Grid[1, 1].InheritedStyle.Font.Size);
            Bitmap shown = new Bitmap(Grid.Width, Grid.Height);
            Grid.DrawToBitmap(shown, new Rectangle(Point.Empty, Grid.Size));
            cell = Grid.GetCellDisplayRectangle(1, 0, false);
            // Row 0, column 1 holds the rpm axis value 2000, which must still show ink at font
            // size 12.
            Assert.True(Inked(shown, new Rectangle(cell.X + 2, cell.Y + 2, cell.Width - 4, cell.Height - 4)) > 0, "2000 is drawn at the largest font");

            Size page = new Size(800, 1100);
            Bitmap settings = tab.GetSettingDataPrintImage(page, "set.EV6");
            Assert.True(Inked(settings, new Rectangle(30, 60, 360, 400)) > 100);
            C<ComboBox>("SelABC").SelectedIndex = 1;
            // With map B selected, two map pages are expected. Afterwards the map selection and
            // the radioButton1 choice must be as before.
            Bitmap[] maps = tab.GetMapDataPrintImage(page, "set.EV6");
            Assert.Equal(2, maps.Length);
            Assert.All(maps, m => Assert.True(Inked(m, new Rectangle(35, 80, 250, 120)) > 50));
            Assert.Equal(1, C<ComboBox>("SelABC").SelectedIndex);
            Assert.True(C<RadioButton>("radioButton1").Checked);
        }

        [Fact]
        public void CursorFollowsTheLiveValuesWithItsTraceAndSelection()
        {
            Show(new Data_Class(), false);
            C<ComboBox>("MapKinouSel").SelectedIndex = 3;
            C<TabControl>("tabControl1").SelectedIndex = 1;
            tab.SetLinkStatus(true);
            C<Button>("Kiseki").PerformClick();
            C<Button>("CursorTrace").PerformClick();
            tab.cursortrace.trace_2x2 = false;
            // 3400 rpm falls in the 3000 column (2) and throttle 60 in the 50 row (3). 5600 then
            // moves to column 5.
            tab.NumX = 3400;                                    // rpm 3000 column, throttle 50 row
            tab.NumY = 60;
            tab.dataGridView1_Refresh();
            tab.NumX = 5600;
            tab.dataGridView1_Refresh();
            // With the trace on, both the earlier and the current cell are pink, but only the
            // current cell is selected.
            Assert.Equal(Color.Pink, Grid[2, 3].Style.BackColor);
            Assert.Equal(Color.Pink, Grid[5, 3].Style.BackColor);
            Assert.Equal(new[] { "5,3" }, Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.ColumnIndex + "," + c.RowIndex));

            // Trace mode 1 clears the earlier cell. The 2x2 cursor selects columns 4–5 by rows
            // 3–4.
            tab.cursortrace.mode_kiseki = 1;                    // shorter trace, 2x2 cursor
            tab.cursortrace.trace_2x2 = true;
            tab.dataGridView1_Refresh();
            Assert.Equal(Color.Empty, Grid[2, 3].Style.BackColor);
            Assert.Equal(new[] { "4,3", "4,4", "5,3", "5,4" }, Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.ColumnIndex + "," + c.RowIndex).OrderBy(x => x));
            Application.DoEvents();
            tab.dataGridView1_Refresh();
            Rectangle box = Grid.GetCellDisplayRectangle(4, 3, false);
            // Range(-3, 6) scans offsets -3 to 2 around the cell's top edge for a strongly red
            // pixel.
            Color edge = Enumerable.Range(-3, 6).Select(d => ScreenPixel(box.X + box.Width / 2, box.Y + d)).FirstOrDefault(c => c.R > 200 && c.G < 80);
            Assert.True(edge.R > 200, "red cursor box of map A");
        }
        [Fact]
        public void GraphWindowShowsTheMapAndADroppedPointChangesTheCell()
        {
            // Form1 supplies s_tab, which the graph window writes through, so this test hosts the
            // tab in Form1.
            Form1 main = new Form1();                           // the graph writes through Form1.s_tab
            tab = main.s_tab;
            tab.data = new Data_Class();
            main.Controls.Add(tab);
            main.Show();
            tab.Set_Tab(8, "");
            C<ComboBox>("MapKinouSel").SelectedIndex = 3;
            C<TabControl>("tabControl1").SelectedIndex = 1;
            C<Button>("button_graph").PerformClick();
            // Single throws unless exactly one MapGraph is open after the click.
            MapGraph graph = Application.OpenForms.OfType<MapGraph>().Single();
            Chart_bar chart = graph.Controls.Find("panel2", true)[0].Controls.OfType<Chart_bar>().Single();
            Assert.Equal(Chart_bar.GraphTypes._3D_RC, chart.GraphType);

            C<ComboBox>("MapKinouSel").SelectedIndex = 2;       // rpm only: the 2D line of row 1
            Assert.Equal(Chart_bar.GraphTypes._2D_C, chart.GraphType);
            Grid.ClearSelection();
            Grid[3, 1].Selected = true;
            // A dot dropped half way down the -50..100 kPa scale, below the top margin.
            chart.PointtoInt(new Point(0, chart.offset_Vu + (chart.Height - 2 * chart.offset_Vu - chart.offset_Vd) / 2), 2, true);
            decimal value = Convert.ToDecimal(Grid[3, 1].Value);
            Assert.InRange(value, 24m, 26m);
            // The graph's own grid holds the tab's row 1 shifted one column left, so tab column 3
            // is graph column 2.
            Assert.Equal(value, Convert.ToDecimal(graph.dataGridView1[2, 0].Value));
            graph.Close();
            main.Dispose();
        }
        [Fact]
        public void FiveByFiveMapIsWidenedForTheTenByTenUnit()
        {
            Data_Class d = new Data_Class();
            // Map B's corner 60 at [1,4,4] is expected at the 10x10 corner [1,9,9]. The -20 at
            // [1,0,0] is expected to read -5 at [1,1,1].
            d.setting_data.map.bst[1, 4, 4] = 60;
            d.setting_data.map.bst[1, 0, 0] = -20;
            d.setting_data.map_kinou[0] = 3;
            Show(d, false);
            C<RadioButton>("radioButton2").Checked = true;      // with the offsets shown
            // The pro flag is set after Show, so the tab was loaded as 5x5 and is then widened.
            // GridVisibleChange makes column 10 visible.
            tab.EVC6_Pro_Set = true;                            // as Form1 does before writing to a 10x10 unit
            tab.Convert_EVC6toIR(true);
            tab.GridVisibleChange();
            tab.Set_Setting_Data(true);
            Assert.Equal(60, tab.data.setting_data.map2.bst[1, 9, 9]);
            Assert.Equal(-5, tab.data.setting_data.map2.bst[1, 1, 1]);
            Assert.True(Grid.Columns[10].Visible);
        }
    }
}
