/*
 * A Button that does not take focus by default. Its Selectable property, which hides the base
 * member, keeps a private flag in step with the Selectable control style, and the constructor
 * clears that style. Dispose releases the components container when disposing.
 */
using System.Windows.Forms;
using System.ComponentModel;
namespace EasyWriter_6
{
    public class NoForcusButton : Button
    {
        private bool _Selectable = false;  //フォーカス有り無し用変数宣言
        #region"フォーカス有り無し設定プロパティ"
        [Description("コントロールにフォーカスが設定されるかどうかを示す値を取得または設定します。")]
        [Category("動作")]
        [DefaultValue(false)]
        public new bool Selectable
        {
            get
            {
                return this._Selectable;
            }
            set
            {
                // Setting the current value again returns early, so SetStyle runs only on a real
                // change.
                if (this._Selectable == value)
                    return;

                this._Selectable = value;
                this.SetStyle(ControlStyles.Selectable, value);
            }
        }
        #endregion
        public NoForcusButton()
        {
            this.SetStyle(ControlStyles.Selectable, false);
        }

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
    }
}
