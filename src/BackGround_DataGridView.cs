using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EasyWriter_6
{
    /// <summary>
    /// DataGridViewを継承したクラス
    /// </summary>

    
    public class BackGround_DataGridView : DataGridView
    {
          private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public BackGround_DataGridView()
        {
            InitializeComponent();
            // Mono's DataGridView is double-buffered (.NET's is not): its buffer, copied to the
            // window after the Paint event, would cover the compare values and cursors drawn there.
            DoubleBuffered = false;
        }

        /// <summary>
        /// Lets another control pass its mouse events on to this grid. The grid also takes focus
        /// after a mouse down.
        /// </summary>
        public void InvokeOnMouseDown(MouseEventArgs e)
        {
            /* OnMouseDownは、保護されたメソッドなので、
             * publicメソッドを作って、
             * それを呼び出す。 */
           this.OnMouseDown(e);
           this.Focus();
        }
        public void InvokeOnMouseUp(MouseEventArgs e)
        {
            /* OnMouseUpは、保護されたメソッドなので、
             * publicメソッドを作って、
             * それを呼び出す。 */
            this.OnMouseUp(e);

        }
        public void InvokeOnMouseClick(MouseEventArgs e)
        {
            /* OnMouseClickは、保護されたメソッドなので、
             * publicメソッドを作って、
             * それを呼び出す。 */
            this.OnMouseClick(e);

        }
        public void InvokeOnMouseMove(MouseEventArgs e)
        {
            /* OnMouseMoveは、保護されたメソッドなので、
             * publicメソッドを作って、
             * それを呼び出す。 */
            this.OnMouseMove(e);
            
        }
        /// <summary>
        /// Raises MouseEnter, not MouseDown.
        /// </summary>
        public void InvokeOnMouse(EventArgs e)
        {
            this.OnMouseEnter(e);
        }
    }
}
