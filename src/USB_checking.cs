/*
 * Handles device-change messages forwarded from a Form1 window procedure. Each WM_DEVICECHANGE
 * event type is queued, and if the static assert flag is clear, the flag is set and the queue is
 * emptied in order. DBT_DEVNODES_CHANGED posts Form1.usb_check through BeginInvoke, so it runs
 * later on the form's thread. A call made while the flag is set only adds its event to the list.
 * Arrival and removal events are dropped, and the method always returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;

namespace EasyWriter_6
{
    class USB_Checking
    {
        // ウィンドウメッセージ
        private const int WM_DEVICECHANGE = 0x0219;	// デバイスの状態が変化した時に送信されます
        private const int DBT_DEVICEARRIVAL = 0x8000;	// 新しいデバイスがシステムに追加されました
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;	// デバイスは取り外されました。
        private const int DBT_DEVNODES_CHANGED = 0x0007;	// デバイスの追加または削除が行われました

        public static bool assert = false;

        // フォームのWnd処理をオーバーライドし、次のメソッドを実装します
        // デバイスの変化を検知時のメソッド定義
        public bool OnDeviceChange(int Message, IntPtr nEventType, IntPtr dwData, Form1 parent)
        {
            if (Message == WM_DEVICECHANGE)
            {
                stack.Add(nEventType.ToInt32());                      
                if(assert == false)
                {
                    assert = true;
                    while(stack.Count > 0)
                    {
                        switch (stack[0])
                        {
                            case DBT_DEVNODES_CHANGED:
                                parent.BeginInvoke(new Form1.usb_dlgate(parent.usb_check));
                                break;

                            case DBT_DEVICEARRIVAL:
                                break;

                            case DBT_DEVICEREMOVECOMPLETE:
                                break;
                        }
                        stack.RemoveAt(0);
                    }
                    assert = false;
                }
            }
            return true;
        }

        private List<Int32> stack = new List<Int32>();
    }
}
