namespace EasyWriter_6
{
    partial class setting_tab
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(setting_tab));
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.開くOToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.保存SToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.印刷PToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.切り取りUToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.コピーCToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.貼り付けPToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.TeisuUD = new System.Windows.Forms.ToolStripButton();
            this.WariaiUD = new System.Windows.Forms.ToolStripButton();
            this.KintouUD = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.label1 = new System.Windows.Forms.Label();
            this.boostA = new System.Windows.Forms.NumericUpDown();
            this.kpa1 = new EasyWriter_6.unit_label();
            this.label2 = new System.Windows.Forms.Label();
            this.offsetA = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.boostB = new System.Windows.Forms.NumericUpDown();
            this.kpa2 = new EasyWriter_6.unit_label();
            this.label4 = new System.Windows.Forms.Label();
            this.offsetB = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.boostC = new System.Windows.Forms.NumericUpDown();
            this.kpa3 = new EasyWriter_6.unit_label();
            this.label6 = new System.Windows.Forms.Label();
            this.offsetC = new System.Windows.Forms.NumericUpDown();
            this.DropBst_En = new System.Windows.Forms.CheckBox();
            this.drop_bst_num = new System.Windows.Forms.NumericUpDown();
            this.kpa4 = new EasyWriter_6.unit_label();
            this.Warning_En = new System.Windows.Forms.CheckBox();
            this.warning_num = new System.Windows.Forms.NumericUpDown();
            this.kpa5 = new EasyWriter_6.unit_label();
            this.MapKinouSel = new System.Windows.Forms.ComboBox();
            this.SelABC = new System.Windows.Forms.ComboBox();
            this.MapEditModeSelect = new System.Windows.Forms.ComboBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.button_graph = new System.Windows.Forms.Button();
            this.Link = new System.Windows.Forms.Button();
            this.Kiseki = new System.Windows.Forms.Button();
            this.CursorTrace = new System.Windows.Forms.Button();
            this.Map = new System.Windows.Forms.Panel();
            this.dataGridView1 = new EasyWriter_6.BackGround_DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.定数増減ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.割合増減ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.均等分割ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.切り取りToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.元に戻すToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Label_MapCol = new System.Windows.Forms.Label();
            this.Label_MapRow = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.Bst_unit = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.BypassType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.kitou_su = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.SpeedPulseNum = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.InputSignal = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ThrCloseV = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.ThrOpenV = new System.Windows.Forms.NumericUpDown();
            this.button2 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.Normal_bst = new System.Windows.Forms.NumericUpDown();
            this.kpa6 = new EasyWriter_6.unit_label();
            this.label20 = new System.Windows.Forms.Label();
            this.Initial_bst = new System.Windows.Forms.NumericUpDown();
            this.kpa7 = new EasyWriter_6.unit_label();
            this.label21 = new System.Windows.Forms.Label();
            this.Initial_offset = new System.Windows.Forms.NumericUpDown();
            this.perc4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.BackColorSel = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.Language = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.BarSel = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.BarMax = new System.Windows.Forms.NumericUpDown();
            this.BarUnit = new EasyWriter_6.unit_label();
            this.label17 = new System.Windows.Forms.Label();
            this.BarPeakOn = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.AfterImgOn = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.SampleTime = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.BackLightSelA = new System.Windows.Forms.RadioButton();
            this.BackLightA = new System.Windows.Forms.NumericUpDown();
            this.BackLightSelB = new System.Windows.Forms.RadioButton();
            this.BackLightB = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.DispTim = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.BuzzerOn = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.SCR_bst = new System.Windows.Forms.NumericUpDown();
            this.kpa9 = new EasyWriter_6.unit_label();
            this.label27 = new System.Windows.Forms.Label();
            this.SCR_Time = new System.Windows.Forms.NumericUpDown();
            this.LockEnable = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LockData0 = new System.Windows.Forms.NumericUpDown();
            this.LockData1 = new System.Windows.Forms.NumericUpDown();
            this.LockData2 = new System.Windows.Forms.NumericUpDown();
            this.LockData3 = new System.Windows.Forms.NumericUpDown();
            this.CommentText = new System.Windows.Forms.TextBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.Map.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boostA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drop_bst_num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warning_num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThrCloseV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThrOpenV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Normal_bst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Initial_bst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Initial_offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackLightA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackLightB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SCR_bst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SCR_Time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData3)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くOToolStripButton,
            this.保存SToolStripButton,
            this.印刷PToolStripButton,
            this.切り取りUToolStripButton,
            this.コピーCToolStripButton,
            this.貼り付けPToolStripButton,
            this.TeisuUD,
            this.WariaiUD,
            this.KintouUD});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(640, 25);
            this.toolStrip1.TabIndex = 0;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            // 
            // 開くOToolStripButton
            // 
            this.開くOToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.開くOToolStripButton.Name = "開くOToolStripButton";
            this.開くOToolStripButton.Size = new System.Drawing.Size(92, 22);
            resources.ApplyResources(this.開くOToolStripButton, "開くOToolStripButton");
            this.開くOToolStripButton.Click += new System.EventHandler(this.開くOToolStripButton_Click);
            // 
            // 保存SToolStripButton
            // 
            this.保存SToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.保存SToolStripButton.Name = "保存SToolStripButton";
            this.保存SToolStripButton.Size = new System.Drawing.Size(92, 22);
            resources.ApplyResources(this.保存SToolStripButton, "保存SToolStripButton");
            this.保存SToolStripButton.Click += new System.EventHandler(this.保存SToolStripButton_Click);
            // 
            // 印刷PToolStripButton
            // 
            this.印刷PToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.印刷PToolStripButton.Name = "印刷PToolStripButton";
            this.印刷PToolStripButton.Size = new System.Drawing.Size(92, 22);
            resources.ApplyResources(this.印刷PToolStripButton, "印刷PToolStripButton");
            this.印刷PToolStripButton.Click += new System.EventHandler(this.印刷PToolStripButton_Click);
            // 
            // 切り取りUToolStripButton
            // 
            this.切り取りUToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.切り取りUToolStripButton.Name = "切り取りUToolStripButton";
            this.切り取りUToolStripButton.Size = new System.Drawing.Size(120, 22);
            resources.ApplyResources(this.切り取りUToolStripButton, "切り取りUToolStripButton");
            this.切り取りUToolStripButton.Click += new System.EventHandler(this.切り取りUToolStripButton_Click);
            // 
            // コピーCToolStripButton
            // 
            this.コピーCToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.コピーCToolStripButton.Name = "コピーCToolStripButton";
            this.コピーCToolStripButton.Size = new System.Drawing.Size(106, 22);
            resources.ApplyResources(this.コピーCToolStripButton, "コピーCToolStripButton");
            this.コピーCToolStripButton.Click += new System.EventHandler(this.コピーCToolStripButton_Click);
            // 
            // 貼り付けPToolStripButton
            // 
            this.貼り付けPToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.貼り付けPToolStripButton.Name = "貼り付けPToolStripButton";
            this.貼り付けPToolStripButton.Size = new System.Drawing.Size(120, 22);
            resources.ApplyResources(this.貼り付けPToolStripButton, "貼り付けPToolStripButton");
            this.貼り付けPToolStripButton.Click += new System.EventHandler(this.貼り付けPToolStripButton_Click);
            // 
            // TeisuUD
            // 
            this.TeisuUD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TeisuUD.Name = "TeisuUD";
            this.TeisuUD.Size = new System.Drawing.Size(64, 22);
            resources.ApplyResources(this.TeisuUD, "TeisuUD");
            this.TeisuUD.Click += new System.EventHandler(this.TeisuUD_Click);
            // 
            // WariaiUD
            // 
            this.WariaiUD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.WariaiUD.Name = "WariaiUD";
            this.WariaiUD.Size = new System.Drawing.Size(64, 22);
            resources.ApplyResources(this.WariaiUD, "WariaiUD");
            this.WariaiUD.Click += new System.EventHandler(this.WariaiUD_Click);
            // 
            // KintouUD
            // 
            this.KintouUD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.KintouUD.Name = "KintouUD";
            this.KintouUD.Size = new System.Drawing.Size(64, 22);
            resources.ApplyResources(this.KintouUD, "KintouUD");
            this.KintouUD.Click += new System.EventHandler(this.KintouUD_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(640, 415);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 12);
            this.label1.TabIndex = 0;
            resources.ApplyResources(this.label1, "label1");
            // 
            // boostA
            // 
            this.boostA.Location = new System.Drawing.Point(150, 12);
            this.boostA.Name = "boostA";
            this.boostA.Size = new System.Drawing.Size(70, 19);
            this.boostA.TabIndex = 0;
            // 
            // kpa1
            // 
            this.kpa1.AutoSize = true;
            this.kpa1.Location = new System.Drawing.Point(226, 16);
            this.kpa1.Name = "kpa1";
            this.kpa1.Size = new System.Drawing.Size(41, 12);
            this.kpa1.TabIndex = 0;
            resources.ApplyResources(this.kpa1, "kpa1");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(290, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 12);
            this.label2.TabIndex = 0;
            resources.ApplyResources(this.label2, "label2");
            // 
            // offsetA
            // 
            this.offsetA.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
            this.offsetA.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.offsetA.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.offsetA.Location = new System.Drawing.Point(410, 12);
            this.offsetA.Name = "offsetA";
            this.offsetA.Size = new System.Drawing.Size(70, 19);
            this.offsetA.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 12);
            this.label3.TabIndex = 0;
            resources.ApplyResources(this.label3, "label3");
            // 
            // boostB
            // 
            this.boostB.Location = new System.Drawing.Point(150, 42);
            this.boostB.Name = "boostB";
            this.boostB.Size = new System.Drawing.Size(70, 19);
            this.boostB.TabIndex = 3;
            // 
            // kpa2
            // 
            this.kpa2.AutoSize = true;
            this.kpa2.Location = new System.Drawing.Point(226, 46);
            this.kpa2.Name = "kpa2";
            this.kpa2.Size = new System.Drawing.Size(41, 12);
            this.kpa2.TabIndex = 0;
            resources.ApplyResources(this.kpa2, "kpa2");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(290, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 12);
            this.label4.TabIndex = 0;
            resources.ApplyResources(this.label4, "label4");
            // 
            // offsetB
            // 
            this.offsetB.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
            this.offsetB.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.offsetB.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.offsetB.Location = new System.Drawing.Point(410, 42);
            this.offsetB.Name = "offsetB";
            this.offsetB.Size = new System.Drawing.Size(70, 19);
            this.offsetB.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 12);
            this.label5.TabIndex = 0;
            resources.ApplyResources(this.label5, "label5");
            // 
            // boostC
            // 
            this.boostC.Location = new System.Drawing.Point(150, 72);
            this.boostC.Name = "boostC";
            this.boostC.Size = new System.Drawing.Size(70, 19);
            this.boostC.TabIndex = 6;
            // 
            // kpa3
            // 
            this.kpa3.AutoSize = true;
            this.kpa3.Location = new System.Drawing.Point(226, 76);
            this.kpa3.Name = "kpa3";
            this.kpa3.Size = new System.Drawing.Size(41, 12);
            this.kpa3.TabIndex = 0;
            resources.ApplyResources(this.kpa3, "kpa3");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(290, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(109, 12);
            this.label6.TabIndex = 0;
            resources.ApplyResources(this.label6, "label6");
            // 
            // offsetC
            // 
            this.offsetC.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
            this.offsetC.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.offsetC.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.offsetC.Location = new System.Drawing.Point(410, 72);
            this.offsetC.Name = "offsetC";
            this.offsetC.Size = new System.Drawing.Size(70, 19);
            this.offsetC.TabIndex = 8;
            // 
            // DropBst_En
            // 
            this.DropBst_En.AutoSize = true;
            this.DropBst_En.Location = new System.Drawing.Point(12, 104);
            this.DropBst_En.Name = "DropBst_En";
            this.DropBst_En.Size = new System.Drawing.Size(100, 16);
            this.DropBst_En.TabIndex = 9;
            resources.ApplyResources(this.DropBst_En, "DropBst_En");
            this.DropBst_En.UseVisualStyleBackColor = true;
            // 
            // drop_bst_num
            // 
            this.drop_bst_num.Location = new System.Drawing.Point(150, 102);
            this.drop_bst_num.Name = "drop_bst_num";
            this.drop_bst_num.Size = new System.Drawing.Size(70, 19);
            this.drop_bst_num.TabIndex = 10;
            // 
            // kpa4
            // 
            this.kpa4.AutoSize = true;
            this.kpa4.Location = new System.Drawing.Point(226, 106);
            this.kpa4.Name = "kpa4";
            this.kpa4.Size = new System.Drawing.Size(41, 12);
            this.kpa4.TabIndex = 0;
            resources.ApplyResources(this.kpa4, "kpa4");
            // 
            // Warning_En
            // 
            this.Warning_En.AutoSize = true;
            this.Warning_En.Location = new System.Drawing.Point(12, 134);
            this.Warning_En.Name = "Warning_En";
            this.Warning_En.Size = new System.Drawing.Size(100, 16);
            this.Warning_En.TabIndex = 12;
            resources.ApplyResources(this.Warning_En, "Warning_En");
            this.Warning_En.UseVisualStyleBackColor = true;
            // 
            // warning_num
            // 
            this.warning_num.Location = new System.Drawing.Point(150, 132);
            this.warning_num.Name = "warning_num";
            this.warning_num.Size = new System.Drawing.Size(70, 19);
            this.warning_num.TabIndex = 13;
            // 
            // kpa5
            // 
            this.kpa5.AutoSize = true;
            this.kpa5.Location = new System.Drawing.Point(226, 136);
            this.kpa5.Name = "kpa5";
            this.kpa5.Size = new System.Drawing.Size(41, 12);
            this.kpa5.TabIndex = 0;
            resources.ApplyResources(this.kpa5, "kpa5");
            // 
            // MapKinouSel
            // 
            this.MapKinouSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MapKinouSel.FormattingEnabled = true;
            this.MapKinouSel.Items.AddRange(new object[] {
            resources.GetString("MapKinouSel.Items"),
            resources.GetString("MapKinouSel.Items1"),
            resources.GetString("MapKinouSel.Items2"),
            resources.GetString("MapKinouSel.Items3")});
            this.MapKinouSel.Location = new System.Drawing.Point(12, 8);
            this.MapKinouSel.Name = "MapKinouSel";
            this.MapKinouSel.Size = new System.Drawing.Size(140, 20);
            this.MapKinouSel.TabIndex = 0;
            this.MapKinouSel.SelectedIndexChanged += new System.EventHandler(this.MapKinouSel_SelectedIndexChanged);
            // 
            // SelABC
            // 
            this.SelABC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelABC.FormattingEnabled = true;
            this.SelABC.Items.AddRange(new object[] {
            resources.GetString("SelABC.Items"),
            resources.GetString("SelABC.Items1"),
            resources.GetString("SelABC.Items2")});
            this.SelABC.Location = new System.Drawing.Point(158, 8);
            this.SelABC.Name = "SelABC";
            this.SelABC.Size = new System.Drawing.Size(40, 20);
            this.SelABC.TabIndex = 1;
            this.SelABC.SelectedIndexChanged += new System.EventHandler(this.SelABC_SelectedIndexChanged);
            this.SelABC.DropDownClosed += new System.EventHandler(this.SelABC_DropDownClosed);
            // 
            // MapEditModeSelect
            // 
            this.MapEditModeSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MapEditModeSelect.FormattingEnabled = true;
            this.MapEditModeSelect.Items.AddRange(new object[] {
            resources.GetString("MapEditModeSelect.Items"),
            resources.GetString("MapEditModeSelect.Items1")});
            this.MapEditModeSelect.Location = new System.Drawing.Point(204, 8);
            this.MapEditModeSelect.Name = "MapEditModeSelect";
            this.MapEditModeSelect.Size = new System.Drawing.Size(70, 20);
            this.MapEditModeSelect.TabIndex = 2;
            this.MapEditModeSelect.SelectedIndexChanged += new System.EventHandler(this.MapEditModeSelect_SelectedIndexChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(282, 10);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(80, 16);
            this.radioButton1.TabIndex = 3;
            this.radioButton1.TabStop = true;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(352, 10);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(80, 16);
            this.radioButton2.TabIndex = 4;
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // button_graph
            // 
            this.button_graph.Location = new System.Drawing.Point(12, 36);
            this.button_graph.Name = "button_graph";
            this.button_graph.Size = new System.Drawing.Size(75, 23);
            this.button_graph.TabIndex = 5;
            resources.ApplyResources(this.button_graph, "button_graph");
            this.button_graph.UseVisualStyleBackColor = true;
            this.button_graph.Click += new System.EventHandler(this.button_graph_Click);
            // 
            // Link
            // 
            this.Link.Enabled = false;
            this.Link.Location = new System.Drawing.Point(93, 36);
            this.Link.Name = "Link";
            this.Link.Size = new System.Drawing.Size(75, 23);
            this.Link.TabIndex = 6;
            resources.ApplyResources(this.Link, "Link");
            this.Link.UseVisualStyleBackColor = true;
            this.Link.Click += new System.EventHandler(this.Link_Click);
            // 
            // Kiseki
            // 
            this.Kiseki.Enabled = false;
            this.Kiseki.Location = new System.Drawing.Point(174, 36);
            this.Kiseki.Name = "Kiseki";
            this.Kiseki.Size = new System.Drawing.Size(75, 23);
            this.Kiseki.TabIndex = 7;
            resources.ApplyResources(this.Kiseki, "Kiseki");
            this.Kiseki.UseVisualStyleBackColor = true;
            this.Kiseki.Click += new System.EventHandler(this.Kiseki_Click);
            // 
            // CursorTrace
            // 
            this.CursorTrace.Enabled = false;
            this.CursorTrace.Location = new System.Drawing.Point(255, 36);
            this.CursorTrace.Name = "CursorTrace";
            this.CursorTrace.Size = new System.Drawing.Size(110, 23);
            this.CursorTrace.TabIndex = 8;
            resources.ApplyResources(this.CursorTrace, "CursorTrace");
            this.CursorTrace.UseVisualStyleBackColor = true;
            this.CursorTrace.Click += new System.EventHandler(this.CursorTrace_Click);
            // 
            // Map
            // 
            this.Map.Controls.Add(this.Label_MapRow);
            this.Map.Controls.Add(this.Label_MapCol);
            this.Map.Controls.Add(this.dataGridView1);
            this.Map.Location = new System.Drawing.Point(6, 64);
            this.Map.Name = "Map";
            this.Map.Size = new System.Drawing.Size(600, 300);
            this.Map.TabIndex = 9;
            this.Map.Paint += new System.Windows.Forms.PaintEventHandler(this.Map_Paint);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(90, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 22;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView1.Size = new System.Drawing.Size(497, 244);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellStyleContentChanged += new System.Windows.Forms.DataGridViewCellStyleContentChangedEventHandler(this.dataGridView1_CellStyleContentChanged);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing_1);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.SizeChanged += new System.EventHandler(this.dataGridView1_SizeChanged);
            this.dataGridView1.Click += new System.EventHandler(this.dataGridView1_Click);
            this.dataGridView1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView1_Paint);
            this.dataGridView1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dataGridView1_PreviewKeyDown);
            // 
            // Column1
            // 
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 45;
            // 
            // Column2
            // 
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 45;
            // 
            // Column3
            // 
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 45;
            // 
            // Column4
            // 
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 45;
            // 
            // Column5
            // 
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 45;
            // 
            // Column6
            // 
            this.Column6.Name = "Column6";
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 45;
            // 
            // Column7
            // 
            this.Column7.Name = "Column7";
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 45;
            // 
            // Column8
            // 
            this.Column8.Name = "Column8";
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 45;
            // 
            // Column9
            // 
            this.Column9.Name = "Column9";
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 45;
            // 
            // Column10
            // 
            this.Column10.Name = "Column10";
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 45;
            // 
            // Column11
            // 
            this.Column11.Name = "Column11";
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 45;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.定数増減ToolStripMenuItem,
            this.割合増減ToolStripMenuItem,
            this.均等分割ToolStripMenuItem,
            this.切り取りToolStripMenuItem,
            this.コピーToolStripMenuItem,
            this.貼り付けToolStripMenuItem,
            this.元に戻すToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 158);
            // 
            // 定数増減ToolStripMenuItem
            // 
            this.定数増減ToolStripMenuItem.Name = "定数増減ToolStripMenuItem";
            this.定数増減ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            resources.ApplyResources(this.定数増減ToolStripMenuItem, "定数増減ToolStripMenuItem");
            this.定数増減ToolStripMenuItem.Click += new System.EventHandler(this.定数増減ToolStripMenuItem_Click);
            // 
            // 割合増減ToolStripMenuItem
            // 
            this.割合増減ToolStripMenuItem.Name = "割合増減ToolStripMenuItem";
            this.割合増減ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            resources.ApplyResources(this.割合増減ToolStripMenuItem, "割合増減ToolStripMenuItem");
            this.割合増減ToolStripMenuItem.Click += new System.EventHandler(this.割合増減ToolStripMenuItem_Click);
            // 
            // 均等分割ToolStripMenuItem
            // 
            this.均等分割ToolStripMenuItem.Name = "均等分割ToolStripMenuItem";
            this.均等分割ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            resources.ApplyResources(this.均等分割ToolStripMenuItem, "均等分割ToolStripMenuItem");
            this.均等分割ToolStripMenuItem.Click += new System.EventHandler(this.均等分割ToolStripMenuItem_Click);
            // 
            // 切り取りToolStripMenuItem
            // 
            this.切り取りToolStripMenuItem.Name = "切り取りToolStripMenuItem";
            this.切り取りToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            resources.ApplyResources(this.切り取りToolStripMenuItem, "切り取りToolStripMenuItem");
            this.切り取りToolStripMenuItem.Click += new System.EventHandler(this.切り取りToolStripMenuItem_Click);
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            resources.ApplyResources(this.コピーToolStripMenuItem, "コピーToolStripMenuItem");
            this.コピーToolStripMenuItem.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem
            // 
            this.貼り付けToolStripMenuItem.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            resources.ApplyResources(this.貼り付けToolStripMenuItem, "貼り付けToolStripMenuItem");
            this.貼り付けToolStripMenuItem.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // 元に戻すToolStripMenuItem
            // 
            this.元に戻すToolStripMenuItem.Name = "元に戻すToolStripMenuItem";
            this.元に戻すToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            resources.ApplyResources(this.元に戻すToolStripMenuItem, "元に戻すToolStripMenuItem");
            this.元に戻すToolStripMenuItem.Click += new System.EventHandler(this.元に戻すToolStripMenuItem_Click);
            // 
            // Label_MapCol
            // 
            this.Label_MapCol.AutoSize = true;
            this.Label_MapCol.Location = new System.Drawing.Point(90, 8);
            this.Label_MapCol.Name = "Label_MapCol";
            this.Label_MapCol.Size = new System.Drawing.Size(70, 12);
            this.Label_MapCol.TabIndex = 0;
            resources.ApplyResources(this.Label_MapCol, "Label_MapCol");
            // 
            // Label_MapRow
            // 
            this.Label_MapRow.AutoSize = true;
            this.Label_MapRow.Location = new System.Drawing.Point(3, 40);
            this.Label_MapRow.Name = "Label_MapRow";
            this.Label_MapRow.Size = new System.Drawing.Size(77, 12);
            this.Label_MapRow.TabIndex = 0;
            resources.ApplyResources(this.Label_MapRow, "Label_MapRow");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 12);
            this.label7.TabIndex = 0;
            resources.ApplyResources(this.label7, "label7");
            // 
            // Bst_unit
            // 
            this.Bst_unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Bst_unit.FormattingEnabled = true;
            this.Bst_unit.Items.AddRange(new object[] {
            resources.GetString("Bst_unit.Items"),
            resources.GetString("Bst_unit.Items1")});
            this.Bst_unit.Location = new System.Drawing.Point(140, 12);
            this.Bst_unit.Name = "Bst_unit";
            this.Bst_unit.Size = new System.Drawing.Size(100, 20);
            this.Bst_unit.TabIndex = 0;
            this.Bst_unit.SelectedIndexChanged += new System.EventHandler(this.Bst_unit_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 12);
            this.label8.TabIndex = 0;
            resources.ApplyResources(this.label8, "label8");
            // 
            // BypassType
            // 
            this.BypassType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BypassType.FormattingEnabled = true;
            this.BypassType.Items.AddRange(new object[] {
            resources.GetString("BypassType.Items"),
            resources.GetString("BypassType.Items1"),
            resources.GetString("BypassType.Items2"),
            resources.GetString("BypassType.Items3")});
            this.BypassType.Location = new System.Drawing.Point(140, 42);
            this.BypassType.Name = "BypassType";
            this.BypassType.Size = new System.Drawing.Size(100, 20);
            this.BypassType.TabIndex = 1;
            this.BypassType.SelectedIndexChanged += new System.EventHandler(this.BypassType_SelectedIndexChanged);
            this.BypassType.DropDown += new System.EventHandler(this.BypassType_DropDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 76);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 12);
            this.label9.TabIndex = 0;
            resources.ApplyResources(this.label9, "label9");
            // 
            // kitou_su
            // 
            this.kitou_su.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kitou_su.FormattingEnabled = true;
            this.kitou_su.Items.AddRange(new object[] {
            resources.GetString("kitou_su.Items"),
            resources.GetString("kitou_su.Items1"),
            resources.GetString("kitou_su.Items2"),
            resources.GetString("kitou_su.Items3"),
            resources.GetString("kitou_su.Items4"),
            resources.GetString("kitou_su.Items5"),
            resources.GetString("kitou_su.Items6"),
            resources.GetString("kitou_su.Items7")});
            this.kitou_su.Location = new System.Drawing.Point(140, 72);
            this.kitou_su.Name = "kitou_su";
            this.kitou_su.Size = new System.Drawing.Size(100, 20);
            this.kitou_su.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 12);
            this.label10.TabIndex = 0;
            resources.ApplyResources(this.label10, "label10");
            // 
            // SpeedPulseNum
            // 
            this.SpeedPulseNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SpeedPulseNum.FormattingEnabled = true;
            this.SpeedPulseNum.Items.AddRange(new object[] {
            resources.GetString("SpeedPulseNum.Items"),
            resources.GetString("SpeedPulseNum.Items1"),
            resources.GetString("SpeedPulseNum.Items2"),
            resources.GetString("SpeedPulseNum.Items3"),
            resources.GetString("SpeedPulseNum.Items4"),
            resources.GetString("SpeedPulseNum.Items5"),
            resources.GetString("SpeedPulseNum.Items6"),
            resources.GetString("SpeedPulseNum.Items7")});
            this.SpeedPulseNum.Location = new System.Drawing.Point(140, 102);
            this.SpeedPulseNum.Name = "SpeedPulseNum";
            this.SpeedPulseNum.Size = new System.Drawing.Size(100, 20);
            this.SpeedPulseNum.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 136);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 12);
            this.label11.TabIndex = 0;
            resources.ApplyResources(this.label11, "label11");
            // 
            // InputSignal
            // 
            this.InputSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputSignal.FormattingEnabled = true;
            this.InputSignal.Items.AddRange(new object[] {
            resources.GetString("InputSignal.Items"),
            resources.GetString("InputSignal.Items1")});
            this.InputSignal.Location = new System.Drawing.Point(140, 132);
            this.InputSignal.Name = "InputSignal";
            this.InputSignal.Size = new System.Drawing.Size(100, 20);
            this.InputSignal.TabIndex = 4;
            this.InputSignal.SelectedIndexChanged += new System.EventHandler(this.InputSignal_SelectedIndexChanged);
            this.InputSignal.DropDownClosed += new System.EventHandler(this.InputSignal_DropDownClosed);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 168);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(121, 12);
            this.label12.TabIndex = 0;
            resources.ApplyResources(this.label12, "label12");
            // 
            // ThrCloseV
            // 
            this.ThrCloseV.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.ThrCloseV.Location = new System.Drawing.Point(140, 164);
            this.ThrCloseV.Name = "ThrCloseV";
            this.ThrCloseV.Size = new System.Drawing.Size(70, 19);
            this.ThrCloseV.TabIndex = 5;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(216, 162);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            resources.ApplyResources(this.button1, "button1");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ThrOpenV
            // 
            this.ThrOpenV.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.ThrOpenV.Location = new System.Drawing.Point(140, 194);
            this.ThrOpenV.Name = "ThrOpenV";
            this.ThrOpenV.Size = new System.Drawing.Size(70, 19);
            this.ThrOpenV.TabIndex = 7;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(216, 192);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 8;
            resources.ApplyResources(this.button2, "button2");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(113, 12);
            this.label19.TabIndex = 0;
            resources.ApplyResources(this.label19, "label19");
            // 
            // Normal_bst
            // 
            this.Normal_bst.Location = new System.Drawing.Point(140, 12);
            this.Normal_bst.Name = "Normal_bst";
            this.Normal_bst.Size = new System.Drawing.Size(70, 19);
            this.Normal_bst.TabIndex = 1;
            this.Normal_bst.ValueChanged += new System.EventHandler(this.Normal_bst_ValueChanged);
            // 
            // kpa6
            // 
            this.kpa6.AutoSize = true;
            this.kpa6.Location = new System.Drawing.Point(216, 16);
            this.kpa6.Name = "kpa6";
            this.kpa6.Size = new System.Drawing.Size(41, 12);
            this.kpa6.TabIndex = 0;
            resources.ApplyResources(this.kpa6, "kpa6");
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 46);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 0;
            resources.ApplyResources(this.label20, "label20");
            // 
            // Initial_bst
            // 
            this.Initial_bst.Location = new System.Drawing.Point(140, 42);
            this.Initial_bst.Name = "Initial_bst";
            this.Initial_bst.Size = new System.Drawing.Size(70, 19);
            this.Initial_bst.TabIndex = 3;
            // 
            // kpa7
            // 
            this.kpa7.AutoSize = true;
            this.kpa7.Location = new System.Drawing.Point(216, 46);
            this.kpa7.Name = "kpa7";
            this.kpa7.Size = new System.Drawing.Size(41, 12);
            this.kpa7.TabIndex = 0;
            resources.ApplyResources(this.kpa7, "kpa7");
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 76);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 12);
            this.label21.TabIndex = 0;
            resources.ApplyResources(this.label21, "label21");
            // 
            // Initial_offset
            // 
            this.Initial_offset.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
            this.Initial_offset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Initial_offset.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.Initial_offset.Location = new System.Drawing.Point(140, 72);
            this.Initial_offset.Name = "Initial_offset";
            this.Initial_offset.Size = new System.Drawing.Size(70, 19);
            this.Initial_offset.TabIndex = 5;
            // 
            // perc4
            // 
            this.perc4.AutoSize = true;
            this.perc4.Location = new System.Drawing.Point(216, 76);
            this.perc4.Name = "perc4";
            this.perc4.Size = new System.Drawing.Size(23, 12);
            this.perc4.TabIndex = 0;
            resources.ApplyResources(this.perc4, "perc4");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 106);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(37, 12);
            this.label13.TabIndex = 0;
            resources.ApplyResources(this.label13, "label13");
            // 
            // BackColorSel
            // 
            this.BackColorSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BackColorSel.FormattingEnabled = true;
            this.BackColorSel.Items.AddRange(new object[] {
            resources.GetString("BackColorSel.Items"),
            resources.GetString("BackColorSel.Items1"),
            resources.GetString("BackColorSel.Items2"),
            resources.GetString("BackColorSel.Items3"),
            resources.GetString("BackColorSel.Items4"),
            resources.GetString("BackColorSel.Items5"),
            resources.GetString("BackColorSel.Items6"),
            resources.GetString("BackColorSel.Items7")});
            this.BackColorSel.Location = new System.Drawing.Point(140, 102);
            this.BackColorSel.Name = "BackColorSel";
            this.BackColorSel.Size = new System.Drawing.Size(100, 20);
            this.BackColorSel.TabIndex = 7;
            this.BackColorSel.DropDownClosed += new System.EventHandler(this.BackColorSel_DropDownClosed);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 136);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(25, 12);
            this.label14.TabIndex = 0;
            resources.ApplyResources(this.label14, "label14");
            // 
            // Language
            // 
            this.Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Language.FormattingEnabled = true;
            this.Language.Items.AddRange(new object[] {
            resources.GetString("Language.Items"),
            resources.GetString("Language.Items1")});
            this.Language.Location = new System.Drawing.Point(140, 132);
            this.Language.Name = "Language";
            this.Language.Size = new System.Drawing.Size(100, 20);
            this.Language.TabIndex = 8;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 12);
            this.label15.TabIndex = 0;
            resources.ApplyResources(this.label15, "label15");
            // 
            // BarSel
            // 
            this.BarSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BarSel.FormattingEnabled = true;
            this.BarSel.Items.AddRange(new object[] {
            resources.GetString("BarSel.Items"),
            resources.GetString("BarSel.Items1"),
            resources.GetString("BarSel.Items2"),
            resources.GetString("BarSel.Items3")});
            this.BarSel.Location = new System.Drawing.Point(140, 12);
            this.BarSel.Name = "BarSel";
            this.BarSel.Size = new System.Drawing.Size(100, 20);
            this.BarSel.TabIndex = 0;
            this.BarSel.SelectedIndexChanged += new System.EventHandler(this.BarSel_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(260, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(97, 12);
            this.label16.TabIndex = 0;
            resources.ApplyResources(this.label16, "label16");
            // 
            // BarMax
            // 
            this.BarMax.Location = new System.Drawing.Point(380, 12);
            this.BarMax.Name = "BarMax";
            this.BarMax.Size = new System.Drawing.Size(70, 19);
            this.BarMax.TabIndex = 1;
            this.BarMax.ValueChanged += new System.EventHandler(this.BarMax_ValueChanged);
            // 
            // BarUnit
            // 
            this.BarUnit.AutoSize = true;
            this.BarUnit.Location = new System.Drawing.Point(456, 16);
            this.BarUnit.Name = "BarUnit";
            this.BarUnit.Size = new System.Drawing.Size(41, 12);
            this.BarUnit.TabIndex = 0;
            resources.ApplyResources(this.BarUnit, "BarUnit");
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(121, 12);
            this.label17.TabIndex = 0;
            resources.ApplyResources(this.label17, "label17");
            // 
            // BarPeakOn
            // 
            this.BarPeakOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BarPeakOn.FormattingEnabled = true;
            this.BarPeakOn.Items.AddRange(new object[] {
            resources.GetString("BarPeakOn.Items"),
            resources.GetString("BarPeakOn.Items1")});
            this.BarPeakOn.Location = new System.Drawing.Point(140, 42);
            this.BarPeakOn.Name = "BarPeakOn";
            this.BarPeakOn.Size = new System.Drawing.Size(100, 20);
            this.BarPeakOn.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 76);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(121, 12);
            this.label18.TabIndex = 0;
            resources.ApplyResources(this.label18, "label18");
            // 
            // AfterImgOn
            // 
            this.AfterImgOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AfterImgOn.FormattingEnabled = true;
            this.AfterImgOn.Items.AddRange(new object[] {
            resources.GetString("AfterImgOn.Items"),
            resources.GetString("AfterImgOn.Items1")});
            this.AfterImgOn.Location = new System.Drawing.Point(140, 72);
            this.AfterImgOn.Name = "AfterImgOn";
            this.AfterImgOn.Size = new System.Drawing.Size(100, 20);
            this.AfterImgOn.TabIndex = 3;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 106);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(133, 12);
            this.label22.TabIndex = 0;
            resources.ApplyResources(this.label22, "label22");
            // 
            // SampleTime
            // 
            this.SampleTime.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.SampleTime.Location = new System.Drawing.Point(140, 102);
            this.SampleTime.Name = "SampleTime";
            this.SampleTime.Size = new System.Drawing.Size(70, 19);
            this.SampleTime.TabIndex = 4;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(12, 136);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(97, 12);
            this.label23.TabIndex = 0;
            resources.ApplyResources(this.label23, "label23");
            // 
            // BackLightSelA
            // 
            this.BackLightSelA.AutoSize = true;
            this.BackLightSelA.Checked = true;
            this.BackLightSelA.Location = new System.Drawing.Point(140, 134);
            this.BackLightSelA.Name = "BackLightSelA";
            this.BackLightSelA.Size = new System.Drawing.Size(80, 16);
            this.BackLightSelA.TabIndex = 5;
            this.BackLightSelA.TabStop = true;
            resources.ApplyResources(this.BackLightSelA, "BackLightSelA");
            this.BackLightSelA.UseVisualStyleBackColor = true;
            // 
            // BackLightA
            // 
            this.BackLightA.Location = new System.Drawing.Point(228, 132);
            this.BackLightA.Name = "BackLightA";
            this.BackLightA.Size = new System.Drawing.Size(70, 19);
            this.BackLightA.TabIndex = 6;
            // 
            // BackLightSelB
            // 
            this.BackLightSelB.AutoSize = true;
            this.BackLightSelB.Location = new System.Drawing.Point(140, 164);
            this.BackLightSelB.Name = "BackLightSelB";
            this.BackLightSelB.Size = new System.Drawing.Size(80, 16);
            this.BackLightSelB.TabIndex = 7;
            resources.ApplyResources(this.BackLightSelB, "BackLightSelB");
            this.BackLightSelB.UseVisualStyleBackColor = true;
            // 
            // BackLightB
            // 
            this.BackLightB.Location = new System.Drawing.Point(228, 162);
            this.BackLightB.Name = "BackLightB";
            this.BackLightB.Size = new System.Drawing.Size(70, 19);
            this.BackLightB.TabIndex = 8;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(12, 196);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(85, 12);
            this.label24.TabIndex = 0;
            resources.ApplyResources(this.label24, "label24");
            // 
            // DispTim
            // 
            this.DispTim.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DispTim.FormattingEnabled = true;
            this.DispTim.Items.AddRange(new object[] {
            resources.GetString("DispTim.Items"),
            resources.GetString("DispTim.Items1"),
            resources.GetString("DispTim.Items2"),
            resources.GetString("DispTim.Items3")});
            this.DispTim.Location = new System.Drawing.Point(140, 192);
            this.DispTim.Name = "DispTim";
            this.DispTim.Size = new System.Drawing.Size(100, 20);
            this.DispTim.TabIndex = 9;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(12, 226);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(37, 12);
            this.label25.TabIndex = 0;
            resources.ApplyResources(this.label25, "label25");
            // 
            // BuzzerOn
            // 
            this.BuzzerOn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BuzzerOn.FormattingEnabled = true;
            this.BuzzerOn.Items.AddRange(new object[] {
            resources.GetString("BuzzerOn.Items"),
            resources.GetString("BuzzerOn.Items1")});
            this.BuzzerOn.Location = new System.Drawing.Point(140, 222);
            this.BuzzerOn.Name = "BuzzerOn";
            this.BuzzerOn.Size = new System.Drawing.Size(100, 20);
            this.BuzzerOn.TabIndex = 10;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 14);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(124, 16);
            this.checkBox1.TabIndex = 0;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.kpa9);
            this.panel2.Controls.Add(this.SCR_Time);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.SCR_bst);
            this.panel2.Controls.Add(this.label26);
            this.panel2.Location = new System.Drawing.Point(12, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(260, 70);
            this.panel2.TabIndex = 1;
            this.panel2.Visible = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(3, 7);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(133, 12);
            this.label26.TabIndex = 0;
            resources.ApplyResources(this.label26, "label26");
            // 
            // SCR_bst
            // 
            this.SCR_bst.Location = new System.Drawing.Point(131, 3);
            this.SCR_bst.Name = "SCR_bst";
            this.SCR_bst.Size = new System.Drawing.Size(70, 19);
            this.SCR_bst.TabIndex = 0;
            // 
            // kpa9
            // 
            this.kpa9.AutoSize = true;
            this.kpa9.Location = new System.Drawing.Point(207, 7);
            this.kpa9.Name = "kpa9";
            this.kpa9.Size = new System.Drawing.Size(41, 12);
            this.kpa9.TabIndex = 0;
            resources.ApplyResources(this.kpa9, "kpa9");
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 37);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(97, 12);
            this.label27.TabIndex = 0;
            resources.ApplyResources(this.label27, "label27");
            // 
            // SCR_Time
            // 
            this.SCR_Time.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.SCR_Time.Location = new System.Drawing.Point(131, 33);
            this.SCR_Time.Name = "SCR_Time";
            this.SCR_Time.Size = new System.Drawing.Size(70, 19);
            this.SCR_Time.TabIndex = 1;
            // 
            // LockEnable
            // 
            this.LockEnable.AutoSize = true;
            this.LockEnable.Location = new System.Drawing.Point(12, 14);
            this.LockEnable.Name = "LockEnable";
            this.LockEnable.Size = new System.Drawing.Size(52, 16);
            this.LockEnable.TabIndex = 0;
            resources.ApplyResources(this.LockEnable, "LockEnable");
            this.LockEnable.UseVisualStyleBackColor = true;
            this.LockEnable.CheckedChanged += new System.EventHandler(this.LockEnable_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LockData3);
            this.panel1.Controls.Add(this.LockData2);
            this.panel1.Controls.Add(this.LockData1);
            this.panel1.Controls.Add(this.LockData0);
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(12, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 30);
            this.panel1.TabIndex = 1;
            // 
            // LockData0
            // 
            this.LockData0.Location = new System.Drawing.Point(3, 3);
            this.LockData0.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData0.Name = "LockData0";
            this.LockData0.Size = new System.Drawing.Size(56, 19);
            this.LockData0.TabIndex = 0;
            // 
            // LockData1
            // 
            this.LockData1.Location = new System.Drawing.Point(65, 3);
            this.LockData1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData1.Name = "LockData1";
            this.LockData1.Size = new System.Drawing.Size(56, 19);
            this.LockData1.TabIndex = 1;
            // 
            // LockData2
            // 
            this.LockData2.Location = new System.Drawing.Point(127, 3);
            this.LockData2.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData2.Name = "LockData2";
            this.LockData2.Size = new System.Drawing.Size(56, 19);
            this.LockData2.TabIndex = 2;
            // 
            // LockData3
            // 
            this.LockData3.Location = new System.Drawing.Point(189, 3);
            this.LockData3.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.LockData3.Name = "LockData3";
            this.LockData3.Size = new System.Drawing.Size(56, 19);
            this.LockData3.TabIndex = 3;
            // 
            // CommentText
            // 
            this.CommentText.Location = new System.Drawing.Point(12, 12);
            this.CommentText.MaxLength = 256;
            this.CommentText.Multiline = true;
            this.CommentText.Name = "CommentText";
            this.CommentText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.CommentText.Size = new System.Drawing.Size(600, 360);
            this.CommentText.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.kpa5);
            this.tabPage1.Controls.Add(this.warning_num);
            this.tabPage1.Controls.Add(this.Warning_En);
            this.tabPage1.Controls.Add(this.kpa4);
            this.tabPage1.Controls.Add(this.drop_bst_num);
            this.tabPage1.Controls.Add(this.DropBst_En);
            this.tabPage1.Controls.Add(this.offsetC);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.kpa3);
            this.tabPage1.Controls.Add(this.boostC);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.offsetB);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.kpa2);
            this.tabPage1.Controls.Add(this.boostB);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.offsetA);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.kpa1);
            this.tabPage1.Controls.Add(this.boostA);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(632, 389);
            this.tabPage1.TabIndex = 0;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.Map);
            this.tabPage2.Controls.Add(this.CursorTrace);
            this.tabPage2.Controls.Add(this.Kiseki);
            this.tabPage2.Controls.Add(this.Link);
            this.tabPage2.Controls.Add(this.button_graph);
            this.tabPage2.Controls.Add(this.radioButton2);
            this.tabPage2.Controls.Add(this.radioButton1);
            this.tabPage2.Controls.Add(this.MapEditModeSelect);
            this.tabPage2.Controls.Add(this.SelABC);
            this.tabPage2.Controls.Add(this.MapKinouSel);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(632, 389);
            this.tabPage2.TabIndex = 1;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button2);
            this.tabPage3.Controls.Add(this.ThrOpenV);
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Controls.Add(this.ThrCloseV);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.InputSignal);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.SpeedPulseNum);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.kitou_su);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.BypassType);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.Bst_unit);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(632, 389);
            this.tabPage3.TabIndex = 2;
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.Language);
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Controls.Add(this.BackColorSel);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.perc4);
            this.tabPage4.Controls.Add(this.Initial_offset);
            this.tabPage4.Controls.Add(this.label21);
            this.tabPage4.Controls.Add(this.kpa7);
            this.tabPage4.Controls.Add(this.Initial_bst);
            this.tabPage4.Controls.Add(this.label20);
            this.tabPage4.Controls.Add(this.kpa6);
            this.tabPage4.Controls.Add(this.Normal_bst);
            this.tabPage4.Controls.Add(this.label19);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(632, 389);
            this.tabPage4.TabIndex = 3;
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.BuzzerOn);
            this.tabPage5.Controls.Add(this.label25);
            this.tabPage5.Controls.Add(this.DispTim);
            this.tabPage5.Controls.Add(this.label24);
            this.tabPage5.Controls.Add(this.BackLightB);
            this.tabPage5.Controls.Add(this.BackLightSelB);
            this.tabPage5.Controls.Add(this.BackLightA);
            this.tabPage5.Controls.Add(this.BackLightSelA);
            this.tabPage5.Controls.Add(this.label23);
            this.tabPage5.Controls.Add(this.SampleTime);
            this.tabPage5.Controls.Add(this.label22);
            this.tabPage5.Controls.Add(this.AfterImgOn);
            this.tabPage5.Controls.Add(this.label18);
            this.tabPage5.Controls.Add(this.BarPeakOn);
            this.tabPage5.Controls.Add(this.label17);
            this.tabPage5.Controls.Add(this.BarUnit);
            this.tabPage5.Controls.Add(this.BarMax);
            this.tabPage5.Controls.Add(this.label16);
            this.tabPage5.Controls.Add(this.BarSel);
            this.tabPage5.Controls.Add(this.label15);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(632, 389);
            this.tabPage5.TabIndex = 4;
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.panel2);
            this.tabPage6.Controls.Add(this.checkBox1);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(632, 389);
            this.tabPage6.TabIndex = 5;
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.panel1);
            this.tabPage7.Controls.Add(this.LockEnable);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(632, 389);
            this.tabPage7.TabIndex = 6;
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.CommentText);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(632, 389);
            this.tabPage8.TabIndex = 7;
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // setting_tab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "setting_tab";
            this.Size = new System.Drawing.Size(640, 440);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.Map.ResumeLayout(false);
            this.Map.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drop_bst_num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warning_num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThrCloseV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThrOpenV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Normal_bst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Initial_bst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Initial_offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackLightA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackLightB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SCR_bst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SCR_Time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockData3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton 開くOToolStripButton;
        private System.Windows.Forms.ToolStripButton 保存SToolStripButton;
        private System.Windows.Forms.ToolStripButton 印刷PToolStripButton;
        private System.Windows.Forms.ToolStripButton 切り取りUToolStripButton;
        private System.Windows.Forms.ToolStripButton コピーCToolStripButton;
        private System.Windows.Forms.ToolStripButton 貼り付けPToolStripButton;
        private System.Windows.Forms.ToolStripButton TeisuUD;
        private System.Windows.Forms.ToolStripButton WariaiUD;
        private System.Windows.Forms.ToolStripButton KintouUD;
        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown boostA;
        private unit_label kpa1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown offsetA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown boostB;
        private unit_label kpa2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown offsetB;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown boostC;
        private unit_label kpa3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown offsetC;
        private System.Windows.Forms.CheckBox DropBst_En;
        private System.Windows.Forms.NumericUpDown drop_bst_num;
        private unit_label kpa4;
        private System.Windows.Forms.CheckBox Warning_En;
        private System.Windows.Forms.NumericUpDown warning_num;
        private unit_label kpa5;
        private System.Windows.Forms.ComboBox MapKinouSel;
        private System.Windows.Forms.ComboBox SelABC;
        private System.Windows.Forms.ComboBox MapEditModeSelect;
        public System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button button_graph;
        public System.Windows.Forms.Button Link;
        private System.Windows.Forms.Button Kiseki;
        private System.Windows.Forms.Button CursorTrace;
        private System.Windows.Forms.Panel Map;
        public BackGround_DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 定数増減ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 割合増減ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 均等分割ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 元に戻すToolStripMenuItem;
        private System.Windows.Forms.Label Label_MapCol;
        private System.Windows.Forms.Label Label_MapRow;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox Bst_unit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox BypassType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox kitou_su;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox SpeedPulseNum;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.ComboBox InputSignal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown ThrCloseV;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.NumericUpDown ThrOpenV;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown Normal_bst;
        private unit_label kpa6;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown Initial_bst;
        private unit_label kpa7;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown Initial_offset;
        private System.Windows.Forms.Label perc4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox BackColorSel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox Language;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox BarSel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown BarMax;
        private unit_label BarUnit;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox BarPeakOn;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox AfterImgOn;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown SampleTime;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.RadioButton BackLightSelA;
        private System.Windows.Forms.NumericUpDown BackLightA;
        private System.Windows.Forms.RadioButton BackLightSelB;
        private System.Windows.Forms.NumericUpDown BackLightB;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox DispTim;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox BuzzerOn;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown SCR_bst;
        private unit_label kpa9;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown SCR_Time;
        private System.Windows.Forms.CheckBox LockEnable;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown LockData0;
        private System.Windows.Forms.NumericUpDown LockData1;
        private System.Windows.Forms.NumericUpDown LockData2;
        private System.Windows.Forms.NumericUpDown LockData3;
        private System.Windows.Forms.TextBox CommentText;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
    }
}
