/*
 * A Label that shows a measurement unit as bracketed text such as "[kPa]", chosen from the
 * sel_unit enum. The unit is not stored anywhere else: the Invert methods read the label's Text to
 * decide whether to switch between kPa and PSI or between rpm and km/h.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EasyWriter_6{
    public class unit_label : Label
    {
        public enum sel_unit
        {
            kPa,
            PSI,
            Percent,
            mV,
            rpm,
            km,
            sec
        }

        /// <summary>
        /// These strings are both what is displayed and what the Invert methods compare Text
        /// against, so editing one changes both behaviours.
        /// </summary>
        private const string kPa = "[kPa]";
        private const string PSI = "[PSI]";
        private const string Percent = "[%]";
        private const string mV = "[mV]";
        private const string rpm = "[rpm]";
        private const string km = "[km/h]";
        private const string sec = "[sec]";

        private System.ComponentModel.IContainer components;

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

        /// <summary>
        /// Leaves Text at the Label default, so no Invert method switches anything until SelectUnit
        /// has set a unit.
        /// </summary>
        public unit_label()
        {
            InitializeComponent();
        }

        public unit_label(sel_unit unit)
        {
            InitializeComponent();
            SelectUnit(unit);
        }

        /// <summary>
        /// Only a label currently showing "[kPa]" switches; one showing "[%]", "[PSI]" or anything
        /// else stays as it is, so a second call does not toggle back.
        /// </summary>
        public void Invert_kPa2PSI()
        {
            if (this.Text == kPa)
            {
                SelectUnit(sel_unit.PSI);
            }
        }

        public void Invert_PSI2kPa()
        {
            if (this.Text == PSI)
            {
                SelectUnit(sel_unit.kPa);
            }
        }

        /// <summary>
        /// Only the label text changes here; no displayed value is converted from rpm to km/h.
        /// </summary>
        public void Invert_rpm2km()
        {
            if (this.Text == rpm)
            {
                SelectUnit(sel_unit.km);
            }
        }

        public void Invert_km2rpm()
        {
            if (this.Text == km)
            {
                SelectUnit(sel_unit.rpm);
            }
        }

        /// <summary>
        /// An integer cast to sel_unit that matches no case falls through the switch and leaves
        /// Text unchanged.
        /// </summary>
        public void SelectUnit(sel_unit unit)
        {
            switch (unit)
            {
                case sel_unit.kPa:
                    this.Text = kPa;
                    break;

                case sel_unit.PSI:
                    this.Text = PSI;
                    break;

                case sel_unit.Percent:
                    this.Text = Percent;
                    break;

                case sel_unit.mV:
                    this.Text = mV;
                    break;

                case sel_unit.rpm:
                    this.Text = rpm;
                    break;

                case sel_unit.km:
                    this.Text = km;
                    break;

                case sel_unit.sec:
                    this.Text = sec;
                    break;
            }
        }
    }

}
