namespace Garviza.Communication.Test {
    partial class TstGarvizaDLL_TCPIP {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TstGarvizaDLL_TCPIP));
            this.btExit = new System.Windows.Forms.Button();
            this.gbCommunication = new System.Windows.Forms.GroupBox();
            this.cbMessage = new System.Windows.Forms.ComboBox();
            this.txParameter = new System.Windows.Forms.TextBox();
            this.lbParameter = new System.Windows.Forms.Label();
            this.txMessage = new System.Windows.Forms.TextBox();
            this.lbMessage = new System.Windows.Forms.Label();
            this.btClean = new System.Windows.Forms.Button();
            this.btSend = new System.Windows.Forms.Button();
            this.lbHost = new System.Windows.Forms.Label();
            this.lbPort = new System.Windows.Forms.Label();
            this.btCreate = new System.Windows.Forms.Button();
            this.txHost = new System.Windows.Forms.TextBox();
            this.txPort = new System.Windows.Forms.TextBox();
            this.gbCommunication.SuspendLayout();
            this.SuspendLayout();
            // 
            // btExit
            // 
            this.btExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btExit.Location = new System.Drawing.Point(418, 334);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(70, 25);
            this.btExit.TabIndex = 4;
            this.btExit.Text = "Exit";
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // gbCommunication
            // 
            this.gbCommunication.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCommunication.Controls.Add(this.cbMessage);
            this.gbCommunication.Controls.Add(this.txParameter);
            this.gbCommunication.Controls.Add(this.lbParameter);
            this.gbCommunication.Controls.Add(this.txMessage);
            this.gbCommunication.Controls.Add(this.lbMessage);
            this.gbCommunication.Controls.Add(this.btClean);
            this.gbCommunication.Controls.Add(this.btSend);
            this.gbCommunication.Location = new System.Drawing.Point(12, 47);
            this.gbCommunication.Name = "gbCommunication";
            this.gbCommunication.Size = new System.Drawing.Size(910, 275);
            this.gbCommunication.TabIndex = 3;
            this.gbCommunication.TabStop = false;
            this.gbCommunication.Text = "Communiction";
            // 
            // cbMessage
            // 
            this.cbMessage.FormattingEnabled = true;
            this.cbMessage.Location = new System.Drawing.Point(6, 27);
            this.cbMessage.Name = "cbMessage";
            this.cbMessage.Size = new System.Drawing.Size(172, 21);
            this.cbMessage.TabIndex = 3;
            this.cbMessage.SelectedIndexChanged += new System.EventHandler(this.cbMessage_SelectedIndexChanged);
            // 
            // txParameter
            // 
            this.txParameter.Location = new System.Drawing.Point(217, 27);
            this.txParameter.Name = "txParameter";
            this.txParameter.Size = new System.Drawing.Size(122, 20);
            this.txParameter.TabIndex = 7;
            // 
            // lbParameter
            // 
            this.lbParameter.AutoSize = true;
            this.lbParameter.Location = new System.Drawing.Point(214, 12);
            this.lbParameter.Name = "lbParameter";
            this.lbParameter.Size = new System.Drawing.Size(60, 13);
            this.lbParameter.TabIndex = 6;
            this.lbParameter.Text = "Parameters";
            // 
            // txMessage
            // 
            this.txMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txMessage.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txMessage.Location = new System.Drawing.Point(6, 51);
            this.txMessage.Multiline = true;
            this.txMessage.Name = "txMessage";
            this.txMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txMessage.Size = new System.Drawing.Size(898, 218);
            this.txMessage.TabIndex = 10;
            this.txMessage.WordWrap = false;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(3, 12);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(81, 13);
            this.lbMessage.TabIndex = 5;
            this.lbMessage.Text = "Message Send:";
            // 
            // btClean
            // 
            this.btClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClean.Location = new System.Drawing.Point(834, 24);
            this.btClean.Name = "btClean";
            this.btClean.Size = new System.Drawing.Size(70, 25);
            this.btClean.TabIndex = 9;
            this.btClean.Text = "Clean";
            this.btClean.UseVisualStyleBackColor = true;
            this.btClean.Click += new System.EventHandler(this.btClean_Click);
            // 
            // btSend
            // 
            this.btSend.Location = new System.Drawing.Point(393, 24);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(70, 25);
            this.btSend.TabIndex = 4;
            this.btSend.Text = "Send";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // lbHost
            // 
            this.lbHost.AutoSize = true;
            this.lbHost.Location = new System.Drawing.Point(9, 16);
            this.lbHost.Name = "lbHost";
            this.lbHost.Size = new System.Drawing.Size(32, 13);
            this.lbHost.TabIndex = 5;
            this.lbHost.Text = "Host:";
            // 
            // lbPort
            // 
            this.lbPort.AutoSize = true;
            this.lbPort.Location = new System.Drawing.Point(254, 16);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(29, 13);
            this.lbPort.TabIndex = 6;
            this.lbPort.Text = "Port:";
            // 
            // btCreate
            // 
            this.btCreate.Location = new System.Drawing.Point(372, 10);
            this.btCreate.Name = "btCreate";
            this.btCreate.Size = new System.Drawing.Size(70, 25);
            this.btCreate.TabIndex = 2;
            this.btCreate.Text = "Open";
            this.btCreate.UseVisualStyleBackColor = true;
            this.btCreate.Click += new System.EventHandler(this.btCreate_Click);
            // 
            // txHost
            // 
            this.txHost.Location = new System.Drawing.Point(47, 13);
            this.txHost.Name = "txHost";
            this.txHost.Size = new System.Drawing.Size(192, 20);
            this.txHost.TabIndex = 7;
            this.txHost.Text = "http://station-host.example";
            // 
            // txPort
            // 
            this.txPort.Location = new System.Drawing.Point(289, 13);
            this.txPort.Name = "txPort";
            this.txPort.Size = new System.Drawing.Size(48, 20);
            this.txPort.TabIndex = 7;
            this.txPort.Text = Garviza.Communication.Test.TstGarvizaDLL_TCPIP.K_Port;
            // 
            // TstGarvizaDLL_TCPIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 371);
            this.Controls.Add(this.txPort);
            this.Controls.Add(this.txHost);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.lbHost);
            this.Controls.Add(this.gbCommunication);
            this.Controls.Add(this.btCreate);
            this.Controls.Add(this.btExit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(950, 410);
            this.Name = Garviza.Communication.Test.TstGarvizaDLL_TCPIP.K_Name;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Teste de Comunicação Garviza";
            this.gbCommunication.ResumeLayout(false);
            this.gbCommunication.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.GroupBox gbCommunication;
        private System.Windows.Forms.TextBox txMessage;
        private System.Windows.Forms.Label lbHost;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Button btCreate;
        private System.Windows.Forms.Button btSend;
        private System.Windows.Forms.Button btClean;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.ComboBox cbMessage;
        private System.Windows.Forms.TextBox txHost;
        private System.Windows.Forms.TextBox txPort;
        private System.Windows.Forms.TextBox txParameter;
        private System.Windows.Forms.Label lbParameter;
    }
}
