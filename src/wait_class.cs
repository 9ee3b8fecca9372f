using System;
using System.Threading;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class wait_class
    {
        private System.Threading.Timer timer1;
        public bool wait_flg = false;

		/// <summary>
		/// Sets wait_flg until msec elapses; the callback then clears it and disposes the timer, so
		/// it fires once.
		/// </summary>
		public void Wait_Set(uint msec)
		{
			wait_flg = true;
			// A wait still pending is replaced, and the timer is started only once timer1 holds it.
			if (timer1 != null)
			{
				timer1.Dispose();
			}
            TimerCallback timerDelegate =
                new TimerCallback(Wait_Func);
            timer1 = new System.Threading.Timer(
			timerDelegate, null, Timeout.Infinite, Timeout.Infinite);
			timer1.Change(msec, msec*2);
		}
		/// <summary>
		/// Calling this before Wait_Set throws because timer1 is null.
		/// </summary>
		public void Wait_Dispose()
		{
			timer1.Dispose();
		}
		public void Wait_Func(Object state)
		{
			wait_flg = false;
			//‘Ò‚¿ŽÀs‚ðI—¹
			timer1.Dispose();
		}
    }
}
