/*
 * Main window that moves setting data between a controller unit and the settings tab s_tab, over
 * USB through com_port_usb or over a serial port through COM. Read, write, open and new-setting
 * actions close the shown tab, pause monitoring, talk to the unit, then rebuild the tab with
 * SettingTab_Show and restart monitoring. USB transfers start with a Send_* call and finish when
 * the form, polling with sleeps, sees an iCON3ConnectStatus flag clear. iCON3ConnectCheckTimer is
 * stopped around each USB exchange and restarted after it. Initial_data holds a snapshot of the
 * tab so DisposeOrSave can offer to save edits.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Timers;
using System.Threading;
using EasyWriter_6.Properties;

namespace EasyWriter_6
{
    /// <summary>
    /// メインフォームです
    /// </summary>
    public class Form1 : Form
    {        
        #region
        //! COMポート用クラスの作成
        /// <summary>
        /// COMポート用クラスの作成
        /// </summary>
        public EVC6_COM COM = new EVC6_COM();
        //! 比較ファイルパス
        /// <summary>
        /// 比較ファイルパス
        /// </summary>
        String HikakuFilePath = "";
        //! フォントのサイズ（8～12）
        /// <summary>
        /// フォントのサイズ（8～12）
        /// </summary>
        int FontSize = (int)FONT_SIZE.FONT3;
        //! 最初の設定値の保存用
        /// <summary>
        /// 最初の設定値の保存用
        /// </summary>
        EVC_data Initial_data = new EVC_data();

        /// <summary>
        /// オートリンク用タイマー
        /// </summary>
        public System.Timers.Timer iCON3ConnectCheckTimer = new System.Timers.Timer(1000);
        #endregion
        #region"FORM1"
        //! 設定項目用
        /// <summary>
        /// 設定項目用
        /// </summary>
        public setting_tab s_tab = new setting_tab();
        //! COM選択用
        /// <summary>
        /// COM選択用
        /// </summary>
        public com_setting com_set = new com_setting();
        #endregion

        #region"ファイル系"
        //! ファイルのパス保存用（上書き用）
        /// <summary>
        /// ファイルのパス保存用（上書き用）
        /// </summary>
        String FileDir = "";
        #endregion
        #region "軌跡・カーソル設定の保存"
        //! 軌跡時間の設定用
        /// <summary>
        /// 軌跡時間の設定用
        /// </summary>
        int KisekiTime = (int)KisekiType.KISEKI3;
        //! カーソルの設定用
        /// <summary>
        /// カーソルの設定用
        /// </summary>
        bool Cursor2x2 = true;
        #endregion
        #region "ログリンク用"
        /// <summary>
        /// Window for the compare log. SettingTab_Show gives it COM and s_tab and reads its LogEnd
        /// result into s_tab.HikakuLog_Enable. The compare-log menu handler replaces this instance
        /// with a new one whenever its Owner is null.
        /// </summary>
        log_form hikaku_log = new log_form();
        #endregion
        #region 解放
        /// <summary>
        /// アプリケーションによって使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The monitor is closed before the serial port it was built with. Both calls sit
            // outside the disposing check, so they run on either dispose path. FormClosing has
            // already closed and disposed COM by the time this runs, so CloseCOM can be reached a
            // second time here.
            monitor.Close(true); //マルチスレッドハンドルを閉じる
            COM.CloseCOM();     //シリアルポートが開いていたら閉じる
            // Only the designer's component container is disposed here. Forms and controls created
            // at runtime, such as log, hikaku_log and s_tab, are not released through this branch.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }
        #endregion

        #region"コンポネント"
        //! コンポーネントコンテナ
        /// <summary>
        /// コンポーネントコンテナ
        /// </summary>
        private System.ComponentModel.IContainer components;
        //! ファイルメニューバーのボタン
        /// <summary>
        /// [ファイル]メニューのボタン
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        //! 新規作成メニューバーのボタン
        /// <summary>
        /// [ファイル]＞[新規作成]メニューのボタン
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
        //! 開くメニューバーのボタン
        ///  <summary>
        /// [ファイル]＞[開く]メニューのボタン
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
        //! 上書き保存メニューバーのボタン
        /// <summary>
        /// [ファイル]＞[上書き保存]メニューのボタン
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 上書き保存ToolStripMenuItem;
        //! 名前を付けて保存メニューバーのボタン
        /// <summary>
        /// [ファイル]＞[名前を付けて保存]メニューのボタン
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存ToolStripMenuItem;
        //! 印刷メニューバーのボタン
        /// <summary>
        /// [ファイル]＞[印刷]メニューのボタン
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 印刷ToolStripMenuItem;
        //! 終了メニューバーのボタン
        /// <summary>
        /// [ファイル]＞[終了]メニューのボタン
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        //! メニューバー
        /// <summary>
        /// メニューバーです
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        //! [設定]メニューのInlineメニュー
        /// <summary>
        /// [設定]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        //! [通信]メニューのInlineメニュー
        /// <summary>
        /// [通信]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 通信ToolStripMenuItem;
        //! [オプション]メニューのInlineメニュー
        /// <summary>
        /// [オプション]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem オプションToolStripMenuItem;
        //! [ヘルプ]ヘルプメニューのInlineメニュー
        /// <summary>
        /// [ヘルプ]ヘルプメニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        //! [設定]＞[EASY WRITE 設定]メニューのInlineメニュー
        /// <summary>
        /// [設定]＞[EASY WRITE 設定]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem easyWriter設定ToolStripMenuItem;
        //! [通信]＞[データ読み込み]メニューのInlineメニュー
        /// <summary>
        /// [通信]＞[データ読み込み]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem データ読み込みToolStripMenuItem;
        //! [通信]＞[書き込み]メニューのInlineメニュー
        /// <summary>
        /// [通信]＞[書き込み]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem データ書き込みToolStripMenuItem;
        //! [通信]＞[データロック]メニューのInlineメニュー
        /// <summary>
        /// [通信]＞[データロック]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem データロックToolStripMenuItem;
        //! [ロック ON]メニューのInlineメニュー。
        /// <summary>
        /// [ロック ON]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem LockOnToolStripMenuItem;
        //! [ロック OFF]メニューのInlineメニュー。
        /// <summary>
        /// [ロック OFF]メニューのInlineメニュー。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem LockOffToolStripMenuItem;
        //! [オールリセット]メニューのInlineメニュー
        /// <summary>
        /// [オールリセット]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem オールリセットToolStripMenuItem;
        //! [オプション]＞[比較ファイル表示]メニューのInlineメニュー
        /// <summary>
        /// [オプション]＞[比較ファイル表示]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 比較ファイル表示ToolStripMenuItem;
        //! [オプション]＞[比較ファイルから貼り付け]メニューのInlineメニュー
        /// <summary>
        /// [オプション]＞[比較ファイルから貼り付け]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 比較ファイルから貼り付けToolStripMenuItem;
        //! [オプション]＞[ログリンク]メニューのInlineメニュー
        /// <summary>
        /// [オプション]＞[ログリンク]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ログリンクToolStripMenuItem;
        //! [オプション]＞[比較ログ]メニューのInlineメニュー
        /// <summary>
        /// [オプション]＞[比較ログ]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 比較ログToolStripMenuItem;
        //! [ヘルプ]＞[バージョン情報]のInlineメニュー
        /// <summary>
        /// [ヘルプ]＞[バージョン情報]のInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem VersionMenu;
        //! [ファイル]＞[印刷]用のセパレータ
        /// <summary>
        /// [ファイル]＞[印刷]用のセパレータ
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        //! [ファイル]＞[終了]用のセパレータ
        /// <summary>
        /// [ファイル]＞[終了]用のセパレータ
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        //! [通信]＞[データロック]用のセパレータ
        /// <summary>
        /// [通信]＞[データロック]用のセパレータ
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        //! [通信]＞[オールリセット]用のセパレータ
        /// <summary>
        /// [通信]＞[オールリセット]用のセパレータ
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        //! [オプション]＞[比較ファイルから貼り付け]用のセパレータ
        /// <summary>
        /// [オプション]＞[比較ファイルから貼り付け]用のセパレータ
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        //! [オプション]＞[ログリンク]用のセパレータ
        /// <summary>
        /// [オプション]＞[ログリンク]用のセパレータ
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        //! [ファイル]＞[名前を付けて保存]ダイアログボックス
        /// <summary>
        /// [ファイル]＞[名前を付けて保存]ダイアログボックス
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        //! [ファイル]＞[開く]ダイアログボックス
        /// <summary>
        /// [ファイル]＞[開く]ダイアログボックス
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        //! [設定]＞[EASY WRITE 設定]＞[COMポート設定]メニューのInlineメニュー
        /// <summary>
        /// [設定]＞[EASY WRITE 設定]＞[COMポート設定]メニューのInlineメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem cOMポート設定ToolStripMenuItem;
        //! [モニタリング]ボタン
        /// <summary>
        /// [モニタリング]ボタン
        /// </summary>
        private System.Windows.Forms.Button MonitoringButton;
        //! [データ読み込み]ボタン
        /// <summary>
        /// [データ読み込み]ボタン
        /// </summary>
        private System.Windows.Forms.Button Read;
        //! [新規設定]ボタン
        /// <summary>
        /// [新規設定]ボタン
        /// </summary>
        private System.Windows.Forms.Button NewSetButton;
        //! [印刷用]
        /// <summary>
        /// [印刷用]
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog1;
        //! [印刷用]
        /// <summary>
        /// [印刷用]
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;
        //! ボタン配置用パネル
        /// <summary>
        /// ボタン配置用パネル
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        //! [データ書き込み]ボタン
        /// <summary>
        /// [データ書き込み]ボタン
        /// </summary>
        private System.Windows.Forms.Button Write;
        //! パネル1内のパネル
        /// <summary>
        /// パネル1内のパネル
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        //! [ロギング]ボタン
        /// <summary>
        /// [ロギング]ボタン
        /// </summary>
        private Button LoggingButton;
        //! [ツールストリープの区分線]＞[印刷...]の区分線
        /// <summary>
        /// [ファイル]＞[印刷...]の区分線
        /// </summary>
        private ToolStripSeparator toolStripSeparator3;
        //! [言語]メニューのInline
        /// <summary>
        /// [言語]メニューのInline
        /// </summary>
        private ToolStripMenuItem languageToolStripMenuItem;
        //! [日本語]メニューのInline
        /// <summary>
        /// [日本語]メニューのInline
        /// </summary>
        private ToolStripMenuItem japanToolStripMenuItem;
        //! [英語]メニューのInline
        /// <summary>
        /// [英語]メニューのInline
        /// </summary>
        private ToolStripMenuItem englishToolStripMenuItem;
        //! [設定]＞[軌跡]のInlineメニュー
        /// <summary>
        /// [設定]＞[軌跡]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 軌跡ToolStripMenuItem;
        //! [設定]＞[軌跡]＞[常に表示]のInlineメニュー
        /// <summary>
        /// [設定]＞[軌跡]＞[常に表示]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 常に表示ToolStripMenuItem;
        //! [設定]＞[軌跡]＞[長]のInlineメニュー
        /// <summary>
        /// [設定]＞[軌跡]＞[長]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 長ToolStripMenuItem;
        //! [設定]＞[軌跡]＞[中]のInlineメニュー
        /// <summary>
        /// [設定]＞[軌跡]＞[中]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 中ToolStripMenuItem;
        //! [設定]＞[軌跡]＞[短]のInlineメニュー
        /// <summary>
        /// [設定]＞[軌跡]＞[短]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 短ToolStripMenuItem;
        //! [設定]＞[軌跡]＞[極短]のInlineメニュー
        /// <summary>
        /// [設定]＞[軌跡]＞[極短]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 極短ToolStripMenuItem;
        //! [設定]＞[カーソルトレース]のInlineメニュー
        /// <summary>
        /// [設定]＞[カーソルトレース]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem カーソルトレースToolStripMenuItem;
        //! [設定]＞[カーソルトレース]＞[１マス]のInlineメニュー
        /// <summary>
        /// [設定]＞[カーソルトレース]＞[１マス]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem _1マスToolStripMenuItem;
        //! [設定]＞[カーソルトレース]＞[4マス]のInlineメニュー
        /// <summary>
        /// [設定]＞[カーソルトレース]＞[4マス]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem _4マスToolStripMenuItem;
        //! [設定]＞[EASY WRITE 設定]＞[セパレータ]のセパレータ
        /// <summary>
        /// [設定]＞[EASY WRITE 設定]＞[セパレータ]のセパレータ
        /// </summary>
        private ToolStripSeparator toolStripSeparator9;
        //! [設定]＞[マップ文字サイズ]のInlineメニュー
        /// <summary>
        /// [設定]＞[マップ文字サイズ]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem マップ文字サイズToolStripMenuItem;
        //! [設定]＞[マップ文字サイズ]＞[8]のInlineメニュー
        /// <summary>
        /// [設定]＞[マップ文字サイズ]＞[8]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem2;
        //! [設定]＞[マップ文字サイズ]＞[9]のInlineメニュー
        /// <summary>
        /// [設定]＞[マップ文字サイズ]＞[9]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem3;
        //! [設定]＞[マップ文字サイズ]＞[10]のInlineメニュー
        /// <summary>
        /// [設定]＞[マップ文字サイズ]＞[10]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem4;
        //! [設定]＞[マップ文字サイズ]＞[11]のInlineメニュー
        /// <summary>
        /// [設定]＞[マップ文字サイズ]＞[11]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem5;
        //! [設定]＞[マップ文字サイズ]＞[最大]のInlineメニュー
        /// <summary>
        /// [設定]＞[マップ文字サイズ]＞[最大]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 最大ToolStripMenuItem;
        //! [設定]＞[初期マップサイズ]のInlineメニュー
        /// <summary>
        /// [設定]＞[初期マップサイズ]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 初期マップサイズToolStripMenuItem;
        //! [設定]＞[初期マップサイズ]＞[x5]のInlineメニュー
        /// <summary>
        /// [設定]＞[初期マップサイズ]＞[x5]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem x5ToolStripMenuItem;
        //! [設定]＞[初期マップサイズ]＞[x10]のInlineメニュー
        /// <summary>
        /// [設定]＞[初期マップサイズ]＞[x10]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem x10ToolStripMenuItem;
        //! [オプション]＞[画像転送]のInlineメニュー
        /// <summary>
        /// [オプション]＞[画像転送]のInlineメニュー
        /// </summary>
        private ToolStripMenuItem 画像転送ToolStripMenuItem;
        //! [オプション]＞メニューの区分線
        /// <summary>
        /// [オプション]＞メニューの区分線
        /// </summary>
        private ToolStripSeparator toolStripSeparator10;
        #endregion

        #region"変数"
        /// <summary>
        /// 画像関数
        /// </summary>
        private bool ImageSendMasterEnable = false;
        /// <summary>
        /// USB接続用
        /// </summary>
        public COM_PORT_USB com_port_usb;
        /// <summary>
        /// 設定読み込み完了
        /// </summary>
        public bool SettingReadEnd;
        /// <summary>
        /// 言語インデックス
        /// </summary>
        private int Language_index;
        /// <summary>
        /// 起動時のカレントディレクトリ
        /// </summary>
        private string currentdir;
        /// <summary>
        /// モニター
        /// </summary>
        public Monitor monitor;
        /// <summary>
        /// ログ画面
        /// </summary>
        private log_form log;
        #endregion
        private static String VirtualCOMName = "";
        #region SETTING


        /// <summary>
        /// Copies the preferences held by INIFile into COM and the form's fields. The constructor
        /// calls it after InitializeComponent, and Form1_Load later reads FontSize, KisekiTime and
        /// Cursor2x2 to tick the matching menu items. KisekiSet also writes into s_tab.cursortrace,
        /// which is already valid because s_tab is created by a field initializer.
        /// </summary>
        private void ReadEWSetting()
        {
            Language_index = INIFile.LNG_INDEX;
            // The language is set here, before any message box appears, because every EVC6Language
            // message array is indexed with this value.
            EVC6Language.SetLanguage(Language_index);
            COM.AutoSerch = INIFile.A_SERCH;
            COM.SetComName(INIFile.LAST_COM);
            COM.ManualSerch = INIFile.MANU_NAME;
            KisekiSet(INIFile.KISEKI_TYPE);
            Cursor2x2 = INIFile.CUR_TYPE;
            FontSize = INIFile.F_TYPE;
        }

        /// <summary>
        /// Mirror of ReadEWSetting. It only updates the in-memory INIFile values. Form1_FormClosing
        /// calls INIFile.Write right afterwards to persist them. LAST_COM takes the port name COM
        /// is using now, not the name that was loaded at startup.
        /// </summary>
        private void WriteEWSetting()
        {
            INIFile.LNG_INDEX = Language_index;
            INIFile.A_SERCH = COM.AutoSerch;
            INIFile.LAST_COM = COM.GetNowPortName();
            INIFile.MANU_NAME = COM.ManualSerch;
            INIFile.KISEKI_TYPE = KisekiTime;
            INIFile.CUR_TYPE = Cursor2x2;
            INIFile.F_TYPE = FontSize;
        }

        private void GetFT232ID()
        {
            WMI_FT232R_ID F = new WMI_FT232R_ID();
            WMI_FT232R_ID.FT232_ID[] data = F.Get_FT232R_ID();
            for (int i = 0; i < data.Length; i++)
            {
                MessageBox.Show("PortName : " + data[i].PortName + "\n" + "PortNumber : " + data[i].PortNumber + "\n"
                    + "SerialID : " + data[i].SID + "\n" + "VID : " + data[i].VID + "\n" + "PID : " + data[i].PID);
            }
        }
        #endregion

        #region Windows Form デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            //! リソースの作成
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            //! [ファイル]メニューのInline
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ファイル]＞[新規作成]メニューのInline
            this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ファイル]＞[開く]メニューのInline
            this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ファイル]＞[上書き保存]メニューのInline
            this.上書き保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ファイル]＞[名前を付けて保存]メニューのInline
            this.名前を付けて保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ファイル]メニューのセパレータ
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            //! [ファイル]＞[印刷]メニューのInline
            this.印刷ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ファイル]メニューのセパレータ
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            //! [ファイル]＞[終了]メニューのInline
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! メニューバーを作成
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            //! [オプション]メニューのInline
            this.オプションToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [オプション]＞[比較ファイル表示]メニューのInline
            this.比較ファイル表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [オプション]＞[比較ファイルから貼り付け]メニューのInline
            this.比較ファイルから貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [オプション]メニューのセパレータ
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            //! [オプション]＞[ログリンク]メニューのInline
            this.ログリンクToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [オプション]メニューのセパレータ
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            //! [オプション]＞[比較ログ]メニューのInline
            this.比較ログToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [オプション]メニューのセパレータ
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            //! [オプション]＞[画像転送]メニューのInline
            this.画像転送ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [通信]メニューのInline
            this.通信ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [通信]＞[データ読み込み]メニューのInline
            this.データ読み込みToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [通信]＞[データ書き込み]メニューのInline
            this.データ書き込みToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [通信]メニューのセパレータ
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            //! [通信]＞[データロック]メニューのInline
            this.データロックToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [通信]＞[データロック]＞[ロックON]メニューのInline
            this.LockOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [通信]＞[データロック]＞[ロックOFF]メニューのInline
            this.LockOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [通信]メニューのセパレータ
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            //! [通信]＞[オールリセット]メニューのInline
            this.オールリセットToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]メニューのInline
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[Easy eriter設定]メニューのInline
            this.easyWriter設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[Easy eriter設定]＞[COMポート設定]メニューのInline
            this.cOMポート設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[Easy eriter設定]＞[セパレータ]のセパレータ
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            //! [設定]＞[軌跡]メニューのInline
            this.軌跡ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[軌跡]＞[常に表示]メニューのInline
            this.常に表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[軌跡]＞[長]メニューのInline
            this.長ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[軌跡]＞[中]メニューのInline
            this.中ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[軌跡]＞[短]メニューのInline
            this.短ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[軌跡]＞[極短]メニューのInline
            this.極短ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[カーソルトレース]メニューのInline
            this.カーソルトレースToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[カーソルトレース]＞[１マス]メニューのInline
            this._1マスToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[カーソルトレース]＞[４マス]メニューのInline
            this._4マスToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[マップ文字サイズ]メニューのInline
            this.マップ文字サイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[マップ文字サイズ]＞[8]メニューのInline
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[マップ文字サイズ]＞[9]メニューのInline
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[マップ文字サイズ]＞[10]メニューのInline
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[マップ文字サイズ]＞[11]メニューのInline
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[マップ文字サイズ]＞[最大]メニューのInline
            this.最大ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[初期マップサイズ]メニューのInline
            this.初期マップサイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[初期マップサイズ]＞[x5]メニューのInline
            this.x5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[初期マップサイズ]＞[x10]メニューのInline
            this.x10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]メニューのセパレータ
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            //! [設定]＞[言語]のInline
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[言語]＞[日本語]Inline
            this.japanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [設定]＞[言語]＞[英語]メニューのInline
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ヘルプ]メニューのInline
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            //! [ヘルプ]＞[バージョン情報]メニューのInline
            this.VersionMenu = new System.Windows.Forms.ToolStripMenuItem();
            //! [ファイル]＞[名前を付けて保存]ファイルダイアログを作成
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            //! [ファイル]＞[開く]ファイルダイアログを作成
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            //! [モニタリング]ボタンを作成
            this.MonitoringButton = new System.Windows.Forms.Button();
            //! [EVC6 設定読み込み]ボタンを作成
            this.Read = new System.Windows.Forms.Button();
            //! [EVC６ 新規設定]ボタンを作成
            this.NewSetButton = new System.Windows.Forms.Button();
            //! [印刷ダイアログ]を作成
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            //! 印刷ドキュメントを作成
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            //! バネルを作成
            this.panel1 = new System.Windows.Forms.Panel();
            //! バネル2を作成
            this.panel2 = new System.Windows.Forms.Panel();
            //! ロギングボタンを作成
            this.LoggingButton = new System.Windows.Forms.Button();
            //! [EVC６ 設定書き込み]ボタンを作成
            this.Write = new System.Windows.Forms.Button();
            //! メニューストリップを一時停止する
            this.menuStrip1.SuspendLayout();
            //! バネルを一時停止する
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //! [ファイル]ーにInline項目を追加する
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規作成ToolStripMenuItem,
            this.開くToolStripMenuItem,
            this.上書き保存ToolStripMenuItem,
            this.名前を付けて保存ToolStripMenuItem,
            this.toolStripSeparator1,
            this.印刷ToolStripMenuItem,
            this.toolStripSeparator2,
            this.終了ToolStripMenuItem});
            //! [ファイル]を作成
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            resources.ApplyResources(this.ファイルToolStripMenuItem, "ファイルToolStripMenuItem");
            this.ファイルToolStripMenuItem.DropDownOpened += new System.EventHandler(this.ファイルToolStripMenuItem_DropDownOpened);
            //! [ファイル]＞[新規作成]を作成
            this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
            resources.ApplyResources(this.新規作成ToolStripMenuItem, "新規作成ToolStripMenuItem");
            this.新規作成ToolStripMenuItem.Click += new System.EventHandler(this.新規作成ToolStripMenuItem_Click);
            //! [ファイル]＞[開く]を作成
            this.開くToolStripMenuItem.Name = "開くToolStripMenuItem";
            resources.ApplyResources(this.開くToolStripMenuItem, "開くToolStripMenuItem");
            this.開くToolStripMenuItem.Click += new System.EventHandler(this.開くToolStripMenuItem_Click);
            //! [ファイル]＞[上書き保存]を作成
            this.上書き保存ToolStripMenuItem.Name = "上書き保存ToolStripMenuItem";
            resources.ApplyResources(this.上書き保存ToolStripMenuItem, "上書き保存ToolStripMenuItem");
            this.上書き保存ToolStripMenuItem.Click += new System.EventHandler(this.上書き保存ToolStripMenuItem_Click);
            //! [ファイル]＞[名前を付けて保存]を作成
            this.名前を付けて保存ToolStripMenuItem.Name = "名前を付けて保存ToolStripMenuItem";
            resources.ApplyResources(this.名前を付けて保存ToolStripMenuItem, "名前を付けて保存ToolStripMenuItem");
            this.名前を付けて保存ToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存ToolStripMenuItem_Click);
            //! [ファイル]＞セパレータを作成
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            //! [ファイル]＞[印刷]を作成
            this.印刷ToolStripMenuItem.Name = "印刷ToolStripMenuItem";
            resources.ApplyResources(this.印刷ToolStripMenuItem, "印刷ToolStripMenuItem");
            this.印刷ToolStripMenuItem.Click += new System.EventHandler(this.印刷ToolStripMenuItem_Click);
            //! [ファイル]＞[セパレータ]を作成
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            //! [ファイル]＞[終了]を作成
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            resources.ApplyResources(this.終了ToolStripMenuItem, "終了ToolStripMenuItem");
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            //! メニューバーのバックグラウンドを透明に
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            //! メニューバーに[ファイル][オプション][通信][設定][ヘルプ]Inline項目を追加する
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.オプションToolStripMenuItem,
            this.通信ToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            //! メニューバーのレイアウトスタイル
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            //! メニューバーのリソース適用
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            //! メニューバーの名称
            this.menuStrip1.Name = "menuStrip1";
            //! [オプション]にInline項目を追加する
            this.オプションToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.比較ファイル表示ToolStripMenuItem,
            this.比較ファイルから貼り付けToolStripMenuItem,
            this.toolStripSeparator6,
            this.ログリンクToolStripMenuItem,
            this.toolStripSeparator7,
            this.比較ログToolStripMenuItem,
            this.toolStripSeparator10,
            this.画像転送ToolStripMenuItem});
            //! [オプション]を作成
            this.オプションToolStripMenuItem.Name = "オプションToolStripMenuItem";
            resources.ApplyResources(this.オプションToolStripMenuItem, "オプションToolStripMenuItem");
            this.オプションToolStripMenuItem.DropDownOpened += new System.EventHandler(this.オプションToolStripMenuItem_DropDownOpened);
            //! [オプション]＞[比較ファイル]を作成
            this.比較ファイル表示ToolStripMenuItem.Name = "比較ファイル表示ToolStripMenuItem";
            resources.ApplyResources(this.比較ファイル表示ToolStripMenuItem, "比較ファイル表示ToolStripMenuItem");
            this.比較ファイル表示ToolStripMenuItem.Click += new System.EventHandler(this.比較ファイル表示ToolStripMenuItem_Click);
            //! [オプション]＞[比較ファイルから貼り付け]を作成
            this.比較ファイルから貼り付けToolStripMenuItem.Name = "比較ファイルから貼り付けToolStripMenuItem";
            resources.ApplyResources(this.比較ファイルから貼り付けToolStripMenuItem, "比較ファイルから貼り付けToolStripMenuItem");
            this.比較ファイルから貼り付けToolStripMenuItem.Click += new System.EventHandler(this.比較ファイルから貼り付けToolStripMenuItem_Click);
            //! [オプション]＞[セパレータ]を作成
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            //! [オプション]＞[ログリンク]を表示
            this.ログリンクToolStripMenuItem.CheckOnClick = true;
            resources.ApplyResources(this.ログリンクToolStripMenuItem, "ログリンクToolStripMenuItem");
            //! [オプション]＞[ログリンク]の名称
            this.ログリンクToolStripMenuItem.Name = "ログリンクToolStripMenuItem";
            this.ログリンクToolStripMenuItem.Click += new System.EventHandler(this.ログリンクToolStripMenuItem_Click);
            //! [オプション]＞[セパレータ]を作成
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            //! [オプション]＞[比較ログ]を作成
            this.比較ログToolStripMenuItem.Name = "比較ログToolStripMenuItem";
            resources.ApplyResources(this.比較ログToolStripMenuItem, "比較ログToolStripMenuItem");
            this.比較ログToolStripMenuItem.Click += new System.EventHandler(this.比較ログToolStripMenuItem_Click);
            //! [オプション]＞[セパレータ]を作成
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            //! [オプション]＞[画像転送]を作成
            this.画像転送ToolStripMenuItem.Name = "画像転送ToolStripMenuItem";
            resources.ApplyResources(this.画像転送ToolStripMenuItem, "画像転送ToolStripMenuItem");
            this.画像転送ToolStripMenuItem.Click += new System.EventHandler(this.画像転送ToolStripMenuItem_Click_1);
            //! [通信]にInline項目を追加する
            this.通信ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.データ読み込みToolStripMenuItem,
            this.データ書き込みToolStripMenuItem,
            this.toolStripSeparator4,
            this.データロックToolStripMenuItem,
            this.toolStripSeparator5,
            this.オールリセットToolStripMenuItem});
            //! [通信]を作成
            this.通信ToolStripMenuItem.Name = "通信ToolStripMenuItem";
            resources.ApplyResources(this.通信ToolStripMenuItem, "通信ToolStripMenuItem");
            this.通信ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.通信ToolStripMenuItem_DropDownOpened);
            //! [通信]＞[データ読み込み]を作成
            this.データ読み込みToolStripMenuItem.Name = "データ読み込みToolStripMenuItem";
            resources.ApplyResources(this.データ読み込みToolStripMenuItem, "データ読み込みToolStripMenuItem");
            this.データ読み込みToolStripMenuItem.Click += new System.EventHandler(this.データ読み込みToolStripMenuItem_Click);
            //! [通信]＞[データ書き込み]を作成
            this.データ書き込みToolStripMenuItem.Name = "データ書き込みToolStripMenuItem";
            resources.ApplyResources(this.データ書き込みToolStripMenuItem, "データ書き込みToolStripMenuItem");
            this.データ書き込みToolStripMenuItem.Click += new System.EventHandler(this.データ書き込みToolStripMenuItem_Click);
            //! [通信]＞[セパレーター]を作成
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            //! [通信]＞[データロック]にInline項目を追加する
            this.データロックToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LockOnToolStripMenuItem,
            this.LockOffToolStripMenuItem});
            //! [通信]＞[データロック]を作成
            this.データロックToolStripMenuItem.Name = "データロックToolStripMenuItem";
            resources.ApplyResources(this.データロックToolStripMenuItem, "データロックToolStripMenuItem");
            //! [通信]＞[データロック]＞[Lockの名称]を作成
            this.LockOnToolStripMenuItem.Name = "LockOnToolStripMenuItem";
            resources.ApplyResources(this.LockOnToolStripMenuItem, "LockOnToolStripMenuItem");
            this.LockOnToolStripMenuItem.Click += new System.EventHandler(this.LockOnToolStripMenuItem_Click);
            //! [通信]＞[データロック]＞[Lockの名称]を作成
            this.LockOffToolStripMenuItem.Checked = true;
            this.LockOffToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LockOffToolStripMenuItem.Name = "LockOffToolStripMenuItem";
            resources.ApplyResources(this.LockOffToolStripMenuItem, "LockOffToolStripMenuItem");
            this.LockOffToolStripMenuItem.Click += new System.EventHandler(this.LockOffToolStripMenuItem_Click);
            //! [通信]＞[セパレーター]を作成
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            //! [通信]＞[オールリセット]を作成
            this.オールリセットToolStripMenuItem.Name = "オールリセットToolStripMenuItem";
            resources.ApplyResources(this.オールリセットToolStripMenuItem, "オールリセットToolStripMenuItem");
            this.オールリセットToolStripMenuItem.Click += new System.EventHandler(this.オールリセットToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.easyWriter設定ToolStripMenuItem,
            this.toolStripSeparator9,
            this.軌跡ToolStripMenuItem,
            this.カーソルトレースToolStripMenuItem,
            this.マップ文字サイズToolStripMenuItem,
            this.初期マップサイズToolStripMenuItem,
            this.toolStripSeparator3,
            this.languageToolStripMenuItem});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            resources.ApplyResources(this.設定ToolStripMenuItem, "設定ToolStripMenuItem");
            // 
            // easyWriter設定ToolStripMenuItem
            // 
            this.easyWriter設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cOMポート設定ToolStripMenuItem});
            this.easyWriter設定ToolStripMenuItem.Name = "easyWriter設定ToolStripMenuItem";
            resources.ApplyResources(this.easyWriter設定ToolStripMenuItem, "easyWriter設定ToolStripMenuItem");
            // 
            // cOMポート設定ToolStripMenuItem
            // 
            this.cOMポート設定ToolStripMenuItem.Name = "cOMポート設定ToolStripMenuItem";
            resources.ApplyResources(this.cOMポート設定ToolStripMenuItem, "cOMポート設定ToolStripMenuItem");
            this.cOMポート設定ToolStripMenuItem.Click += new System.EventHandler(this.cOMポート設定ToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // 軌跡ToolStripMenuItem
            // 
            this.軌跡ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.常に表示ToolStripMenuItem,
            this.長ToolStripMenuItem,
            this.中ToolStripMenuItem,
            this.短ToolStripMenuItem,
            this.極短ToolStripMenuItem});
            this.軌跡ToolStripMenuItem.Name = "軌跡ToolStripMenuItem";
            resources.ApplyResources(this.軌跡ToolStripMenuItem, "軌跡ToolStripMenuItem");
            // 
            // 常に表示ToolStripMenuItem
            // 
            this.常に表示ToolStripMenuItem.Name = "常に表示ToolStripMenuItem";
            resources.ApplyResources(this.常に表示ToolStripMenuItem, "常に表示ToolStripMenuItem");
            this.常に表示ToolStripMenuItem.Click += new System.EventHandler(this.常に表示ToolStripMenuItem_Click);
            // 
            // 長ToolStripMenuItem
            // 
            this.長ToolStripMenuItem.Name = "長ToolStripMenuItem";
            resources.ApplyResources(this.長ToolStripMenuItem, "長ToolStripMenuItem");
            this.長ToolStripMenuItem.Click += new System.EventHandler(this.長ToolStripMenuItem_Click);
            // 
            // 中ToolStripMenuItem
            // 
            this.中ToolStripMenuItem.Name = "中ToolStripMenuItem";
            resources.ApplyResources(this.中ToolStripMenuItem, "中ToolStripMenuItem");
            this.中ToolStripMenuItem.Click += new System.EventHandler(this.中ToolStripMenuItem_Click);
            // 
            // 短ToolStripMenuItem
            // 
            this.短ToolStripMenuItem.Name = "短ToolStripMenuItem";
            resources.ApplyResources(this.短ToolStripMenuItem, "短ToolStripMenuItem");
            this.短ToolStripMenuItem.Click += new System.EventHandler(this.短ToolStripMenuItem_Click);
            // 
            // 極短ToolStripMenuItem
            // 
            this.極短ToolStripMenuItem.Name = "極短ToolStripMenuItem";
            resources.ApplyResources(this.極短ToolStripMenuItem, "極短ToolStripMenuItem");
            this.極短ToolStripMenuItem.Click += new System.EventHandler(this.極短ToolStripMenuItem_Click);
            // 
            // カーソルトレースToolStripMenuItem
            // 
            this.カーソルトレースToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._1マスToolStripMenuItem,
            this._4マスToolStripMenuItem});
            this.カーソルトレースToolStripMenuItem.Name = "カーソルトレースToolStripMenuItem";
            resources.ApplyResources(this.カーソルトレースToolStripMenuItem, "カーソルトレースToolStripMenuItem");
            // 
            // _1マスToolStripMenuItem
            // 
            this._1マスToolStripMenuItem.Name = "_1マスToolStripMenuItem";
            resources.ApplyResources(this._1マスToolStripMenuItem, "_1マスToolStripMenuItem");
            this._1マスToolStripMenuItem.Click += new System.EventHandler(this._1マスToolStripMenuItem_Click);
            // 
            // _4マスToolStripMenuItem
            // 
            this._4マスToolStripMenuItem.Name = "_4マスToolStripMenuItem";
            resources.ApplyResources(this._4マスToolStripMenuItem, "_4マスToolStripMenuItem");
            this._4マスToolStripMenuItem.Click += new System.EventHandler(this._4マスToolStripMenuItem_Click);
            // 
            // マップ文字サイズToolStripMenuItem
            // 
            this.マップ文字サイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.最大ToolStripMenuItem});
            this.マップ文字サイズToolStripMenuItem.Name = "マップ文字サイズToolStripMenuItem";
            resources.ApplyResources(this.マップ文字サイズToolStripMenuItem, "マップ文字サイズToolStripMenuItem");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // 最大ToolStripMenuItem
            // 
            this.最大ToolStripMenuItem.Name = "最大ToolStripMenuItem";
            resources.ApplyResources(this.最大ToolStripMenuItem, "最大ToolStripMenuItem");
            this.最大ToolStripMenuItem.Click += new System.EventHandler(this.最大ToolStripMenuItem_Click);
            // 
            // 初期マップサイズToolStripMenuItem
            // 
            this.初期マップサイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.x5ToolStripMenuItem,
            this.x10ToolStripMenuItem});
            this.初期マップサイズToolStripMenuItem.Name = "初期マップサイズToolStripMenuItem";
            resources.ApplyResources(this.初期マップサイズToolStripMenuItem, "初期マップサイズToolStripMenuItem");
            this.初期マップサイズToolStripMenuItem.DropDownOpened += new System.EventHandler(this.初期マップサイズToolStripMenuItem_DropDownOpened);
            // 
            // x5ToolStripMenuItem
            // 
            this.x5ToolStripMenuItem.Name = "x5ToolStripMenuItem";
            resources.ApplyResources(this.x5ToolStripMenuItem, "x5ToolStripMenuItem");
            this.x5ToolStripMenuItem.Click += new System.EventHandler(this.InitialMapSize_TSM_Click);
            // 
            // x10ToolStripMenuItem
            // 
            this.x10ToolStripMenuItem.Name = "x10ToolStripMenuItem";
            resources.ApplyResources(this.x10ToolStripMenuItem, "x10ToolStripMenuItem");
            this.x10ToolStripMenuItem.Click += new System.EventHandler(this.InitialMapSize_TSM_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.japanToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.DropDownOpened += new System.EventHandler(this.languageToolStripMenuItem_DropDownOpened);
            // 
            // japanToolStripMenuItem
            // 
            this.japanToolStripMenuItem.Checked = true;
            this.japanToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.japanToolStripMenuItem.Name = "japanToolStripMenuItem";
            resources.ApplyResources(this.japanToolStripMenuItem, "japanToolStripMenuItem");
            this.japanToolStripMenuItem.Click += new System.EventHandler(this.japanToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VersionMenu});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            resources.ApplyResources(this.ヘルプToolStripMenuItem, "ヘルプToolStripMenuItem");
            // 
            // VersionMenu
            // 
            this.VersionMenu.Name = "VersionMenu";
            resources.ApplyResources(this.VersionMenu, "VersionMenu");
            this.VersionMenu.Click += new System.EventHandler(this.VersionMenu_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.AutoUpgradeEnabled = false;
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.AutoUpgradeEnabled = false;
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // MonitoringButton
            // 
            resources.ApplyResources(this.MonitoringButton, "MonitoringButton");
            this.MonitoringButton.Name = "MonitoringButton";
            this.MonitoringButton.UseVisualStyleBackColor = true;
            this.MonitoringButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // Read
            // 
            resources.ApplyResources(this.Read, "Read");
            this.Read.Name = "Read";
            this.Read.UseVisualStyleBackColor = true;
            this.Read.Click += new System.EventHandler(this.button3_Click);
            // 
            // NewSetButton
            // 
            resources.ApplyResources(this.NewSetButton, "NewSetButton");
            this.NewSetButton.Name = "NewSetButton";
            this.NewSetButton.UseVisualStyleBackColor = true;
            this.NewSetButton.Click += new System.EventHandler(this.button4_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.NewSetButton);
            this.panel1.Controls.Add(this.MonitoringButton);
            this.panel1.Controls.Add(this.LoggingButton);
            this.panel1.Controls.Add(this.Write);
            this.panel1.Controls.Add(this.Read);
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // LoggingButton
            // 
            resources.ApplyResources(this.LoggingButton, "LoggingButton");
            this.LoggingButton.Name = "LoggingButton";
            this.LoggingButton.UseVisualStyleBackColor = true;
            this.LoggingButton.Click += new System.EventHandler(this.button2_Click);
            // 
            // Write
            // 
            resources.ApplyResources(this.Write, "Write");
            this.Write.Name = "Write";
            this.Write.UseVisualStyleBackColor = true;
            this.Write.Click += new System.EventHandler(this.Write_Click);
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::EasyWriter_6.Properties.Settings.Default, "UserLocation1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Location = global::EasyWriter_6.Properties.Settings.Default.UserLocation1;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region"フォーム描写・終了"

        /// <summary>
        /// Construction order matters. The controls exist before ReadEWSetting ticks menus and sets
        /// fields. com_port_usb exists before the port list, the monitor and the log window are
        /// built on it. The timer handler is wired before Monitor_start, which is the call that may
        /// start the timer for the first time.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // The directory is captured once at startup. When the program is not an installed
            // copy, Form1_FormClosing writes EW_6.ini to this folder, whatever the current
            // directory is by then.
            currentdir = System.IO.Directory.GetCurrentDirectory();
            ReadEWSetting();
            com_port_usb = new COM_PORT_USB(this);
            WMI_Device_Status dev = new WMI_Device_Status();
            // The same port-name query by device description runs again in usb_check. Together
            // they keep ExistCom_icon3 in step with what is plugged in.
            com_port_usb.ExistCom_icon3 = dev.Get_PortName_Array("JALTAZO EVC-IR");
            monitor = new Monitor(COM, com_port_usb);
            log = new log_form(COM, com_port_usb);
            // With AutoReset the handler fires every 1000 ms until Stop is called. It runs on a
            // thread-pool thread, so iCON3ConnectCheck touches the UI only through BeginInvoke.
            iCON3ConnectCheckTimer.AutoReset = true;
            iCON3ConnectCheckTimer.Elapsed += new System.Timers.ElapsedEventHandler(iCON3ConnectCheck);
            Monitor_start();

        }

        /// <summary>
        /// After normal handling, every window message's id and parameters go to a new USB_Checking
        /// object together with the form. This is how device-arrival and removal notifications
        /// reach the USB logic.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            USB_Checking USBCheck = new USB_Checking();
            USBCheck.OnDeviceChange(m.Msg, m.WParam, m.LParam,this);
        }

        /// <summary>
        /// Called from the timer handler when no unit name is found, so the list of candidate ports
        /// is rebuilt on the next tick.
        /// </summary>
        public void usb_check()
        {
            WMI_Device_Status dev = new WMI_Device_Status();
            com_port_usb.ExistCom_icon3 = dev.Get_PortName_Array("JALTAZO EVC-IR");
        }

        /// <summary>
        /// Parameterless delegate types used with BeginInvoke to move work from the timer thread
        /// onto the UI thread.
        /// </summary>
        public delegate void dlgate();
        public delegate void usb_dlgate();

        private void iCON3ConnectCheck(object sender, System.Timers.ElapsedEventArgs e)
        {
            // BeginInvoke needs a window handle. The constructor's Monitor_start call can start
            // the timer before the handle exists, so ticks are ignored until it is created.
            if (this.IsHandleCreated == true)
            {
                while (USB_Checking.assert == true)
                {

                }
                // The count of unit names decides the action. Two or more: the timer stops, the
                // unit is disconnected, and the warning loop runs on the UI thread. Zero: the port
                // list is refreshed. Exactly one is the only case treated as connected.
                String[] NameArr = com_port_usb.GetCOMName();
                if (NameArr.Length > 1)
                {
                    // The timer is stopped before the warning is queued so further ticks do not
                    // stack up more warnings. show_DoubleConnectErr starts it again once a single
                    // unit remains.
                    iCON3ConnectCheckTimer.Stop();
                    com_port_usb.DisConnect_iCON3();
                    this.BeginInvoke(new dlgate(show_DoubleConnectErr));

                }
                else if (NameArr.Length < 1)
                {
                    usb_check();
                }
                // With 2 names found, USBConnect becomes false; if monitoring was active, the next
                // check disconnects again. With 1 name found and no monitoring, Monitor_start is
                // queued on the UI thread.
                com_port_usb.iCON3ConnectStatus.USBConnect = (NameArr.Length == 1);
                if (com_port_usb.iCON3ConnectStatus.USBConnect == false && com_port_usb.iCON3ConnectStatus.NowMonitor)
                {
                    com_port_usb.DisConnect_iCON3();
                }
                if (com_port_usb.iCON3ConnectStatus.USBConnect == true && com_port_usb.iCON3ConnectStatus.NowMonitor == false)
                {
                    this.BeginInvoke(new Form1.dlgate(Monitor_start));
                }
            }
        }

        /// <summary>
        /// Repeats until at most one unit name is reported: disconnect, show a modal warning in the
        /// current language, then query the names again. The user's OK click is the pacing between
        /// checks. The timer is restarted only after the loop ends, balancing the Stop in
        /// iCON3ConnectCheck.
        /// </summary>
        private void show_DoubleConnectErr()
        {
            String[] NameArr = com_port_usb.GetCOMName();
            while (NameArr.Length > 1)
            {
                com_port_usb.DisConnect_iCON3();
                if (EVC6Language.Language == EVC6Language.Japanese)
                {
                    MessageBox.Show(this, "お使いのPCに対してEVC6 2.4インチ は2台以上の同時接続はできません。\n" +
                        "接続を1台にしてから「ＯＫ」ボタンを押下してください。", "警告");

                }
                else if (EVC6Language.Language == EVC6Language.English)
                {
                    MessageBox.Show(this, "EVC6-IR 2.4' will not be able to connect two or more at the same time to your PC.\n" +
                        "Please connect the only one.", "CAUTION");

                }
                NameArr = com_port_usb.GetCOMName();
            }
            iCON3ConnectCheckTimer.Start();
        }

        /// <summary>
        /// Can be reached both directly and through BeginInvoke from the timer. monitor_req blocks
        /// a second start while one is in progress, and the NowMonitor check skips units that are
        /// already monitoring. The timer is paused during the port check and start command. In the
        /// skipped case the timer's state is left as it was.
        /// </summary>
        public void Monitor_start()
        {
            // The wait cursor is shown for the duration and the previous cursor is restored on
            // every exit path of this method.
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (monitor_req == false && com_port_usb.iCON3ConnectStatus.NowMonitor == false)
            {
                monitor_req = true;
                iCON3ConnectCheckTimer.Stop();
                if (com_port_usb.check_port())
                {
                    if (!com_port_usb.Send_MonitorStart())
                    {
                        MessageBox.Show(EVC6Language.mes_err_connect[EVC6Language.Language]);
                    }
                }
                monitor_req = false;
                iCON3ConnectCheckTimer.Start();
            }
            System.Windows.Forms.Cursor.Current = cur;
        }

        /// <summary>
        /// Unlike Monitor_start, this stops the timer and leaves it stopped; the calling read,
        /// write, version and open paths start it again themselves. After a successful end command
        /// it waits for NowMonitor to clear, then disconnects.
        /// </summary>
        public void monitor_end()
        {
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            iCON3ConnectCheckTimer.Stop();

            if (com_port_usb.iCON3ConnectStatus.NowMonitor && com_port_usb.check_port())
            {


                if (!com_port_usb.Send_MonitorEnd())
                {
                    MessageBox.Show(EVC6Language.mes_err_connect[EVC6Language.Language]);
                }
                else
                {

                    // Polling bound: for example a TickCount of 1000 gives an endtime of 6000, so
                    // at most about 50 sleeps of 100 ms pass before the loop gives up. The
                    // disconnect that follows runs whether or not NowMonitor cleared.
                    int endtime = Environment.TickCount + 5 * 1000;
                    while (com_port_usb.iCON3ConnectStatus.NowMonitor)
                    {
                        Thread.Sleep(100);
                        if (Environment.TickCount >= endtime)
                        {
                            break;
                        }
                    }
                    com_port_usb.DisConnect_iCON3();

                }

            }
            System.Windows.Forms.Cursor.Current = cur;

        }

        /// <summary>
        /// Preferences are pushed into INIFile, then written to the shared application-data folder
        /// for an installed copy or to the startup folder otherwise. The timer stops before the tab
        /// is torn down. SettingTab_Clear may ask to save edits, but its outcome does not cancel
        /// the close. Settings.Default.Save stores the window location bound in
        /// InitializeComponent.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            WriteEWSetting();
            if (INIFile.EW6_Installer)
            {
                INIFile.Write(INIFile.GetFileSystemPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\EW_6.ini");
            }
            else
            {
                INIFile.Write(currentdir + "\\EW_6.ini");
            }
            iCON3ConnectCheckTimer.Stop();           
            SettingTab_Clear();
                            
            EasyWriter_6.Properties.Settings.Default.Save();
            COM.CloseCOM();
            COM.Dispose();           
        }
        #endregion
        #region"フォームの有効化"
        /// <summary>
        /// フォームの有効化　True　有効　False　無効
        /// </summary>
        /// <param name="En"></param>
        public void SetFormEnable(bool En)
        {
            // Used to block all input while a blocking exchange with the unit runs; every early
            // return in those paths re-enables the form.
            this.Enabled = En;
        }
        #endregion
        #region"フォームのロード"
        /// <summary>
        /// フォームのロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            //マップ文字でサイズ
            switch (FontSize)
            {
                // Only 8, 9, 11 and 12 have their own cases. The default of 10, and any other
                // value read from the INI, ticks the 10 item. FontSize itself keeps the value it
                // was read with.
                case (int)FONT_SIZE.FONT1:
                    toolStripMenuItem2.Checked = true;
                    break;
                case (int)FONT_SIZE.FONT2:
                    toolStripMenuItem3.Checked = true;
                    break;
                case (int)FONT_SIZE.FONT4:
                    toolStripMenuItem5.Checked = true;
                    break;
                case (int)FONT_SIZE.FONT5:
                    最大ToolStripMenuItem.Checked = true;
                    break;
                default:
                    toolStripMenuItem4.Checked = true;
                    break;
            }
            //軌跡時間設定
            switch (KisekiTime)
            {
                // KisekiType numbers do not follow menu order: 0 always, 6 long, 4 medium, 2
                // short, 1 very short. For example, an INI value of 6 ticks 長. An unknown value
                // ticks 中 while KisekiTime keeps the unknown number.
                case (int)KisekiType.KISEKI1:
                    常に表示ToolStripMenuItem.Checked = true;
                    break;
                case (int)KisekiType.KISEKI2:
                    長ToolStripMenuItem.Checked = true;
                    break;
                case (int)KisekiType.KISEKI4:
                    短ToolStripMenuItem.Checked = true;
                    break;
                case (int)KisekiType.KISEKI5:
                    極短ToolStripMenuItem.Checked = true;
                    break;
                default:
                    中ToolStripMenuItem.Checked = true;
                    break;
            }
            //カーソル設定
            if (Cursor2x2)
            {
                // Cursor2x2 true corresponds to the four-cell trace item, false to the one-cell
                // item, matching CursorSetting's parameter.
                _4マスToolStripMenuItem.Checked = true;
            }
            else
            {
                _1マスToolStripMenuItem.Checked = true;
            }



        }
        #endregion

        #region"ウィザードの起動"

        private void ShowWizard(int state)
        {
            Wizard W = new Wizard();
            this.Enabled = false;
            W.ShowWizard(state);
            this.Enabled = true;
        }

        #endregion

        #region"Easy Writerの終了"

        private void CloseEW()
        {
            // Closing through the menu goes through Form1_FormClosing, so preferences and the
            // unsaved-changes prompt behave the same as with the window's close box.
            Close();
        }

        #endregion

        #region"InlineMenu"

        private void 新規作成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewSet();
        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseEW();
        }
        #endregion

        #region"Back_Button"

        private Button BackButton;

        private void BackButton_Show()
        {
            if (!this.Controls.Contains(BackButton))
            {
                BackButton = new Button();
                Point P = s_tab.TabPoint_TopRight();
                P.Offset(-80, 123);
                BackButton.Size = new Size(75, 23);
                BackButton.Location = P;
                BackButton.Text = "元に戻す";
                BackButton.Click += new EventHandler(Backbutton_Click);
                this.Controls.Add(BackButton);
            }
        }

        private void Backbutton_Clear()
        {
            if (this.Controls.Contains(BackButton))
            {
                this.Controls.Remove(BackButton);
                BackButton.Dispose();
            }
        }

        private void Backbutton_Click(object sender, EventArgs e)
        {
            s_tab.data.setting_data = COM.Data.setting_data;
            s_tab.ResetTabPage(s_tab.GetTabPageNum());
        }
        #endregion

        #region"書き込みボタン"

        private Button WriteButton;

        private void WriteButton_Show()
        {
            if (!this.Controls.Contains(WriteButton))
            {
                WriteButton = new Button();
                WriteButton.Size = new Size(75, 23);
                Point P = new Point(465, s_tab.Bottom + 5);
                WriteButton.Location = P;
                WriteButton.Text = "書き込み";
                WriteButton.Click += new EventHandler(WriteButton_Click);
                this.Controls.Add(WriteButton);
            }

        }

        private void WriteButton_Clear()
        {
            if (this.Controls.Contains(WriteButton))
            {
                this.Controls.Remove(WriteButton);
                WriteButton.Dispose();
            }

        }

        private void WriteButton_Click(object sender, EventArgs e)
        {
            WriteEVC6();
        }

        #endregion

        #region"TabSetting"

        private void SettingTab_Show()
        {
            // The tab is laid out every time it is shown. It sits under the button panel and fills
            // the rest of the client area. It is anchored on all sides so it resizes with the
            // form.
            s_tab.Top = panel1.Bottom;
            s_tab.Set_Tab(8, s_tab.GetComment());
            s_tab.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            s_tab.tabControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            s_tab.Size = new Size(this.ClientSize.Width, this.ClientSize.Height - s_tab.Top);

            // The snapshot in Initial_data is taken only when the tab is first added. Re-showing
            // an already added tab keeps the old snapshot. Save and WriteEVC6 refresh it or parts
            // of it instead.
            if (!this.Controls.Contains(s_tab))
            {
                Initial_data.SetData = new Data_Class(s_tab.data);
                Initial_data.Comment = new String(s_tab.GetComment().ToCharArray());
                this.Controls.Add(s_tab);
            }
            // The log windows and preferences are re-applied on each show. SettingTab_Clear can
            // replace s_tab with a new instance, and the windows would otherwise still point at
            // the old one.
            hikaku_log.COM_P = COM;
            s_tab.HikakuLog_Enable = hikaku_log.LogEnd();
            hikaku_log.s_tab = s_tab;
            log.COM_P = COM;
            log.s_tab = s_tab;
            log.monitor = monitor;
            ログリンクToolStripMenuItem.Enabled = true;
            SetLogLink(ログリンクToolStripMenuItem.Checked);
            KisekiSet(KisekiTime);
            CursorSetting(Cursor2x2);
            MapFontSizeSet(FontSize);

        }

        private void SettingTab_Clear()
        {
            // The graph is closed even when the tab is not on the form. The remaining teardown
            // only happens for a tab that is present.
            s_tab.CloseGraph();
            if (this.Controls.Contains(s_tab))
            {
                // Edited grid values are pulled into s_tab.data before DisposeOrSave compares them
                // with the snapshot, so unsaved grid edits count as changes.
                s_tab.Set_Setting_Data(false);
                // A false result returns before anything is reset, leaving the tab, compare-file
                // state and log-link menu untouched.
                if (!DisposeOrSave())
                {
                    return;
                }
                this.Controls.Remove(s_tab);
                // A fresh tab replaces the removed one. The monitor and log windows still
                // reference the old tab until StartMonitor or SettingTab_Show reassigns them.
                s_tab = new setting_tab();
            }
            // Compare-file state and the read flag are cleared whether or not a tab was removed.
            // The log-link menu is disabled until the next SettingTab_Show.
            HikakuFilePath = "";
            SettingReadEnd = false;
            ログリンクToolStripMenuItem.Enabled = false;
            比較ファイル表示ToolStripMenuItem.Checked = false;
            SetLogLink(ログリンクToolStripMenuItem.Checked);
        }
        #endregion

        #region"EVC6_Serch"

        /// <summary>
        /// エラーメッセージを表示しない存在確認
        /// </summary>
        public void EVC6_Serch_nomes()
        {
            // When the unit is not found, the method returns without restarting the monitor. The
            // monitor is restarted only when the unit is found and logging was on.
            bool MonBuf = monitor.Logging;
            // The monitor is closed before the unit is searched on the serial port the monitor was
            // built with.
            EndMonitor();
            if (!COM.SerchEVC6(false))
            {
                return;
            }
            if (MonBuf)
            {
                StartMonitor(true);
            }
        }

        /// <summary>
        /// 戻り値True：存在した False：しない
        /// </summary>
        /// <returns></returns>
        public bool EVC6_Serch(bool message = true)
        {
            // The logging state is read before EndMonitor so it can decide afterwards whether
            // monitoring resumes. On a failed search the method returns false and monitoring stays
            // off.
            bool MonBuf = monitor.Logging;
            EndMonitor();
            if (!COM.SerchEVC6(false))
            {
                if (message)
                {
                    String Message = EVC6Language.mes_err_connect[EVC6Language.Language];
                    // Parts that report a version of 0 are named in the message. For example, with
                    // disp_ver 0 and valve_ver 5, the Japanese text gets the display prefix.
                    // English puts "Display, " after the connection message instead.
                    string option = ((COM.Data.monitor_data.disp_ver == 0) ? (EVC6Language.Language == EVC6Language.Japanese ? "ディスプレイ / " : "Display, ") : "") +
                        ((COM.Data.monitor_data.valve_ver == 0) ? (EVC6Language.Language == EVC6Language.Japanese ? "バルブ " : "Valve ") : "");
                    String ShowMessage = ((EVC6Language.Language == EVC6Language.Japanese) ? option + Message : Message + option);
                    MessageBox.Show(ShowMessage);
                }
                return false;
            }
            if (MonBuf)
            {
                StartMonitor(true);
            }
            return true;
        }

        #endregion

        #region"Lock機能の管理"

        /// <summary>
        /// 0xFFFF is the cancel result, so callers treat it as abort. lockOK and LockOff pass
        /// status 0, and LockOn passes 1 and then 2 for its two entries. A code equal to 0xFFFF
        /// cannot be told apart from cancel.
        /// </summary>
        private ushort LockFunction(int status)
        {
            LockForm L = new LockForm(status);
            if (L.ShowDialog(this) == DialogResult.Cancel)
                return (ushort)0xFFFF;
            return L.GetLockData();
        }

        #endregion

        #region"EVCの読み込みと比較"

        /// <summary>
        /// Runs on a worker thread from the serial read and write paths. Settings and monitor data
        /// are always read. The 10x10 map is read only when both versions are at least 200; for
        /// example valve 210 with display 199 skips it.
        /// </summary>
        private void ReadSetting()
        {
            COM.GetSettingData();
            COM.GetMonitor();
            if (COM.Data.monitor_data.valve_ver >= 200 && COM.Data.monitor_data.disp_ver >= 200)
            {
                // 10x10マップ対応バージョンの場合、マップを読み込む
                COM.GetMap10x10();
            }
        }
        /// <summary>
        /// 上書きの確認
        /// </summary>
        /// <returns></returns>
        private bool OverWriteOK()
        {
            // The confirmation appears only while a tab is on the form. SettingReadEnd is cleared
            // on every accepted path, including when no tab was shown.
            if (this.Controls.Contains(s_tab))
            {
                if (System.Windows.Forms.DialogResult.No ==
                    System.Windows.Forms.MessageBox.Show(EVC6Language.mes_overwrite_ew[Language_index]+
                    " "+EVC6Language.mes_sure[Language_index], EVC6Language.mes_warning[Language_index], MessageBoxButtons.YesNo))
                {
                    System.Windows.Forms.MessageBox.Show(EVC6Language.mes_abort[Language_index]);
                    return false;
                }
            }
            SettingReadEnd = false;
            return true;
        }
        #endregion
        #region"Start&Endモニタ"
        public void StartMonitor(bool link)
        {
            //新しく立てないと時間的な不具合で発生するっぽい　
            monitor = new Monitor(COM, com_port_usb);
            // mode_usb follows the current USB connection state. s_tab is assigned after
            // StartMonitor. The log window is pointed at the new Monitor, because the one it held
            // was replaced.
            monitor.mode_usb = com_port_usb.iCON3ConnectStatus.isConnecting;
            monitor.StartMonitor();
            monitor.s_tab = s_tab;
            s_tab.SetLinkStatus(link);

            // Starting a monitor always switches the log link off, both the menu tick and the
            // tab's LogLink_Enable flag.
            ログリンクToolStripMenuItem.Checked = false;
            SetLogLink(false);
            log.COM_P = COM;
            log.s_tab = s_tab;
            log.monitor = monitor;

        }

        public void EndMonitor()
        {
            monitor.Close(true);
        }
        #endregion
        #region"データロック用"

        //中断する場合は False
        public bool lockOK(ushort lockdata)
        {
            // A lock value of 0 means no lock and passes at once. Otherwise the code is asked for
            // until it matches or the user cancels. For a lock of 1234, entering 1111 asks again,
            // 1234 shows the detected message and returns true, and cancel returns false.
            if (lockdata > 0)
            {
                bool Success = false;
                while (!Success)
                {
                    ushort LockData = LockFunction(0);
                    if (LockData == lockdata)
                    {
                        MessageBox.Show(EVC6Language.mes_lockdetect[Language_index]);
                        Success = true;
                    }
                    else if (LockData == 0xFFFF)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region"データ読み込み"

        /// <summary>
        /// EVC6の設定値を読み込む
        /// </summary>
        public void ReadEVC6()
        {
            // Any answer other than Yes leaves everything as it was, including the monitor and the
            // shown tab.
            if (DialogResult.Yes != MessageBox.Show(this, EVC6Language.mes_readevc6[Language_index], EVC6Language.mes_warning[Language_index], MessageBoxButtons.YesNo))
            {
                return;
            }
            // Two transports. With a USB connection the settings come in through an asynchronous
            // read into com_port_usb.SettingData. Otherwise COM searches the serial port and reads
            // synchronously. Both paths meet at StartMonitor and SettingTab_Show at the end.
            if (com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                // Order: monitor_end stops the unit's monitor stream and the timer. CloseControls
                // may prompt to save the current tab. The local monitor is closed. The form is
                // disabled before the transfer starts.
                this.monitor_end();
                CloseControls();
                EndMonitor();
                SetFormEnable(false);

                //タイマーを止める
                iCON3ConnectCheckTimer.Stop();
                if (com_port_usb.check_port())
                {

                    // The read covers the setting block's address and size. Completion is
                    // signalled by NowSettingReading clearing. The count check is made after each
                    // 1 s sleep and trips when the count passes 5, so the wait gives up after
                    // about seven seconds.
                    if (com_port_usb.Send_SettingRead(Data_Class_2_4.GetSettingAddr(), Data_Class_2_4.GetSettingSize()))
                    {
                        int r_cnt = 0;

                        while (com_port_usb.iCON3ConnectStatus.NowSettingReading)
                        {
                            Thread.Sleep(1 * 1000);
                            if (r_cnt++ > 5)
                            {
                                MessageBox.Show(EVC6Language.mes_err_quit[Language_index]);
                                SetFormEnable(true);
                                Monitor_start();
                                return;
                            }
                        }

                        // A zero syokisetend is rejected with mes_err_endset. Nothing reaches the
                        // tab, and monitoring is restarted through Monitor_start.
                        if (com_port_usb.SettingData.syokisetend == 0)
                        {
                            MessageBox.Show(EVC6Language.mes_err_endset[Language_index]);
                            SettingReadEnd = false;
                            SetFormEnable(true);
                            Monitor_start();
                            return;
                        }

                        if (!lockOK(com_port_usb.SettingData.lock_data))
                        {
                            SetFormEnable(true);
                            Monitor_start();
                            return;
                        }

                        //多重タブ回避用
                        if (this.Controls.Contains(s_tab))
                        {
                            if (!OverWriteOK())
                            {
                                SetFormEnable(true);
                                Monitor_start();
                                return;

                            }
                        }
                        // The USB setting layout is converted to Data_Class form, and the 10x10
                        // map is copied separately starting at index 0. A USB read always marks
                        // the tab as the Pro layout.
                        s_tab.data.setting_data = com_port_usb.SettingData.Convert_to_Data_Class_Setting();
                        s_tab.data.setting_data.map2.set_10x10map(com_port_usb.SettingData.map2.get_array10x10map(),0);
                        s_tab.EVC6_Pro_Set = true;

                        monitor.mode_usb = true;
                    }
                    else
                    {
                        //エラーだからDisCONNECTする
                        com_port_usb.DisConnect_iCON3();
                        MessageBox.Show(EVC6Language.mes_err_read[Language_index]);
                        iCON3ConnectCheckTimer.Start();
                        SetFormEnable(true);
                        return;
                    }
                    // The timer restarts only after a successful read has been taken into the tab;
                    // the failure branch above restarts it itself.
                    iCON3ConnectCheckTimer.Start();
                }

            }
            else
            {
                // Serial path: the shown tab is closed and the monitor stopped before the search.
                // EVC6_Serch shows its own connection error, so this method returns without
                // another message.
                CloseControls();
                EndMonitor();
                if (!EVC6_Serch(true))
                {
                    return;
                }
                SetFormEnable(false);

                // The worker is joined at once, so the UI thread waits for ReadSetting to finish
                // just as with a direct call.
                Thread t = new Thread(new ThreadStart(ReadSetting));
                t.Start();
                t.Join();

                // A connection dropped during the read is caught here, before any of the read data
                // is used.
                if (!COM.EVC6_Connecting)
                {
                    MessageBox.Show(EVC6Language.mes_err_quit[Language_index]);
                    SetFormEnable(true);
                    return;
                }

                if (COM.Data.setting_data.syokisetend == 0)
                {
                    MessageBox.Show(EVC6Language.mes_err_endset[Language_index]);
                    // Clearing COM.Data keeps data from a unit without completed settings from
                    // being reused by later paths that read COM.Data.
                    COM.Data = new Data_Class();
                    SettingReadEnd = false;
                    SetFormEnable(true);
                    return;
                }
                if (!lockOK(COM.Data.setting_data.lock_data))
                {
                    SetFormEnable(true);
                    return;
                }

                //多重タブ回避用
                if (this.Controls.Contains(s_tab))
                {
                    if (!OverWriteOK())
                    {
                        SetFormEnable(true);
                        return;

                    }
                }

                s_tab.data = COM.Data;
                // On the serial path the layout flag follows the connected unit's model, unlike
                // the USB path, which always sets it.
                if(EVC6_COM.isEVC6PRO()){
                    s_tab.EVC6_Pro_Set = true;
                }
                else{
                    s_tab.EVC6_Pro_Set = false;
                }
                monitor.mode_usb = false;

            }
            // Shared tail of both paths: monitoring starts with the link on, SettingReadEnd marks
            // a completed read, and the tab is shown, which also takes the Initial_data snapshot
            // when it is newly added.
            StartMonitor(true);
            SettingReadEnd = true;
            SettingTab_Show();
            SetFormEnable(true);
        }

        /// <summary>
        /// Checks four fields between data1, the unit's settings, and data2, the tab's settings.
        /// Each mismatch sets a bit only when its flag parameter is true: 1 unit, 2 bypass, 4
        /// normal boost maximum, 8 initial boost. If data1 has syokisetend 0 the method returns
        /// true without comparing.
        /// </summary>
        private bool ComparerEVC6Data(Data_Class.setting data1, Data_Class.setting data2, bool unit = true, bool bypass = true, bool normal = true, bool syoki = true)
        {
            byte A = 0;
            if (data1.syokisetend == 0)
            {
                return true;
            }
            if (data1.comp_unit != data2.comp_unit)
            {
                if (unit == true)
                {
                    A |= 1;
                }

            }
            if (data1.bypassType != data2.bypassType)
            {
                if (bypass == true)
                {
                    A |= 2;
                }
            }
            if (data1.normal_bst_max != data2.normal_bst_max)
            {
                if (normal == true)
                {
                    A |= 4;
                }
            }
            if (data1.syoki_bst != data2.syoki_bst)
            {
                if (syoki == true)
                {
                    A |= 8;
                }
            }
            // Example: unit and initial boost differ, giving A = 1 | 8 = 9. The message joins
            // mes_unit, mes_inibst and mes_err_diff, and the method returns false so the caller
            // aborts the write.
            if (A != 0)
            {
                string Unit = ((A & 1) == 1) ? EVC6Language.mes_unit[Language_index] : "";
                string Bypass = ((A & 2) == 2) ? EVC6Language.mes_bypass[Language_index] : "";
                string Normal = ((A & 4) == 4) ? EVC6Language.mes_normbst[Language_index] : "";
                string Syoki = ((A & 8) == 8) ? EVC6Language.mes_inibst[Language_index] : "";
                MessageBox.Show(Unit + Bypass + Normal + Syoki + EVC6Language.mes_err_diff[Language_index]);
                
            }
            if (A != 0)
                return false;
            return true;
        }
        #endregion
        #region"EW内部比較"
        /// <summary>
        /// EVC6&EW全ーデータ比較
        /// </summary>
        /// <param name="data1">EVC6データ</param>
        /// <param name="data2">設定ファイルデータ</param>
        /// <param name="str1">EVC6コメント</param>
        /// <param name="str2">設定ファイルコメント</param>
        /// <returns></returns>
        private bool CompareEVC6DataALL(Data_Class data1, Data_Class data2, String str1, String str2)
        {
            // Settings are compared as serialized bytes, in data_1's order and length. The first
            // differing byte returns false, and the comments must also be equal. DisposeOrSave
            // uses this to decide whether the tab has unsaved changes.
            byte[] data_1 = data1.setting_data.ToByteArray();
            byte[] data_2 = data2.setting_data.ToByteArray();
            for (int i = 0; i < data_1.Length; i++)
            {
                if (data_1[i] != data_2[i])
                {
                    return false;
                }
            }
            return String.Equals(str1, str2);
        }
        #endregion

        private void データ読み込みToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // EVC6の情報を読み込む
            ReadEVC6();

        }

        #region"データ書き込み"

        /// <summary>
        /// EVC6にデータを書き込む
        /// </summary>
        public void WriteEVC6()
        {
            #region"確認用"
            // Declining re-enables the form, which matters when the caller left it disabled.
            if(DialogResult.Yes != MessageBox.Show(EVC6Language.mes_writeevc6[Language_index], EVC6Language.mes_warning[Language_index], MessageBoxButtons.YesNo))
            {
                SetFormEnable(true);
                return;
            }
            #endregion
            // USB path. The unit's current settings are read first, so its lock code and unit-side
            // fields can be checked and carried over before the tab's data is sent.
            if (com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                this.monitor_end();
                EndMonitor();
                SetFormEnable(false);
                iCON3ConnectCheckTimer.Stop();
                if (com_port_usb.check_port())
                {
                    // mes_allwrit is shown before the read. The form stays disabled until one of
                    // the exits re-enables it.
                    MessageBox.Show(EVC6Language.mes_allwrit[Language_index]);
                    SetFormEnable(false);
                    int r_cnt;
                    // Same polling as in ReadEVC6: about seven checks one second apart before
                    // giving up with mes_err_quit and restarting the monitor.
                    if (com_port_usb.Send_SettingRead(Data_Class_2_4.GetSettingAddr(), Data_Class_2_4.GetSettingSize()))
                    {
                        r_cnt = 0;
                        while (com_port_usb.iCON3ConnectStatus.NowSettingReading)
                        {
                            Thread.Sleep(1 * 1000);
                            if (r_cnt++ > 5)
                            {
                                MessageBox.Show(EVC6Language.mes_err_quit[Language_index]);
                                SetFormEnable(true);
                                Monitor_start();
                                return;
                            }
                        }
                    }


                    //Com通信しているなら二回分の時間を使うのではなくlock状況を確認する
                    if (!lockOK(com_port_usb.SettingData.lock_data))
                    {
                        SetFormEnable(true);
                        Monitor_start();
                        return;
                    }
                    // Grid edits are pulled into s_tab.data before the lock, layout and field
                    // checks that follow.
                    s_tab.Set_Setting_Data(true);

                    //IR->ProのEVC　設定値修正
                    if (s_tab.EVC6_Pro_Set == false)
                    {
                        s_tab.EVC6_Pro_Set = true;
                        s_tab.Convert_EVC6toIR(true);
                        s_tab.GridVisibleChange();
                    }

                    // The field comparison applies only when the unit already holds completed
                    // settings. A unit reporting syokisetend 0 accepts the tab's data without it.
                    if (com_port_usb.SettingData.syokisetend == 1)
                    {
                        if (!ComparerEVC6Data(com_port_usb.SettingData.Convert_to_Data_Class_Setting(), s_tab.data.setting_data))
                        {
                            SetFormEnable(true);
                            Monitor_start();
                            return;
                        }
                    }

                    // 書き込み前にEVC6機器情報を残しておく
                    s_tab.data.setting_data.pow_on = com_port_usb.SettingData.pow_on;
                    // The fields copied from the unit are pow_on, settei_AB, BackLightSel, f_lcd
                    // and peek_hold. Their device values survive the write instead of being
                    // overwritten by the tab's values. syokisetend is forced to 1 so the unit
                    // reports completed settings afterwards.
                    s_tab.data.setting_data.settei_AB = com_port_usb.SettingData.settei_AB;
                    s_tab.data.setting_data.BackLightSel = com_port_usb.SettingData.BackLightSel;
                    s_tab.data.setting_data.syokisetend = 1;

                    s_tab.data.setting_data.f_lcd = com_port_usb.SettingData.f_lcd;
                    s_tab.data.setting_data.peek_hold = com_port_usb.SettingData.peek_hold;

                    // The USB write sends com_port_usb.SettingData, so the tab's settings must be
                    // copied into it before Send_SettingWrite.
                    com_port_usb.SettingData.SetFromDataClassSetting(s_tab.data.setting_data);



                    // Next(255) gives 0 to 254. The loop redraws until the value differs from the
                    // unit's current reserve1. For example, a current 17 forces another draw
                    // whenever 17 comes up, so each write changes that byte.
                    System.Random rand = new Random();
                    int A = rand.Next(255);

                    while (A == com_port_usb.SettingData.reserve1)
                    {
                        A = rand.Next(255);
                    }
                    com_port_usb.SettingData.reserve1 = (byte)A;


                    // The write is polled every 10 ms. The count passes 1000 after about ten
                    // seconds, which aborts with mes_err_quit.
                    if (com_port_usb.Send_SettingWrite(Data_Class_2_4.GetSettingAddr(), Data_Class_2_4.GetSettingSize()))
                    {
                        int c = 0;
                        while (com_port_usb.iCON3ConnectStatus.NowSettingWriting)
                        {
                            if(c++ > (10*100)){
                                MessageBox.Show(EVC6Language.mes_err_quit[Language_index]);
                                SetFormEnable(true);
                                Monitor_start();
                                return;
                            }
                            Thread.Sleep(10);
                            
                        }
                        // Monitor_start reopens monitoring on the unit, and StartMonitor builds a
                        // fresh local Monitor in USB mode with the link on.
                        Monitor_start();
                        MessageBox.Show(EVC6Language.mes_wend[Language_index]);
                        monitor.mode_usb = true;
                        StartMonitor(true);
                        SettingReadEnd = true;

                        s_tab.CreateCursor();

                        s_tab.data.setting_data.syokisetend = 1;
                        SettingTab_Show();
                        s_tab.data = new Data_Class();
                        s_tab.data.setting_data.syokisetend = 1;
                        Initial_data.SetData.setting_data.syokisetend = 1;

                    }
                    else
                    {
                        // A rejected write command disconnects the unit before the error is shown.
                        // The timer restart just below still runs.
                        com_port_usb.DisConnect_iCON3();
                        MessageBox.Show(EVC6Language.mes_err_write[Language_index]);
                    }
                    iCON3ConnectCheckTimer.Start();
                }
                else
                {
                    MessageBox.Show(EVC6Language.mes_err_connect[Language_index]);
                }

            }
            else
            {
                // Serial path. The monitor is stopped and the unit searched. The current settings
                // are read on a joined worker thread so the lock and field checks can use them.
                EndMonitor();
                MessageBox.Show(EVC6Language.mes_allwrit[Language_index]);
                SetFormEnable(false);
                if (!EVC6_Serch(true))
                {
                    SetFormEnable(true);
                    return;
                }

                Thread thread = new Thread(new ThreadStart(ReadSetting));
                thread.Start();
                thread.Join();

                if (!COM.EVC6_Connecting)
                {
                    MessageBox.Show(EVC6Language.mes_err_quit[Language_index]);
                    SetFormEnable(true);
                    return;
                }

                if (!lockOK(COM.Data.setting_data.lock_data))
                {
                    SetFormEnable(true);
                    return;
                }
                s_tab.Set_Setting_Data(true);

                //IR->ProのEVC　設定値修正
                if (EVC6_COM.isEVC6PRO() && s_tab.EVC6_Pro_Set == false)
                {
                    s_tab.EVC6_Pro_Set = true;
                    s_tab.Convert_EVC6toIR(true);
                    s_tab.GridVisibleChange();
                }
                else if (s_tab.EVC6_Pro_Set != EVC6_COM.isEVC6PRO())
                {
                    MessageBox.Show(EVC6Language.mes_evc6_v2_er[Language_index]);
                    SetFormEnable(true);
                    return;
                }
                if (COM.Data.setting_data.syokisetend == 1)
                {
                    if (!ComparerEVC6Data(COM.Data.setting_data, s_tab.data.setting_data))
                    {
                        SetFormEnable(true);
                        return;
                    }
                }
                s_tab.data.setting_data.pow_on = COM.Data.setting_data.pow_on;
                s_tab.data.setting_data.settei_AB = COM.Data.setting_data.settei_AB;
                s_tab.data.setting_data.BackLightSel = COM.Data.setting_data.BackLightSel;
                s_tab.data.setting_data.syokisetend = 1;

                s_tab.data.setting_data.f_lcd = COM.Data.setting_data.f_lcd;
                s_tab.data.setting_data.peek_hold = COM.Data.setting_data.peek_hold;

                // COM writes from COM.Data, so the tab's data, now carrying the unit-side fields,
                // becomes COM.Data before WriteData.
                COM.Data = s_tab.data;


                // The last argument is true only for a non-Pro unit. The 10x10 map is written in a
                // separate call, and only for a Pro unit, so a failure there reports a write error
                // even though the settings were already sent.
                if (!COM.WriteData(COM.Data.setting_data.ToByteArray(), Data_Class.GetSettingAddr(), 0, Data_Class.GetSettingSize(), !EVC6_COM.isEVC6PRO()))
                {
                    MessageBox.Show(EVC6Language.mes_err_write[Language_index]);
                    SetFormEnable(true);
                    return;
                }
                if (EVC6_COM.isEVC6PRO())
                {
                    if (!COM.WriteMap10x10())
                    {
                        MessageBox.Show(EVC6Language.mes_err_write[Language_index]);
                        SetFormEnable(true);
                        return;
                    }
                }

                // After a successful write the tab's lock baseline is updated and the unit's write
                // flag is fetched, then the completion message is shown.
                s_tab.LockInitialData(false);
                COM.GetEVC6WriteFlg();

                MessageBox.Show(EVC6Language.mes_wend[Language_index]);


                s_tab.CreateCursor();

                s_tab.data.setting_data.syokisetend = 1;
                SettingTab_Show();
                s_tab.data = new Data_Class();
                s_tab.data.setting_data.syokisetend = 1;
                Initial_data.SetData.setting_data.syokisetend = 1;
                monitor.mode_usb = false;
                StartMonitor(true);
            }
            SetFormEnable(true);
        }
        /// <summary>
        /// データ書き込みのメニューバーの命令用主にスタートアップ用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void データ書き込みToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // EVC6への書き込みを行う
            WriteEVC6();
        }
        #endregion

        #region"全閉じ"

        /// <summary>
        /// EW6上の表示を全て閉じる
        /// </summary>
        public void CloseControls()
        {
            // The settings tab is cleared first, which may prompt to save, then any image-transfer
            // control is removed. This leaves the form showing only the button panel.
            SettingTab_Clear();
            ImageWrite_Clear();

        }
        #endregion
        #region"COMポート設定"
        private void cOMポート設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // While logging is linked, changing ports needs confirmation, because the dialog needs
            // the serial port closed. LinkCheck runs with its own message suppressed.
            if (LinkCheck(false))
            {
                if (DialogResult.Cancel == MessageBox.Show(EVC6Language.mes_comset[Language_index], "", MessageBoxButtons.OKCancel))
                {
                return;
                }
            }
            // The dialog is refused while a USB connection is active.
            if (com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                MessageBox.Show(EVC6Language.mes_evc6_24_com_mustnot[Language_index]);
                return;
            }

            EndMonitor();
            COM.CloseCOM();
            com_set.COM_PORT = COM;
            com_set.ShowDialog(this);
            // The dialog may hand back a different COM object. The monitor and log windows keep
            // the instance they were given until StartMonitor or SettingTab_Show reassigns COM.
            COM = com_set.COM_PORT;

        }
        #endregion
        #region"保存用"
        /// <summary>
        /// 上書きセーブ
        /// </summary>
        public void Save(String dir)
        {

            // FileMode.Create truncates an existing file. Grid edits are pulled into s_tab.data
            // before it is placed in the EVC_data container with the comment and layout flag, and
            // the saved data is marked with syokisetend 1.
            FileControl fs = new FileControl();
            fs.SetFileStream(dir, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            EVC_data ewf = new EVC_data();
            s_tab.Set_Setting_Data(true);
            ewf.SetData = s_tab.data;
            ewf.Comment = s_tab.GetComment();
            ewf.SetData.setting_data.syokisetend = 1;
            ewf.EVC6_V2_Set = s_tab.EVC6_Pro_Set;

            // On failure the snapshot is not refreshed, so DisposeOrSave still treats the tab as
            // unsaved.
            if (!ewf.FileSave(fs, 0))
            {
                MessageBox.Show(EVC6Language.mes_err_save[Language_index], EVC6Language.mes_err[Language_index]);
                fs.CloseFileStream();
                return;
            }
            fs.CloseFileStream();
            // After a good save the snapshot matches the tab, so closing the tab straight
            // afterwards raises no save prompt.
            Initial_data.Comment = new String(s_tab.GetComment().ToCharArray());
            Initial_data.SetData = new Data_Class(s_tab.data);
        }

        /// <summary>
        /// ファイル名付き追加新規保存
        /// </summary>
        public void SaveWithName()
        {
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            // FileDir is updated before saving, so later overwrite-saves target this path even if
            // the first save reported an error.
            FileDir = saveFileDialog1.FileName;
            Save(FileDir);
        }

        /// <summary>
        /// ファイル名付き保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 名前を付けて保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveWithName();
        }
        #endregion
        #region"バージョン情報"
        private void VersionMenu_Click(object sender, EventArgs e)
        {
            // The link state is read before anything changes, so StartMonitor at the end restores
            // the same link setting.
            bool Logging = s_tab.Link.Enabled;

            VersionForm VFrm = new VersionForm();

            if (com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                this.monitor_end();
                iCON3ConnectCheckTimer.Stop();
                if (com_port_usb.check_port())
                {

                    // Only the monitor block is read, which carries the version numbers. The poll
                    // uses 500 ms steps and gives up after about seven checks, around three and a
                    // half seconds.
                    if (com_port_usb.Send_SettingRead(Data_Class_2_4.GetEvcMonitorAddr(), Data_Class_2_4.GetEvcMonitorSize()))
                    {
                        int r_cnt = 0;

                        while (com_port_usb.iCON3ConnectStatus.NowSettingReading)
                        {
                            Thread.Sleep(500);
                            if (r_cnt++ > 5)
                            {
                                MessageBox.Show(EVC6Language.mes_err_quit[Language_index]);
                                SetFormEnable(true);
                                Monitor_start();
                                return;
                            }
                        }


                    }
                    else
                    {
                        //エラーだからDisCONNECTする
                        com_port_usb.DisConnect_iCON3();
                        MessageBox.Show(EVC6Language.mes_err_read[Language_index]);
                    }
                }
                iCON3ConnectCheckTimer.Start();
                // USB versions come from com_port_usb.EVC_Monitor. The serial branch searches
                // without a message and uses COM.Data, which keeps the earlier values if the
                // search fails.
                VFrm.SetVersion(com_port_usb.EVC_Monitor.valve_ver, com_port_usb.EVC_Monitor.disp_ver);
            }
            else
            {
                EVC6_Serch(false);
                VFrm.SetVersion(COM.Data.monitor_data.valve_ver, COM.Data.monitor_data.disp_ver);
            }
            // Monitoring restarts before the dialog opens, and the dialog is modal.
            StartMonitor(Logging);
            VFrm.ShowDialog(this);
        }
        #region"ファイルを開く"
        public void OpenSet()
        {
            // Order: choose the file, open the stream, confirm replacing the shown tab, then
            // parse. Only after a successful parse are the current controls closed. Any earlier
            // failure keeps the current tab on screen.
            if (openFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            FileControl fs = new FileControl();
            if (!fs.SetFileStream(openFileDialog1.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                MessageBox.Show(EVC6Language.mes_err_open[Language_index], EVC6Language.mes_err[Language_index]);
                fs.CloseFileStream();
                return;
            }
            #region"上書き確認"
            if (!OverWriteOK())
            {
                fs.CloseFileStream();
                return;
            }
            #endregion
            EVC_data ewf = new EVC_data();
            // The USB monitor data is cleared before the file is parsed, so the new tab starts
            // without readings from the earlier session.
            com_port_usb.MonitorData = new Data_Class_2_4.monitor.evc_monitor();
            // The EVC5 loader is tried only when the EVC6 loader returns false. The read error
            // appears only when both fail.
            if (!ewf.FileLoad_EVC6(fs, 0) && !ewf.FileLoad_EVC5(fs, 0))
            {
                MessageBox.Show(EVC6Language.mes_err_read[Language_index], EVC6Language.mes_err[Language_index]);
                fs.CloseFileStream();
                return;
            }
            CloseControls();

            #region"新規設定場合"
            // Monitoring is restarted on whichever transport is connected. The serial search shows
            // no error, so a file can be opened with no unit attached.
            if (com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                this.monitor_end();
                EndMonitor();
                iCON3ConnectCheckTimer.Stop();
                if (com_port_usb.check_port())
                {
                    this.Monitor_start();
                }
                iCON3ConnectCheckTimer.Start();
            }
            else
            {
                EndMonitor();
                EVC6_Serch_nomes();
            }

            #endregion

            // The tab takes the file's data and layout flag. FileDir is set so overwrite-save
            // writes back to the opened file. The stream is closed only after the tab has been
            // shown.
            s_tab.data = ewf.SetData;
            s_tab.EVC6_Pro_Set = ewf.EVC6_V2_Set;

            s_tab.Set_Tab(7, ewf.Comment);
            FileDir = openFileDialog1.FileName;
            SettingTab_Show();
            fs.CloseFileStream();
 
        }

        /// <summary>
        /// ファイルを開く有無
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenSet();
        }
        #endregion
        #region"新規作成"
        /// <summary>
        /// 新規作成
        /// </summary>
        public void NewSet()
        {
            #region"表示切り替え用"
            // Confirming first means a refusal leaves the current tab and monitor untouched.
            if (!OverWriteOK())
            {
                return;
            }
            #endregion
            CloseControls();

            #region"端子台設定リセット用"
            // Monitor data for both transports is cleared so the new tab shows no readings from
            // the earlier session.
            COM.Data.monitor_data = new Data_Class.monitor();
            com_port_usb.MonitorData = new Data_Class_2_4.monitor.evc_monitor();
            #endregion

            #region"EVC存在場合を確認"
            if (com_port_usb.iCON3ConnectStatus.isConnecting)
            {
                this.monitor_end();
                EndMonitor();
                iCON3ConnectCheckTimer.Stop();
                if (com_port_usb.check_port())
                {
                    this.Monitor_start();
                }
                iCON3ConnectCheckTimer.Start();
            }
            else
            {
                EndMonitor();
                EVC6_Serch_nomes();
            }
            #endregion

            s_tab.data = new Data_Class();
            COM.Data = new Data_Class();
            // A new setting's layout follows the initial map-size preference. Map1010 gives the
            // Pro layout, and any other stored value gives the other layout.
            s_tab.EVC6_Pro_Set = INIFile.INI_MAP_SIZE == (int)InitialValveMapSize.Map1010;
            SettingTab_Show();
        }
        
        #endregion

        #region"オールリセット"
        /// <summary>
        /// オールリセット 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void オールリセットToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless the user answers Yes.
            String str = EVC6Language.mes_allreset[Language_index]+"\n"+ EVC6Language.mes_sure[Language_index];
            if (MessageBox.Show(str, EVC6Language.mes_warning[Language_index], MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (com_port_usb.iCON3ConnectStatus.isConnecting)
                {
                    iCON3ConnectCheckTimer.Stop();
                    if (com_port_usb.check_port())
                    {
                        // The one-second pause follows the reset command. Then the local setting
                        // buffer is replaced, the tab cleared and the monitor closed. The reset's
                        // result is not read back.
                        com_port_usb.Send_Reset();
                        System.Threading.Thread.Sleep(1000);

                        com_port_usb.SettingData = new Data_Class_2_4.setting();
                        SettingTab_Clear();
                        //画面切り替えの影響でモニター中を辞めさせる
                        EndMonitor();
                        iCON3ConnectCheckTimer.Start();
                    }

                }
                else
                {
                    // Serial path: the unit must be found first, and the search shows its own
                    // error. The reset follows, then the tab is cleared. EndMonitor runs both
                    // before and after, since clearing the tab goes through the monitor-facing log
                    // link.
                    if (!EVC6_Serch(true))
                    {
                        return;
                    }
                    EndMonitor();
                    COM.EVCAllReset();
                    SettingTab_Clear();
                    EndMonitor();
                }

            }
        }
        #endregion
        #endregion


        #region"Data_保存_名前を付けて保存"
        /// <summary>
        /// 上書き保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 上書き保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a known file path nothing happens. The File menu also disables this item in
            // that case.
            if (FileDir == "")
                return;
            Save(FileDir);
        }
        /// <summary>
        /// メニューストリップを描写する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ファイルToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Item states are recomputed each time the menu opens, based on whether a tab is shown
            // and whether a file path is known.
            名前を付けて保存ToolStripMenuItem.Enabled =
                    this.Controls.Contains(s_tab);

            上書き保存ToolStripMenuItem.Enabled =
                (this.Controls.Contains(s_tab) && FileDir != "");


            印刷ToolStripMenuItem.Enabled =
                this.Controls.Contains(s_tab);
        }

        /// <summary>
        /// オプションのメニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void オプションToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Comparing needs a shown tab. Pasting from the compare file also needs a loaded
            // compare path and the compare view ticked.
            比較ファイル表示ToolStripMenuItem.Enabled =
                this.Controls.Contains(s_tab);
            //前バージョンの比較机用ファイルの可能性もあるためこういう所で判定する
            比較ファイルから貼り付けToolStripMenuItem.Enabled =
                (HikakuFilePath !="" && 比較ファイル表示ToolStripMenuItem.Checked);
            // The log-link item is enabled from log.LogEnd().
            ログリンクToolStripMenuItem.Enabled = log.LogEnd();
            //ログリンクが無効の場合はチェックを外す
            ログリンクToolStripMenuItem.Checked &= ログリンクToolStripMenuItem.Enabled;
            //画像転送メニュー表示
            画像転送ToolStripMenuItem.Visible = ImageSendMasterEnable && EVC6_COM.isEVC6PRO();
            toolStripSeparator10.Visible = ImageSendMasterEnable && EVC6_COM.isEVC6PRO();

        }

        /// <summary>
        /// Writing and locking need a shown tab. The lock items act as a radio pair: a lock value
        /// above 0 ticks ON, 0 ticks OFF.
        /// </summary>
        private void 通信ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            データ書き込みToolStripMenuItem.Enabled =
                this.Controls.Contains(s_tab);

            データロックToolStripMenuItem.Enabled =
                this.Controls.Contains(s_tab);


            //ロックボタンの処理 ON/OFF 切換
            LockOnToolStripMenuItem.Checked = (s_tab.data.setting_data.lock_data > 0);
            LockOffToolStripMenuItem.Checked = (s_tab.data.setting_data.lock_data == 0);

        }



        /// <summary>
        /// lock設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LockOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An existing lock is left alone. Otherwise a new code is asked for (status 1) and
            // confirmed (status 2), and cancel at either step leaves things as they were.
            if (s_tab.data.setting_data.lock_data > 0) { return; }


            bool SettingOK = false;

            while (!SettingOK)
            {
                ushort LockSetting = LockFunction(1);
                if (LockSetting == 0xFFFF) { return; }

                // A zero entry or a mismatched confirmation starts over. For example, 1234
                // confirmed as 1243 asks again, while 1234 twice stores 1234 in s_tab.data, which
                // only reaches the unit on the next write.
                if (LockSetting != 0)
                {
                    ushort LockReSetting = LockFunction(2);
                    if (LockReSetting == 0xFFFF) { return; }

                    //LockSetting != 0 はいらないが念のため
                    if (LockSetting != 0 && LockSetting == LockReSetting)
                    {
                        s_tab.data.setting_data.lock_data = LockSetting;
                        s_tab.ResetTabPage(6);
                        SettingOK = true;
                        MessageBox.Show(EVC6Language.mes_lock_on[Language_index]);
                    }
                }
            }
        }

        private void LockOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlocking takes one attempt. A wrong code does nothing and shows no message, and a
            // right one clears lock_data in the tab's data only.
            if (s_tab.data.setting_data.lock_data == 0) { return; }
            ushort LockSetting = LockFunction(0);
            if (LockSetting == 0xFFFF) { return; }
            if (s_tab.data.setting_data.lock_data == LockSetting)
            {
                s_tab.data.setting_data.lock_data = 0;
                s_tab.ResetTabPage(6);
                MessageBox.Show(EVC6Language.mes_lock_off[Language_index]);
            }
        }

        

        private bool DisposeOrSave()
        {
            // A prompt appears only when the tab differs from the Initial_data snapshot, in bytes
            // or comment. Yes runs the save-as dialog, and the method then returns true whether or
            // not a file was saved.
            if (!CompareEVC6DataALL(Initial_data.SetData, s_tab.data, Initial_data.Comment, s_tab.GetComment()))
            {
                String str = EVC6Language.mes_setting_delete[Language_index]+" "+EVC6Language.mes_save_req[Language_index];
                DialogResult d = MessageBox.Show(str, EVC6Language.mes_warning[Language_index], MessageBoxButtons.YesNo);

                if (d == DialogResult.Cancel)
                {
                    return false;
                }
                if (d == DialogResult.Yes)
                {
                    SaveWithName();
                }
            }
            return true;

        }
        #endregion

        /// <summary>
        /// Set while Monitor_start is between its checks and its start command, so a second call in
        /// that window does nothing.
        /// </summary>
        bool monitor_req = false;

        #region"画像転送系の処理"
        private void ImageWrite_Add()
        {

            // Image transfer needs a Pro unit. After confirmation all tab controls close, the
            // monitor stops and the serial port closes, so the image control runs without other
            // users of the port.
            if (EVC6_COM.isEVC6PRO())
            {
                if (MessageBox.Show(EVC6Language.mes_imgw_ok[Language_index], "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    image_write imgW = new image_write();

                    CloseControls();
                    EndMonitor();
                    COM.CloseCOM();

                    imgW.Top = 70;
                    imgW.Name = "IMGW";

                    // The recursive Find keeps a second image control from being added when one
                    // named IMGW is already present.
                    Control[] C = this.Controls.Find("IMGW", true);
                    if (C.Length == 0)
                    {
                        this.Controls.Add(imgW);
                    }
                }
            }
            else
            {
                MessageBox.Show("EVC6 Pro not connected");
            }
        }

        /// <summary>
        /// EW全体の画面にある画像転送スットリーム
        /// </summary>
        private void ImageWrite_Clear()
        {
            // Looks up controls named IMGW, which ImageWrite_Add creates, so CloseControls can
            // take the image-transfer view off the form.
            Control[] C = this.Controls.Find("IMGW", true);
            for (int i = 0; i < C.Length; i++)
            {
                if (C[i].Name == "IMGW")
                {
                    this.Controls.Remove(C[0]);
                }
            }
        }

        #endregion
        #region"Monitorの起動する"
        /// <summary>
        /// Linked means both: the monitor is logging and the tab's link is enabled. The message is
        /// optional so callers such as the port-settings handler can test silently.
        /// </summary>
        private bool LinkCheck(bool viewmessage = true)
        {
            if (!monitor.Logging || !s_tab.Link.Enabled)
            {
                if(viewmessage){
                    MessageBox.Show(EVC6Language.mes_err_link[Language_index]);
                }
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// The monitor window opens only while linked, and it is given the current COM and USB
        /// objects each time.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            if (!LinkCheck())
                return;
            if (monitor.Logging)
            {
                monitor.Show(this, COM, com_port_usb);
                return;
            }
        }
        #endregion
        
        #region"ログストリームを起動する"
        /// <summary>
        /// A log window is built only when the field's Owner is null. An open log window stays as
        /// it is, and a new one gets the current monitor and tab.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //インスタンスが消えているため描写されていないが中では存在してしまっているから再構築
            if (log.Owner == null)
            {
                log = new log_form(COM, com_port_usb);
                log.monitor = monitor;
                log.Owner = this.FindForm();
                log.s_tab = s_tab;
                log.Show(this);
            }
        }
        #endregion
        #region"EW読み込み"
        private void button3_Click(object sender, EventArgs e)
        {
            // EVC6の情報を読み込む
            ReadEVC6();
        }
        #endregion
        #region"新規設定"
        private void button4_Click(object sender, EventArgs e)
        {
            //モニター表示されているページを閉じて新規設定を開く
            NewSet();
        }
        #endregion
        #region"印刷関係の項目"
        /// <summary>
        /// Page 0 holds the settings image and pages 1 to pagenum-1 hold the map images. For
        /// pagenum 3, BMP[1] is BMP2[0] and BMP[2] is BMP2[1]. Images are sized to the printer's
        /// ImageRect, and FileDir is passed, which is empty for a tab never saved.
        /// </summary>
        public void Print()
        {
            Print_class print = new Print_class();
            if (print.ShowPrinterSetup())
            {
                int pagenum = s_tab.GetPrintPageNum();
                Bitmap[] BMP = new Bitmap[pagenum];
                BMP[0] = s_tab.GetSettingDataPrintImage(
                    new Size(print.ImageRect.Width, print.ImageRect.Height),
                    FileDir);
                Bitmap[] BMP2 = s_tab.GetMapDataPrintImage(new Size(print.ImageRect.Width, print.ImageRect.Height),
                    FileDir);
                for (int i = 1; i < pagenum; i++)
                {
                    BMP[i] = BMP2[i - 1];
                }
                print.PrintStart(BMP);
            }
        }
        private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();
        }
        #endregion

        #region"比較コード"

        /// <summary>
        /// 比較用EVCファイルロードストリーム
        /// </summary>
        private bool HikakuFileLoad()
        {
            // Any failure clears HikakuFilePath, which keeps the paste-from-compare item disabled.
            // The file must carry the same layout flag as the shown tab before its data reaches
            // the compare view.
            if (HikakuFilePath == "")
                return false;
            FileControl fs = new FileControl();
            if (!fs.SetFileStream(HikakuFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                MessageBox.Show(EVC6Language.mes_err_open[Language_index], EVC6Language.mes_err[Language_index]);
                HikakuFilePath = "";
                fs.CloseFileStream();
                return false;
            }
            EVC_data ewf = new EVC_data();
            
            if (!ewf.FileLoad_EVC6(fs, 0) && !ewf.FileLoad_EVC5(fs, 0))
            {
                MessageBox.Show(EVC6Language.mes_err_read[Language_index],EVC6Language.mes_err[Language_index]);
                HikakuFilePath = "";
                fs.CloseFileStream();
                return false;
            }
            fs.CloseFileStream();
            if (ewf.EVC6_V2_Set != s_tab.EVC6_Pro_Set)
            {
                MessageBox.Show(EVC6Language.mes_evc6_v2_openerr[Language_index], EVC6Language.mes_err[Language_index]);
                HikakuFilePath = "";
                return false;
            }
            s_tab.HikakuDataSet(ewf);
            return true;
        }
        /// <summary>
        /// オプション＞Hikaku File Showの命令文
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 比較ファイル表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region"比較ファイル表示コード"
            System.Windows.Forms.OpenFileDialog openFileDialog2 = new OpenFileDialog();
            // The item toggles. Unticked: pick a file, and the tick shows whether it loaded.
            // Ticked: untick and close the compare view.
            if (!比較ファイル表示ToolStripMenuItem.Checked)
            //新規比較窓を作る
            {
                openFileDialog2.Filter = "EVC SettingFile(.EV6;.EV5)|*.EV6;*.EV5";
                if (openFileDialog2.ShowDialog(this) == DialogResult.Cancel)
                    return;
                HikakuFilePath = openFileDialog2.FileName;
                比較ファイル表示ToolStripMenuItem.Checked = HikakuFileLoad();
                return;
            }
            else
            //比較窓を消す
            {
                比較ファイル表示ToolStripMenuItem.Checked = false;
                s_tab.HikakuDataClose();
                return;
            }

            #endregion
        }

        /// <summary>
        /// 比較データ値をそのままセットファイルにはめる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 比較ファイルから貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            s_tab.DataSetFromHikaku();
        }
        #endregion
        private void Write_Click(object sender, EventArgs e)
        {
            // The button does nothing unless a settings tab is on the form.
            if (this.Controls.Contains(s_tab))
            {
                WriteEVC6();
            }
        }

        #region"トレース用"
        /// <summary>
        /// Radio-style ticking: the given item is checked and every sibling unchecked. Every
        /// sibling is cast to ToolStripMenuItem, which holds for the trace, cursor and font menus
        /// it is used with, since none of them contains a separator.
        /// </summary>
        private void CheckToolStripItemChecked(ToolStripMenuItem owner, ToolStripItem item){
            int index = owner.DropDownItems.IndexOf(item);
            int count = owner.DropDownItems.Count;
            ToolStripMenuItem sender = (ToolStripMenuItem)owner.DropDownItems[index];
            sender.Checked = true;
            for (int i = 0; i < count; i++)
            {
                if (i != index)
                {
                    ToolStripMenuItem another = (ToolStripMenuItem)owner.DropDownItems[i];
                    another.Checked = false;
                }
            }
        }

        /// <summary>
        /// Stored in the INI file and passed on as cursortrace.mode_kiseki. The click handlers tie
        /// KISEKI1 to KISEKI5 to 常に表示, 長, 中, 短 and 極短 in that order, so the numbers are not in menu
        /// order.
        /// </summary>
        public enum KisekiType
        {
            KISEKI1 = 0,
            KISEKI2 = 6,
            KISEKI3 = 4,
            KISEKI4 = 2,
            KISEKI5 = 1
        }

        /// <summary>
        /// 軌跡の時間のセット
        /// </summary>
        /// <param name="time"></param>
        private void KisekiSet(int time)
        {
            // Applies to the current tab and is remembered for tabs shown later, since
            // SettingTab_Show calls this again with KisekiTime.
            s_tab.cursortrace.mode_kiseki = time;
            KisekiTime = time;
        }

        private void 常に表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(軌跡ToolStripMenuItem, 常に表示ToolStripMenuItem);
            KisekiSet((int)KisekiType.KISEKI1);
        }

        private void 長ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(軌跡ToolStripMenuItem, 長ToolStripMenuItem);
            KisekiSet((int)KisekiType.KISEKI2);
        }

        private void 中ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(軌跡ToolStripMenuItem, 中ToolStripMenuItem);
            KisekiSet((int)KisekiType.KISEKI3);
        }

        private void 短ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(軌跡ToolStripMenuItem, 短ToolStripMenuItem);
            KisekiSet((int)KisekiType.KISEKI4);
        }

        private void 極短ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(軌跡ToolStripMenuItem, 極短ToolStripMenuItem);
            KisekiSet((int)KisekiType.KISEKI5);
        }

        /// <summary>
        /// カーソルトレースサイズの設定
        /// </summary>
        /// <param name="_2x2">true 4マス　false 1マス</param>
        private void CursorSetting(bool _2x2)
        {
            // Same pattern as KisekiSet: the current tab's trace is changed and the preference
            // kept for new tabs and for saving on close.
            s_tab.cursortrace.trace_2x2 = _2x2;
            Cursor2x2 = _2x2;
        }

        private void _1マスToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(カーソルトレースToolStripMenuItem, _1マスToolStripMenuItem);
            CursorSetting(false);
        }

        private void _4マスToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(カーソルトレースToolStripMenuItem, _4マスToolStripMenuItem);
            CursorSetting(true);
        }
        #endregion
        /// <summary>
        /// 比較ログの表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 比較ログToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The compare log is a log_form with its button1 and Save controls hidden. It is
            // rebuilt only when the old one has no Owner.
            if (hikaku_log.Owner == null)
            {
                hikaku_log = new log_form(COM, com_port_usb);
                hikaku_log.Text = "Compare Log Data";
                hikaku_log.button1.Visible = false;
                hikaku_log.Save.Visible = false;
                hikaku_log.s_tab = s_tab;

                hikaku_log.Show(this);
            }
        }
        /// <summary>
        /// ログを設置する処理（チェックされているかに拘らずセットしてみる）
        /// </summary>
        /// <param name="enable"></param>
        private void SetLogLink(bool enable)
        {
            // The grid is refreshed right after the flag changes so the display follows the new
            // log-link state.
            s_tab.LogLink_Enable = enable;
            s_tab.dataGridView1_Refresh();
        }
        /// <summary>
        /// ログリンク処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ログリンクToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked when this runs, so the new state is applied
            // after the monitor is closed.
            EndMonitor();
            SetLogLink(ログリンクToolStripMenuItem.Checked);
        }

        /// <summary>
        /// The values are point sizes, stored as is in the INI file and handed to
        /// SetDataGridViewFontsize.
        /// </summary>
        private enum FONT_SIZE
        {
            FONT1 = 8,
            FONT2 = 9,
            FONT3 = 10,
            FONT4 = 11,
            FONT5 = 12
        }

        /// <summary>
        /// フォントサイズを設定する fontsize 8～12
        /// </summary>
        /// <param name="size"></param>
        private void MapFontSizeSet(int size)
        {
            // Remembered for later tabs and the INI file, and applied to the current tab's grids.
            FontSize = size;
            s_tab.SetDataGridViewFontsize(FontSize);
        }

        /// <summary>
        /// The five size items pass 8, 9, 10, 11 and 12 in menu order, with 最大 passing 12.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(マップ文字サイズToolStripMenuItem, toolStripMenuItem2);
            MapFontSizeSet((int)FONT_SIZE.FONT1);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(マップ文字サイズToolStripMenuItem, toolStripMenuItem3);
            MapFontSizeSet((int)FONT_SIZE.FONT2);
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(マップ文字サイズToolStripMenuItem, toolStripMenuItem4);
            MapFontSizeSet((int)FONT_SIZE.FONT3);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(マップ文字サイズToolStripMenuItem, toolStripMenuItem5);
            MapFontSizeSet((int)FONT_SIZE.FONT4);
        }

        private void 最大ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckToolStripItemChecked(マップ文字サイズToolStripMenuItem, 最大ToolStripMenuItem);
            MapFontSizeSet((int)FONT_SIZE.FONT5);
        }
        #region"言語変更関係"
        private String GetCurrentCultureName()
        {
            return System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
        }
        private void CultureSet(String culturename)
        {
            // Changing language needs a restart. After Yes the tab is cleared, which may offer to
            // save. The culture and Language_index are updated, and the restart runs FormClosing,
            // so the new index is written to the INI file.
            if (DialogResult.Yes == MessageBox.Show(EVC6Language.mes_restart_req[Language_index], "", MessageBoxButtons.YesNo))
            {
                SettingTab_Clear();


                EVC6Language.SetCulture(culturename);
                Language_index = (EVC6Language.EN == culturename)?EVC6Language.English:EVC6Language.Japanese;
                EW6_Restart();
            }

        }
        private void EW6_Restart()
        {
            Application.Exit();
            // Exit closes the forms first, then Restart launches a new instance that reads the
            // updated language setting.
            Application.Restart();
        }

        private void japanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when the UI culture is English. Choosing the language already in use does
            // nothing. The English handler mirrors this.
            if (Thread.CurrentThread.CurrentUICulture.Name == EVC6Language.EN)
            {
                CultureSet(EVC6Language.JP);
            }
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Thread.CurrentThread.CurrentUICulture.Name == EVC6Language.JP)
            {
                CultureSet(EVC6Language.EN);
            }
        }

        private void languageToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Ticks follow Language_index, not the thread's UI culture.
            japanToolStripMenuItem.Checked = (Language_index == EVC6Language.Japanese);
            englishToolStripMenuItem.Checked = (Language_index == EVC6Language.English);
        }

        #endregion

        private void 画像転送ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            ImageWrite_Add();
        }

        private void InitialMapSize_TSM_Click(object sender, EventArgs e)
        {
            // Both size items share this handler, told apart by Name. The choice is stored in
            // INIFile and takes effect at the next NewSet. A sender that is not a menu item is
            // caught and ignored.
            try
            {
                ToolStripMenuItem tsm = (ToolStripMenuItem)sender;
                if (tsm.Name == x5ToolStripMenuItem.Name)
                {
                    INIFile.INI_MAP_SIZE = (int)InitialValveMapSize.Map55;
                }
                else if (tsm.Name == x10ToolStripMenuItem.Name)
                {
                    INIFile.INI_MAP_SIZE = (int)InitialValveMapSize.Map1010;
                }
            }
            catch
            {
                //我関せずを貫き通す
            }
        }

        private void 初期マップサイズToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Any stored value other than Map1010 shows x5 as ticked, matching NewSet, which
            // treats every other value as the non-Pro layout.
            if (INIFile.INI_MAP_SIZE == (int)InitialValveMapSize.Map1010)
            {
                x5ToolStripMenuItem.Checked = false;
                x10ToolStripMenuItem.Checked = true;
            }
            else
            {
                x5ToolStripMenuItem.Checked = true;
                x10ToolStripMenuItem.Checked = false;
            }
        }
    }
}
