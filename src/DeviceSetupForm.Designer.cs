namespace SpectrumMeterBLE
{
    partial class DeviceSetupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_lstbxDevices = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_lblDevice0 = new System.Windows.Forms.Label();
            this.m_txtbxPlotTitle0 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_btnDisconnect0 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnConnect0 = new System.Windows.Forms.Button();
            this.m_btnConnect1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_lblDevice1 = new System.Windows.Forms.Label();
            this.m_txtbxPlotTitle1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_btnDisconnect1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.m_btnConnect2 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_lblDevice2 = new System.Windows.Forms.Label();
            this.m_txtbxPlotTitle2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_btnDisconnect2 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.m_btnConnect3 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.m_lblDevice3 = new System.Windows.Forms.Label();
            this.m_txtbxPlotTitle3 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_btnDisconnect3 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lstbxDevices
            // 
            this.m_lstbxDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lstbxDevices.FormattingEnabled = true;
            this.m_lstbxDevices.ItemHeight = 12;
            this.m_lstbxDevices.Location = new System.Drawing.Point(12, 30);
            this.m_lstbxDevices.Name = "m_lstbxDevices";
            this.m_lstbxDevices.Size = new System.Drawing.Size(212, 436);
            this.m_lstbxDevices.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_lblDevice0);
            this.groupBox1.Controls.Add(this.m_txtbxPlotTitle0);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.m_btnDisconnect0);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(311, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 109);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Plot 0";
            // 
            // m_lblDevice0
            // 
            this.m_lblDevice0.AutoSize = true;
            this.m_lblDevice0.Location = new System.Drawing.Point(66, 23);
            this.m_lblDevice0.Name = "m_lblDevice0";
            this.m_lblDevice0.Size = new System.Drawing.Size(30, 12);
            this.m_lblDevice0.TabIndex = 1;
            this.m_lblDevice0.Tag = "0";
            this.m_lblDevice0.Text = "None";
            // 
            // m_txtbxPlotTitle0
            // 
            this.m_txtbxPlotTitle0.Location = new System.Drawing.Point(66, 44);
            this.m_txtbxPlotTitle0.Name = "m_txtbxPlotTitle0";
            this.m_txtbxPlotTitle0.Size = new System.Drawing.Size(311, 22);
            this.m_txtbxPlotTitle0.TabIndex = 3;
            this.m_txtbxPlotTitle0.Tag = "0";
            this.m_txtbxPlotTitle0.TextChanged += new System.EventHandler(m_txtbxPlotTitle_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "Plot Title: ";
            // 
            // m_btnDisconnect0
            // 
            this.m_btnDisconnect0.Enabled = false;
            this.m_btnDisconnect0.Location = new System.Drawing.Point(9, 75);
            this.m_btnDisconnect0.Name = "m_btnDisconnect0";
            this.m_btnDisconnect0.Size = new System.Drawing.Size(75, 23);
            this.m_btnDisconnect0.TabIndex = 4;
            this.m_btnDisconnect0.Tag = "0";
            this.m_btnDisconnect0.Text = "Disconnect";
            this.m_btnDisconnect0.UseVisualStyleBackColor = true;
            this.m_btnDisconnect0.Click += new System.EventHandler(m_btnDisconnect_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Device: ";
            // 
            // m_btnConnect0
            // 
            this.m_btnConnect0.Location = new System.Drawing.Point(230, 47);
            this.m_btnConnect0.Name = "m_btnConnect0";
            this.m_btnConnect0.Size = new System.Drawing.Size(75, 38);
            this.m_btnConnect0.TabIndex = 2;
            this.m_btnConnect0.Tag = "0";
            this.m_btnConnect0.Text = "Connect ->";
            this.m_btnConnect0.UseVisualStyleBackColor = true;
            this.m_btnConnect0.Click += new System.EventHandler(m_btnConnect_Click);
            // 
            // m_btnConnect1
            // 
            this.m_btnConnect1.Location = new System.Drawing.Point(230, 162);
            this.m_btnConnect1.Name = "m_btnConnect1";
            this.m_btnConnect1.Size = new System.Drawing.Size(75, 38);
            this.m_btnConnect1.TabIndex = 4;
            this.m_btnConnect1.Tag = "1";
            this.m_btnConnect1.Text = "Connect ->";
            this.m_btnConnect1.UseVisualStyleBackColor = true;
            this.m_btnConnect1.Click += new System.EventHandler(m_btnConnect_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_lblDevice1);
            this.groupBox2.Controls.Add(this.m_txtbxPlotTitle1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.m_btnDisconnect1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(311, 127);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(388, 109);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Plot 1";
            // 
            // m_lblDevice1
            // 
            this.m_lblDevice1.AutoSize = true;
            this.m_lblDevice1.Location = new System.Drawing.Point(66, 23);
            this.m_lblDevice1.Name = "m_lblDevice1";
            this.m_lblDevice1.Size = new System.Drawing.Size(30, 12);
            this.m_lblDevice1.TabIndex = 1;
            this.m_lblDevice1.Tag = "1";
            this.m_lblDevice1.Text = "None";
            // 
            // m_txtbxPlotTitle1
            // 
            this.m_txtbxPlotTitle1.Location = new System.Drawing.Point(66, 44);
            this.m_txtbxPlotTitle1.Name = "m_txtbxPlotTitle1";
            this.m_txtbxPlotTitle1.Size = new System.Drawing.Size(311, 22);
            this.m_txtbxPlotTitle1.TabIndex = 3;
            this.m_txtbxPlotTitle1.Tag = "1";
            this.m_txtbxPlotTitle1.TextChanged += new System.EventHandler(m_txtbxPlotTitle_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "Plot Title: ";
            // 
            // m_btnDisconnect1
            // 
            this.m_btnDisconnect1.Enabled = false;
            this.m_btnDisconnect1.Location = new System.Drawing.Point(9, 75);
            this.m_btnDisconnect1.Name = "m_btnDisconnect1";
            this.m_btnDisconnect1.Size = new System.Drawing.Size(75, 23);
            this.m_btnDisconnect1.TabIndex = 4;
            this.m_btnDisconnect1.Tag = "1";
            this.m_btnDisconnect1.Text = "Disconnect";
            this.m_btnDisconnect1.UseVisualStyleBackColor = true;
            this.m_btnDisconnect1.Click += new System.EventHandler(m_btnDisconnect_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "Device: ";
            // 
            // m_btnConnect2
            // 
            this.m_btnConnect2.Location = new System.Drawing.Point(230, 277);
            this.m_btnConnect2.Name = "m_btnConnect2";
            this.m_btnConnect2.Size = new System.Drawing.Size(75, 38);
            this.m_btnConnect2.TabIndex = 6;
            this.m_btnConnect2.Tag = "2";
            this.m_btnConnect2.Text = "Connect ->";
            this.m_btnConnect2.UseVisualStyleBackColor = true;
            this.m_btnConnect2.Click += new System.EventHandler(m_btnConnect_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_lblDevice2);
            this.groupBox3.Controls.Add(this.m_txtbxPlotTitle2);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.m_btnDisconnect2);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(311, 242);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(388, 109);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Plot 2";
            // 
            // m_lblDevice2
            // 
            this.m_lblDevice2.AutoSize = true;
            this.m_lblDevice2.Location = new System.Drawing.Point(66, 23);
            this.m_lblDevice2.Name = "m_lblDevice2";
            this.m_lblDevice2.Size = new System.Drawing.Size(30, 12);
            this.m_lblDevice2.TabIndex = 1;
            this.m_lblDevice2.Tag = "2";
            this.m_lblDevice2.Text = "None";
            // 
            // m_txtbxPlotTitle2
            // 
            this.m_txtbxPlotTitle2.Location = new System.Drawing.Point(66, 44);
            this.m_txtbxPlotTitle2.Name = "m_txtbxPlotTitle2";
            this.m_txtbxPlotTitle2.Size = new System.Drawing.Size(311, 22);
            this.m_txtbxPlotTitle2.TabIndex = 3;
            this.m_txtbxPlotTitle2.Tag = "2";
            this.m_txtbxPlotTitle2.TextChanged += new System.EventHandler(m_txtbxPlotTitle_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "Plot Title: ";
            // 
            // m_btnDisconnect2
            // 
            this.m_btnDisconnect2.Enabled = false;
            this.m_btnDisconnect2.Location = new System.Drawing.Point(9, 75);
            this.m_btnDisconnect2.Name = "m_btnDisconnect2";
            this.m_btnDisconnect2.Size = new System.Drawing.Size(75, 23);
            this.m_btnDisconnect2.TabIndex = 4;
            this.m_btnDisconnect2.Tag = "2";
            this.m_btnDisconnect2.Text = "Disconnect";
            this.m_btnDisconnect2.UseVisualStyleBackColor = true;
            this.m_btnDisconnect2.Click += new System.EventHandler(m_btnDisconnect_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "Device: ";
            // 
            // m_btnConnect3
            // 
            this.m_btnConnect3.Location = new System.Drawing.Point(230, 392);
            this.m_btnConnect3.Name = "m_btnConnect3";
            this.m_btnConnect3.Size = new System.Drawing.Size(75, 38);
            this.m_btnConnect3.TabIndex = 8;
            this.m_btnConnect3.Tag = "3";
            this.m_btnConnect3.Text = "Connect ->";
            this.m_btnConnect3.UseVisualStyleBackColor = true;
            this.m_btnConnect3.Click += new System.EventHandler(m_btnConnect_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.m_lblDevice3);
            this.groupBox4.Controls.Add(this.m_txtbxPlotTitle3);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.m_btnDisconnect3);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Location = new System.Drawing.Point(311, 357);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(388, 109);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Plot 3";
            // 
            // m_lblDevice3
            // 
            this.m_lblDevice3.AutoSize = true;
            this.m_lblDevice3.Location = new System.Drawing.Point(66, 23);
            this.m_lblDevice3.Name = "m_lblDevice3";
            this.m_lblDevice3.Size = new System.Drawing.Size(30, 12);
            this.m_lblDevice3.TabIndex = 1;
            this.m_lblDevice3.Tag = "3";
            this.m_lblDevice3.Text = "None";
            // 
            // m_txtbxPlotTitle3
            // 
            this.m_txtbxPlotTitle3.Location = new System.Drawing.Point(66, 44);
            this.m_txtbxPlotTitle3.Name = "m_txtbxPlotTitle3";
            this.m_txtbxPlotTitle3.Size = new System.Drawing.Size(311, 22);
            this.m_txtbxPlotTitle3.TabIndex = 3;
            this.m_txtbxPlotTitle3.Tag = "3";
            this.m_txtbxPlotTitle3.TextChanged += new System.EventHandler(m_txtbxPlotTitle_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "Plot Title: ";
            // 
            // m_btnDisconnect3
            // 
            this.m_btnDisconnect3.Enabled = false;
            this.m_btnDisconnect3.Location = new System.Drawing.Point(9, 75);
            this.m_btnDisconnect3.Name = "m_btnDisconnect3";
            this.m_btnDisconnect3.Size = new System.Drawing.Size(75, 23);
            this.m_btnDisconnect3.TabIndex = 4;
            this.m_btnDisconnect3.Tag = "3";
            this.m_btnDisconnect3.Text = "Disconnect";
            this.m_btnDisconnect3.UseVisualStyleBackColor = true;
            this.m_btnDisconnect3.Click += new System.EventHandler(m_btnDisconnect_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "Device: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Found BLE Devices: ";
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(601, 472);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(98, 29);
            this.m_btnOk.TabIndex = 10;
            this.m_btnOk.Tag = "";
            this.m_btnOk.Text = "Ok";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(m_btnOk_Click);
            // 
            // m_tmrUpdate
            // 
            this.m_tmrUpdate.Enabled = true;
            this.m_tmrUpdate.Interval = 1000;
            this.m_tmrUpdate.Tick += new System.EventHandler(m_tmrUpdate_Tick);
            // 
            // DeviceSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 510);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_btnConnect3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.m_btnConnect2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.m_btnConnect1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.m_btnConnect0);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_lstbxDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DeviceSetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Setup";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox m_lstbxDevices;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblDevice0;
        private System.Windows.Forms.TextBox m_txtbxPlotTitle0;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button m_btnDisconnect0;
        private System.Windows.Forms.Button m_btnConnect0;
        private System.Windows.Forms.Button m_btnConnect1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label m_lblDevice1;
        private System.Windows.Forms.TextBox m_txtbxPlotTitle1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button m_btnDisconnect1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button m_btnConnect2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label m_lblDevice2;
        private System.Windows.Forms.TextBox m_txtbxPlotTitle2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button m_btnDisconnect2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button m_btnConnect3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label m_lblDevice3;
        private System.Windows.Forms.TextBox m_txtbxPlotTitle3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button m_btnDisconnect3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button m_btnOk;
        private System.Windows.Forms.Timer m_tmrUpdate;
    }
}
