namespace EasyWriter_6
{
    partial class LockForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.LockData0 = new System.Windows.Forms.NumericUpDown();
            this.LockData1 = new System.Windows.Forms.NumericUpDown();
            this.LockData2 = new System.Windows.Forms.NumericUpDown();
            this.LockData3 = new System.Windows.Forms.NumericUpDown();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LockData0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData3)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // LockData0
            // 
            this.LockData0.Location = new System.Drawing.Point(14, 36);
            this.LockData0.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData0.Name = "LockData0";
            this.LockData0.Size = new System.Drawing.Size(40, 19);
            this.LockData0.TabIndex = 1;
            // 
            // LockData1
            // 
            this.LockData1.Location = new System.Drawing.Point(60, 36);
            this.LockData1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData1.Name = "LockData1";
            this.LockData1.Size = new System.Drawing.Size(40, 19);
            this.LockData1.TabIndex = 2;
            // 
            // LockData2
            // 
            this.LockData2.Location = new System.Drawing.Point(106, 36);
            this.LockData2.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData2.Name = "LockData2";
            this.LockData2.Size = new System.Drawing.Size(40, 19);
            this.LockData2.TabIndex = 3;
            // 
            // LockData3
            // 
            this.LockData3.Location = new System.Drawing.Point(152, 36);
            this.LockData3.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData3.Name = "LockData3";
            this.LockData3.Size = new System.Drawing.Size(40, 19);
            this.LockData3.TabIndex = 4;
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(116, 68);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 5;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(197, 68);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 6;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // LockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 103);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.LockData3);
            this.Controls.Add(this.LockData2);
            this.Controls.Add(this.LockData1);
            this.Controls.Add(this.LockData0);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LockForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DataLock";
            ((System.ComponentModel.ISupportInitialize)(this.LockData0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown LockData0;
        private System.Windows.Forms.NumericUpDown LockData1;
        private System.Windows.Forms.NumericUpDown LockData2;
        private System.Windows.Forms.NumericUpDown LockData3;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
    }
}
