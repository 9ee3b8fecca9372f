/*
 * Lets the user edit an array of bar colors. Each entry gets a clickable swatch panel that opens a
 * color picker, and only pressing OK writes the swatch colors back into the very array the caller
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EasyWriter_6
{
    public class BarGraph_ColorForm : Form
    {
        /// <summary>
        /// Holds a reference to the caller's array rather than a copy, so the writes in OK_Click
        /// are visible to the caller after the dialog closes.
        /// </summary>
        public Color[] colors;
        private ColorBoxPanel[] CBP;
        public int BarGraphSize;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;

        public BarGraph_ColorForm(Color[] color)
        {
            InitializeComponent();
            colors = color;
            // One swatch per color; an empty array produces no swatches.
            CBP = new ColorBoxPanel[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                CBP[i] = new ColorBoxPanel(colors[i]);
                CBP[i].Size = new System.Drawing.Size(15, 35);
                // Swatches are 15 px wide with a 10 px gap, so x steps by 25: the third swatch (i
                // = 2) sits at x = 50, and every swatch is at y = 50.
                CBP[i].Location = new Point(i * (CBP[i].Size.Width + 10), 50);
            }
            this.Controls.AddRange(CBP);
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Runs only for OK; Cancel closes the form without this loop, so the array keeps its
            // old colors even if swatches were changed.
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = CBP[i].BackColor;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarGraph_ColorForm));
            this.label1 = new System.Windows.Forms.Label();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OK
            // 
            resources.ApplyResources(this.OK, "OK");
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Name = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // BarGraph_ColorForm
            // 
            this.AcceptButton = this.OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BarGraph_ColorForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private class ColorBoxPanel : Panel
        {
            public ColorBoxPanel(Color color)
            {
                this.BackColor = color;
                this.BorderStyle = BorderStyle.FixedSingle;
                this.Click += new EventHandler(Click_ColorBoxPanel);
            }
            public void Click_ColorBoxPanel(Object sender, EventArgs e)
            {
                var s = new ColorDialog();
                // The picker opens on the swatch's current color, and the swatch then takes
                // whatever color the dialog holds when it closes.
                s.Color = this.BackColor;
                s.ShowDialog();
                this.BackColor = s.Color;
            }
        }
    }
}
