/*
 * Holds the program's user-facing text in two languages and tracks which one is active, with
 * Japanese always in slot 0 and English in slot 1. GetMessage looks up a row of the private
 * message_string table by MessageMember and takes the column named by the static Language field.
 * The public static arrays use the same 0/1 layout, but callers index them directly. SetLanguage
 * writes Language, which all instances share, so every later GetMessage call sees the change.
 * SetCulture works separately: it changes only the current thread's UI culture and leaves Language
 * alone.
 */
using System;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class EVC6Language
    {
        /// <summary>
        /// Culture names of the kind SetCulture passes to the CultureInfo constructor.
        /// </summary>
        public static readonly string JP = "ja-JP";
        public static readonly string EN = "en-US";
        /// <summary>
        /// Column indexes into every two-entry array and the first index of mes_print; they match
        /// the Japanese-then-English order used throughout.
        /// </summary>
        public static readonly int Japanese = 0;
        public static readonly int English = 1;
        /// <summary>
        /// Starts at 0, so Japanese is used until SetLanguage is called. Nothing checks the value,
        /// and anything other than 0 or 1 makes GetMessage and direct array lookups throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static int Language = 0;

        /// <summary>
        /// GetMessage casts a MessageMember to int and uses it as the row index, so the rows must
        /// stay in the same order as the enum members. Each row must hold the Japanese text first
        /// and the English second.
        /// </summary>
        private string[][] message_string = {
		new string[] {
			"COMポートの設定を確認して下さい。",
			"Please check the COM port settings."
		},
		new string[] {
			"COMポートが見つかりません。\n通信アダプターとPCとの接続を確認してください。",
			"Can't find COMPort.\nPlease check the ConnectionAdapter and the PC communication."
		},
		new string[] {
			"EVC6が見つかりません。",
			"Can't find EVC6."
		},
		new string[] {
			"今までイージーライターでセッティングしたデータは上書きされます。",
			"Settings in the EasyWriter data will be overwritten until now."
		}
	};

        /// <summary>
        /// Each value's ordinal, 0 to 3, selects a row of message_string. For example,
        /// mes_err_findevc6 is 2 and picks the third row. A new member needs a row added at the
        /// same position, or lookups throw or return the wrong text.
        /// </summary>
        public enum MessageMember
        {
            mes_err_comport,
            mes_err_findadpt,
            mes_err_findevc6,
            mes_overwrite_ew
        }

        /// <summary>
        /// If the CultureInfo constructor throws for an unknown or null name, the exception text is
        /// shown in a message box and false is returned. In that case the thread's UI culture keeps
        /// its previous value. Only the calling thread is affected.
        /// </summary>
        public static bool SetCulture(string name)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(name);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is an instance method, yet it reads only static state, so any instance returns the
        /// same text. For example, with Language set to 1,
        /// GetMessage(MessageMember.mes_err_comport) returns message_string[0][1], "Please check
        /// the COM port settings."
        /// </summary>
        public string GetMessage(MessageMember message)
        {
            return message_string[(int)message][Language];
        }

        /// <summary>
        /// Stores the index without checking it; see the Language field for what values outside 0
        /// and 1 do.
        /// </summary>
        public static void SetLanguage(int language)
        {
            Language = language;
        }

        /// <summary>
        /// These fields are not readonly, so any code can replace an array or change one of its
        /// entries. The texts shown through them would change for the rest of the run.
        /// </summary>
        public static string[] mes_comset = new string[] { "COMポートの設定を開くとリンクが解除されます。\nよろしいですか？",
			"Link will be canceled when you open the COM settings window.\nAre you sure?" };
        public static string[] mes_imgrw = new string[] { "画像書き換え",
			"Rewrite Image" };
        public static string[] mes_imgw_ok = new string[] { "EVC6の起動画像を書き換えますか？\n書き換えを行うにはセッティングを閉じる必要があります。",
			"Do you want to Rewrite the EVC6 Top Image?\nyou need to close setting before rewriting Image," };
        public static string[] mes_err_comport = new string[] { "COMポートの設定を確認して下さい。",
			"Please check the COM port settings."};
        public static string[] mes_err_findadpt = new string[] { "COMポートが見つかりません。\n通信アダプターとPCとの接続を確認してください。",
			"Can't find COMPort.\nPlease check the ConnectionAdapter and the PC communication." };
        public static string[] mes_err_findevc6 = new string[] { "EVC6が見つかりません。",
			"EVC6 was not found."};
        public static string[] mes_err_connect = new string[] { " 接続を確認してください。",
			"Please check the connection "};
        public static string[] mes_findevc6 = new string[] { "EVC6が見つかりました。",
			"EVC6 was found" };
        public static string[] mes_overwrite_ew = new string[] { "今までイージーライターでセッティングしたデータは上書きされます。",
			"Settings in the EasyWriter data will be overwritten until now."};
        public static string[] mes_abort = new string[] { "処理を中断しました。",
			"Aborted the process."};
        public static string[] mes_lockdetect = new string[] { "データロックナンバーが一致しました。",
			"LockNumber was Matched." };
        public static string[] mes_readevc6 = new string[] { "EVC6からセッティングデータを読み込みますか？",
			"Do you want to load the Settingdata from EVC6?" };
        public static string[] mes_err_endset = new string[] { "EVC6の設定が終了していないため、読み込みできません。",
			"EVC6 Setting has not been completed, you can not read."};
        /// <summary>
        /// The four labels mes_unit, mes_bypass, mes_normbst and mes_inibst each end in a space,
        /// full-width in Japanese. This lets them be followed directly by mes_err_diff, giving for
        /// example "'Pressure unit' is different. Can't be continued."
        /// </summary>
        public static string[] mes_unit = new string[] { "'圧力単位'　",
			"'Pressure unit' " };
        public static string[] mes_bypass = new string[] { "'排気バイパスタイプ'　",
			"'Exhaust type' " };
        public static string[] mes_normbst = new string[] { "'ノーマル最大ブースト'　",
			"'Standard Maximum Boost' " };
        public static string[] mes_inibst = new string[] { "'初期設定ブースト'　",
			"'Target Boost' "};
        public static string[] mes_err_diff = new string[] { "が異なるため継続できません。",
			"is different. Can't be continued." };
        public static string[] mes_writeevc6 = new string[] { "EVC6のデータを上書きします。\nよろしいですか？",
			"Overwrite the EVC6-Settingdata.\nAre you sure ?"};
        public static string[] mes_allwrit = new string[] { "全データを書き込みます。",
			"Writes all Settingdata."};
        public static string[] mes_err_quit = new string[] { "エラーが発生しました。処理を中断します。",
			"Error. Quit the process." };
        public static string[] mes_err_write = new string[] { "データ書き込み中にエラーが発生しました。データ書き込みを中止します。",
			"An error occurred while writing data. Cancel the write."};
        public static string[] mes_wend = new string[] { "書き込み終了しました。",
			"Writing has been completed." };
        public static string[] mes_allreset = new string[] { "EVC6のセッティングデータを初期化します。",
			"Initializes the setting data of EVC6."};
        public static string[] mes_sure = new string[] { "よろしいですか？",
			"Are you sure?" };
        public static string[] mes_lock_on = new string[] { "次回書き込み時にロック状態で書き込まれます。",
			"Are written in a locked state when writing next time."};
        public static string[] mes_lock_off = new string[] { "次回書き込み時にロック解除状態で書き込まれます。",
			"Are written in an unlocked state when writing next time."};
        public static string[] mes_setting_delete = new string[] { "セッティングデータが破棄されます。",
			"Settingdata is deleted." };
        public static string[] mes_save_req = new string[] { "保存しますか？",
			"save it now ?" };
        public static string[] mes_err_link = new string[] { "実行するにはセッティングデータを読み込んでリンク状態にしてください。",
			"Please run after reading the EVC6-SettingData."};
        public static string[] mes_err_open = new string[] { "ファイルが開けません。",
			"Can't open file."};
        public static string[] mes_err_read = new string[] { "読み込みに失敗しました。",
			"Failed to read." };
        public static string[] mes_err_save = new string[] { "保存できません。",
			"Can't be Saved." };

        /// <summary>
        /// Both entries hold the same combined Japanese and English text, so the prompt reads in
        /// both languages whatever Language is set to.
        /// </summary>
        public static string[] mes_restart_req = new string[]
		{"言語を変更するにはアプリケーションを再起動する必要があります。\n再起動しますか？\n\nTo change the language, you must restart the application.\nRestart now ?",
		"言語を変更するにはアプリケーションを再起動する必要があります。\n再起動しますか？\n\nTo change the language, you must restart the application.\nRestart now ?"};
        /// <summary>
        /// Short pairs used as captions and field labels, looked up with the same 0/1 index.
        /// </summary>
        public static string[] mes_restart = new string[] { "今すぐ再起動しますか？", "Restart now ?" };
        public static string[] mes_warning = new string[] { "警告", "Warning" };
        public static string[] mes_err = new string[] { "エラー", "Error" };
        public static string[] mes_rev = new string[] { "回転数", "REV" };
        public static string[] mes_speed = new string[] { "車速", "SPEED" };
        public static string[] mes_throttle = new string[] { "スロットル", "Throttle" };
        public static string[] mes_chngcolor = new string[] { "EVC6本体を再起動するまで背景色の変更は適用されません。",
			"The background color change is not applied until you restart the EVC6" };

        public static string[] mes_filename = new string[] { "ファイル名：  ",
			"File Name: " };
        public static string[] mes_mapfunc = new string[] { "選択されているマップ機能",
			"Map Function has been selected" };
        public static string[] mes_boost = new string[] { "ブースト",
			"Boost" };
        public static string[] mes_offset = new string[] { "オフセット",
			"Offset" };
        public static string[] mes_corrmap = new string[] { "補正マップ",
			"CorrectionMap" };
        public static string[] mes_teisu = new string[] { "定数割付",
			"Constant Trim" };
        public static string[] mes_teisu_setsumei = new string[] { "選択したセルの値に足し合わせる\n定数を入力してください。",
			"Please enter the constant adding up\nthe value of the selected cell." };
        public static string[] mes_keisu = new string[] { "割合増減",
			"Multiplier Trim" };
        public static string[] mes_keisu_setsumei = new string[] { "選択したセルの値に掛け合わせる\n係数を入力してください。",
			"Please enter a factor by multiplying\nthe value of the selected cell." };

        public static string[] mes_linkend = new string[] { "リンク状態を解除しますか？\nもう一度リンク状態にするにはセッティングを再度読み込む必要があります。",
			"Do you want to remove the link-state?\nlink again to the state will need to reload the settings."};

        public static string[,] mes_print = new string[,] {
		{ "　Ａモード設定ブースト", // 0
		"　Ａモードオフセット",
		"　Ｂモード設定ブースト",
		"　Ｂモードオフセット",
		"　Ｃモード設定ブースト",
		"　Ｃモードオフセット",
		 "",
                 "",
		"　ワーニングブースト",
                 "",
		"　圧力単位",
		"　排気バイパスタイプ",
		"　気筒数",
		"　車速パルス",
		"　入力信号",
		"　スロットルパラメータ",
		"                        全閉",
		"                        全開",
		"",
		"　ノーマル最大ブースト",
		"　初期設定ブースト",
		"　初期オフセット",
		"　背景色",
		"　言語",
		"",
		"　バーグラフ機能",
		"　バーグラフ最大値",
		"　バーグラフピーク機能",
		"　アフターイメージ機能",
		"　サンプリングタイム設定",
		"　バックライト輝度",
		"　　　　　　　　　　Ａモード",// 31
		"　　　　　　　　　　Ｂモード",
		"　表示タイミング",
		"　ブザー",
		"",
		"　スクランブルブースト値",
		"　スクランブル時間",
		""
	},
	{ "Boost mode A", // 0
		"Offset mode A",
		"Boost mode B",
		"Offset mode B",
		"Boost mode C",
		"Offset mode C",
		 "",
                 "",
		"　Warning boost",
                 "",
		"　Boost unit",
		"　Exhaust BypassType",
		"　Cylinder",
		"　Speed pulse",
		"　Input signal",
		"　Throttle Parameter",
		"                        Close",
		"                        Open",
		"",
		"　Max Normal Boost",
		"　Initial Boost",
		"　Initial Offset",
		"　Back Color",
		"　Language",
		"",
		"　Bargraph Function",
		"　Maximum Bargraph",
		"　Bargraph Peek",
		"　After Image",
		"　Sampling time",
		"　Backlight",
		"　　　　　　　　　　modeA",// 31
		"　　　　　　　　　　modeB",
		"　Display timing",
		"　Buzzer",
		"",
		"　Scramble Boost",
		"　Scramble time",
		""
	} };

        /// <summary>
        /// Prompts used around the data lock number, shown while it is locked, for entering a new
        /// number, and for entering it again to confirm.
        /// </summary>
        public static string[] mes_lock = new string[] { "現在ロックされています。",
			"DataLocked Now" };
        public static string[] mes_newcode = new string[] { "新しいナンバーを入力して下さい。",
			"Please Input New DataLock Number" };
        public static string[] mes_conf = new string[] { "確認のためもう一度入力して下さい。",
			"Please enter again to confirm." };

        /// <summary>
        /// Labels for logged or displayed values, in the same 0/1 order.
        /// </summary>
        public static string[] mes_peak = new string[] { "ピークホールド値", "Peak hold" };
        public static string[] mes_bstcor = new string[] { "ブースト補正値", "Boost Correction" };
        public static string[] mes_ofcor = new string[] { "オフセット補正値", "Offset Correction" };
        public static string[] mes_mark = new string[] { "マーキング", "Marking" };
        public static string[] mes_time = new string[] { "時間", "Time" };

        /// <summary>
        /// Texts for the step-by-step sequence of rewriting the start-up image, from the connection
        /// instructions through the end message.
        /// </summary>
        public static string[] mes_img_end = new string[] { "画像書き換えが終了しました。\n電源を切って接続を元に戻してください。",
			"End Rewrite Image.\nPlease return to the default connection the power has been turned off."};
        public static string[] mes_img_start = new string[] { "書き換えを開始するには、書き込む画像を選択してください。",
			"To start the rewriting, Please select an image."};
        public static string[] mes_img_connect = new string[] { "EVC6の電源を切ってから、通信アダプターの接続を画面書き換えパターンに変更して下さい。\nその後EVC6のボタン4を押しながらEVC6の電源を再度投入してください",
			"Please turn off the power of EVC6, and Change to the connection of communication adapter for image rewrite. \nAnd then turn on the power of EVC6 while pressing the button4."  };
        public static string[] mes_img_ready = new string[] { "準備が出来たら''OK''ボタンを押してください。",
			"Please press the'' OK'' button when you're ready."  };
        public static string[] mes_img_isntbmp = new string[] { "ビットマップファイルではありません。",
			 "This file isn't BMP"};
        /// <summary>
        /// The size text is built in two parts because Japanese puts the predicate last. The
        /// English second part is empty, so "Image size must be " plus the size reads in full. The
        /// Japanese wraps the size between "画像サイズが" and "ではありません。".
        /// </summary>
        public static string[] mes_img_sizefail1 = new string[] { "画像サイズが", "Image size must be " };
        public static string[] mes_img_sizefail2 = new string[] { "ではありません。", "" };
        public static string[] mes_img_height = new string[] { "高さ：", "Height:" };
        public static string[] mes_img_width = new string[] { "幅：", "Width:" };
        /// <summary>
        /// These pairs begin with a particle in Japanese and a verb in English. They only read as
        /// whole sentences when joined after a name that comes before them.
        /// </summary>
        public static string[] mes_prt_open_er = new string[] { "が開けませんでした。",
			 "couldn't open."};
        public static string[] mes_prt_close_er = new string[] { "を閉じることができませんでした。",
			 "couldn't close."};
        /// <summary>
        /// Version-compatibility errors, one for the connected unit and one for opening a file,
        /// both checked against the data being edited.
        /// </summary>
        public static string[] mes_evc6_v2_er = new string[] { "現在接続されているＥＶＣ６は現在編集中のデータに対応しておりません。",
			 "It does not correspond to the data currently being edited is EVC6 that are currently connected."};
        public static string[] mes_evc6_v2_openerr = new string[] { "このファイルは現在設定中のデータと互換性がありません。",
			 "Incompatible with the data currently being set this file."};
        public static string[] mes_evc6_24_com_mustnot = new string[] { "EVC6-IR 2.4では設定の必要がありません。",
			 "There is no need to set for EVC6-IR 2.4" };
    }
}
