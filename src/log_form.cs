/*
 * Records, replays, saves and loads a seven-channel log of monitor samples and draws it as a
 * scrolling strip of GraphChip controls. A single timer1 drives both modes: while recording, each
 * tick appends one sample per channel from Monitor.GetValues plus the mark flag; during playback,
 * each tick advances the scroll bar. Every change of scroll position ends in ShowPosition. It
 * redraws the chips ending at that position and prints the values there. When s_tab is set and not
 * recording, it also moves either the compare cursor (no monitor) or the log-link cursor on the
 * map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// ログ画面　モニター値の記録・保存・読み込み・再生
    /// monitorが無い画面は比較ログとして比較カーソルを動かす
    /// </summary>
    public partial class log_form : Form
    {
        public EVC6_COM COM_P;
        /// <summary>
        /// Null means this window shows a comparison log: recording is refused and ShowPosition
        /// drives the compare cursor instead of the link cursor.
        /// </summary>
        public Monitor monitor;
        public setting_tab s_tab;

        private LOG_data log = new LOG_data();
        private bool recording = false;
        private bool playing = false;
        /// <summary>
        /// Set to 1 by the Mark button and written into channel 6 by the next recording tick, which
        /// then clears it, so one press marks exactly one sample.
        /// </summary>
        private short mark = 0;
        private GraphChip[] chips;

        public log_form()
        {
            InitializeComponent();
            // グラフは幅25のチップを並べる　チップ1つがサンプル間1区間
            chips = new GraphChip[panel1.Width / 25];
            // The 600-pixel panel gives 24 chips at x = 0, 25, …, 575.
            for (int i = 0; i < chips.Length; i++)
            {
                chips[i] = new GraphChip();
                chips[i].Location = new Point(i * 25, 0);
            }
            panel1.Controls.AddRange(chips);
        }

        public log_form(EVC6_COM com, COM_PORT_USB usb)
            : this()
        {
            COM_P = com;
        }

        /// <summary>
        /// リンクできるログがある（記録終了または読み込み済み）
        /// </summary>
        public bool LogEnd()
        {
            return !recording && log.LogSize > 0;
        }

        /// <summary>
        /// グラフの範囲と色をINIから　INIに無い時は初期値をINIへ
        /// </summary>
        private void LoadLogSetting()
        {
            // Loads into whichever LOG_data the log field holds at the moment. When the INI has no
            // log settings yet, the seven defaults below are written, so later calls take this
            // first branch.
            if (INIFile.GetLogInitEnd())
            {
                log.LoadMinMax();
                return;
            }
            //ブースト,ピーク,回転数/車速,スロットル,ブースト補正,オフセット補正,マーキング
            log.LogMin = new List<short>(new short[] { -100, -100, 0, 0, -100, -100, 0 });
            log.LogMax = new List<short>(new short[] { 300, 300, 10000, 100, 100, 100, 1 });
            log.GraphPens = new List<Pen>(new Pen[] { new Pen(Color.Red), new Pen(Color.Orange), new Pen(Color.Blue),
                new Pen(Color.Green), new Pen(Color.Magenta), new Pen(Color.Cyan), new Pen(Color.Black) });
            log.SaveMinMax();
        }

        /// <summary>
        /// INIは画面を開く時には読み込み済み
        /// </summary>
        private void log_form_Load(object sender, EventArgs e)
        {
            LoadLogSetting();
            ShowPosition();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (recording)
            {
                EndRecord();
                return;
            }
            // Recording needs a linked monitor that is logging; otherwise only the error message
            // is shown.
            if (monitor == null || !monitor.Logging)
            {
                MessageBox.Show(EVC6Language.mes_err_link[EVC6Language.Language]);
                return;
            }
            playing = false;
            // Each recording starts a fresh LOG_data, so the previous log is dropped and its
            // ranges and pens are loaded again.
            log = new LOG_data();
            LoadLogSetting();
            log.LogMember = 7;
            // The timer interval in milliseconds; the designer leaves it at the Timer default of
            // 100. ShowPosition uses it to turn a position into seconds.
            log.SampleTime = timer1.Interval;
            if (s_tab != null)
                log.Axis_X = s_tab.data.setting_data.sel_rev0_spd1;
            for (int i = 0; i < log.LogMember; i++)
                log.LogList.Add(new List<short>());
            recording = true;
            button1.Text = "Stop";
            MarkButton.Enabled = true;
            timer1.Start();
        }

        private void EndRecord()
        {
            recording = false;
            button1.Text = "Record";
            MarkButton.Enabled = false;
            timer1.Stop();
            ShowPosition();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (recording)
            {
                // リンクが切れたら記録を終える
                if (!monitor.Logging)
                {
                    EndRecord();
                    return;
                }
                // GetValues supplies the channels in display order. Channel 6 is filled from mark
                // just after, so every list grows by one per tick and LogSize can be read from
                // list 0.
                short[] v = monitor.GetValues();
                for (int i = 0; i < v.Length; i++)
                    log.LogList[i].Add(v[i]);
                log.LogList[6].Add(mark);
                mark = 0;
                log.LogSize = log.LogList[0].Count;
                // Keeps the view on the newest sample as it arrives.
                SetScroll(log.LogSize - 1);
            }
            else if (playing && hScrollBar1.Value < log.LogSize - 1)
            {
                // Raises ValueChanged, which redraws through ShowPosition; once LogSize - 1 is
                // reached, the next tick stops the timer.
                hScrollBar1.Value++;
            }
            else
            {
                // Also reached after Play toggles playback off, so the timer stops on the
                // following tick.
                playing = false;
                timer1.Stop();
            }
        }

        private void MarkButton_Click(object sender, EventArgs e)
        {
            mark = 1;
        }

        private void PlayButton_Click(object sender, EventArgs e)
        {
            if (recording || !LogEnd())
                return;
            playing = !playing;
            if (playing)
            {
                // Pressing Play at the end restarts from the first sample.
                if (hScrollBar1.Value >= log.LogSize - 1)
                    hScrollBar1.Value = 0;
                timer1.Start();
            }
        }

        /// <summary>
        /// スクロールバーの範囲をログの長さに合わせて位置を移す
        /// </summary>
        private void SetScroll(int pos)
        {
            // Dragging can only bring Value to Maximum - LargeChange + 1, so LargeChange - 1 is
            // added. With the default LargeChange of 10 and 50 samples, Maximum becomes 58 and the
            // thumb reaches 49. Maximum is set before Value so that pos is in range.
            hScrollBar1.Maximum = Math.Max(0, log.LogSize - 1) + hScrollBar1.LargeChange - 1;
            // Assigning the current value raises no ValueChanged, so the redraw is called
            // directly.
            if (hScrollBar1.Value == pos)
                ShowPosition();
            else
                hScrollBar1.Value = pos;
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            ShowPosition();
        }

        /// <summary>
        /// 今の位置までのグラフと位置の値を表示し、リンク中ならマップのカーソルを動かす
        /// </summary>
        private void ShowPosition()
        {
            int p = hScrollBar1.Value;
            int n = log.LogSize;
            int[] min = log.LogMin.ConvertAll(x => (int)x).ToArray();
            int[] max = log.LogMax.ConvertAll(x => (int)x).ToArray();
            // 右端のチップが位置pで終わる
            for (int k = 0; k < chips.Length; k++)
            {
                // Chip k draws the segment from sample s to s + 1. With 24 chips and p = 30, chip
                // 0 draws 6→7 and chip 23 draws 29→30. Segments before the start or past the end
                // get empty arrays and draw nothing.
                int s = p - chips.Length + k;
                int[] start = new int[0], end = new int[0];
                if (s >= 0 && s + 1 < n)
                {
                    start = new int[log.LogMember];
                    end = new int[log.LogMember];
                    for (int c = 0; c < log.LogMember; c++)
                    {
                        start[c] = log.LogList[c][s];
                        end[c] = log.LogList[c][s + 1];
                    }
                }
                chips[k].Set_YMin_YMax(min, max);
                chips[k].SetPenColors(log.GraphPens.ToArray());
                chips[k].SetPoints(start, end);
                chips[k].Invalidate();
            }

            int lang = EVC6Language.Language;
            label1.Text = EVC6Language.mes_time[lang] + "\r\n" +
                EVC6Language.mes_boost[lang] + "\r\n" +
                EVC6Language.mes_peak[lang] + "\r\n" +
                (log.Axis_X == 0 ? EVC6Language.mes_rev[lang] : EVC6Language.mes_speed[lang]) + "\r\n" +
                EVC6Language.mes_throttle[lang] + "\r\n" +
                EVC6Language.mes_bstcor[lang] + "\r\n" +
                EVC6Language.mes_ofcor[lang] + "\r\n" +
                EVC6Language.mes_mark[lang];
            // Also taken for an empty log (n = 0, p = 0), leaving the value column blank.
            if (p >= n)
            {
                label2.Text = "";
                return;
            }
            // Time in seconds: p = 25 at 100 ms gives "2.5".
            string txt = String.Format("{0:0.0}", (double)p * log.SampleTime / 1000);
            for (int c = 0; c < log.LogMember; c++)
                txt += "\r\n" + log.LogList[c][p];
            label2.Text = txt;

            // The map cursors are left alone while recording.
            if (s_tab == null || recording)
                return;
            if (monitor == null)
            {
                // Channels 2 and 3 (rev or speed, and throttle) become the X and Y of the map
                // cursor.
                s_tab.NumX_hikaku = log.LogList[2][p];
                s_tab.NumY_hikaku = log.LogList[3][p];
                s_tab.HikakuLog_Enable = true;
            }
            else
            {
                s_tab.NumX_LogLink = log.LogList[2][p];
                s_tab.NumY_LogLink = log.LogList[3][p];
            }
            if (s_tab.LogLink_Enable)
                s_tab.dataGridView1_Refresh();
        }

        /// <summary>
        /// ログを保存する
        /// </summary>
        /// <param name="dir">ファイル</param>
        /// <param name="text">true:テキスト(タブ区切り) false:ログファイル</param>
        public bool LogSave(string dir, bool text)
        {
            FileControl fc = new FileControl();
            // Returns false with no message when the file cannot be opened.
            if (!fc.SetFileStream(dir, FileMode.Create, FileAccess.Write))
                return false;
            bool rt = text ? log.FileSave_txt(fc, 0) : log.FileSave(fc, 0);
            fc.CloseFileStream();
            if (!rt)
                MessageBox.Show(EVC6Language.mes_err_save[EVC6Language.Language]);
            return rt;
        }

        /// <summary>
        /// 保存したログを開いて先頭を表示する
        /// </summary>
        public bool LogOpen(string dir)
        {
            FileControl fc = new FileControl();
            if (!fc.SetFileStream(dir, FileMode.Open, FileAccess.Read))
                return false;
            LOG_data rd = new LOG_data();
            LOG_data buf = log;
            // The field is switched before LoadLogSetting because that method loads into the
            // field. The old log stays in buf and is restored if reading fails.
            log = rd;
            LoadLogSetting();
            bool rt = rd.FileRead(fc, 0);
            fc.CloseFileStream();
            if (!rt)
            {
                log = buf;
                MessageBox.Show(EVC6Language.mes_err_open[EVC6Language.Language]);
                return false;
            }
            playing = false;
            // Refits the scroll range to the loaded length and shows the first sample.
            SetScroll(0);
            return true;
        }

        /// <summary>
        /// ログファイルかテキスト(2番目の種類)で保存
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (!LogEnd())
                return;
            // FilterIndex is 1-based, so 2 selects the tab-separated text format.
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                LogSave(saveFileDialog1.FileName, saveFileDialog1.FilterIndex == 2);
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            if (recording)
                return;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                LogOpen(openFileDialog1.FileName);
        }

        /// <summary>
        /// グラフの色をBarGraph_ColorFormで変えてINIに残す
        /// </summary>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            Color[] colors = new Color[log.GraphPens.Count];
            for (int i = 0; i < colors.Length; i++)
                colors[i] = log.GraphPens[i].Color;
            BarGraph_ColorForm f = new BarGraph_ColorForm(colors);
            // The new colors are read back from the same array passed in, so the dialog's choices
            // reach the pens only through that array.
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                for (int i = 0; i < colors.Length; i++)
                    log.GraphPens[i] = new Pen(colors[i]);
                log.SaveMinMax();
                ShowPosition();
            }
        }

        private void log_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops both modes and replaces the log, so LogEnd turns false and a closed window
            // offers nothing to link; a compare window also clears the flag ShowPosition set.
            recording = false;
            playing = false;
            timer1.Stop();
            // 閉じた画面のログはリンクしない
            log = new LOG_data();
            if (monitor == null && s_tab != null)
                s_tab.HikakuLog_Enable = false;
        }
    }
}
