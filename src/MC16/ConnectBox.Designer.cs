namespace MC16
{
    partial class ConnectBox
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
            this.labelConnectPhoneNumber = new System.Windows.Forms.Label();
            this.labelConnectPassword = new System.Windows.Forms.Label();
            this.maskedTextBoxConnectPhoneNumber = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxConnectPassword = new System.Windows.Forms.MaskedTextBox();
            this.buttonConnectOK = new System.Windows.Forms.Button();
            this.buttonConnectCancel = new System.Windows.Forms.Button();
            this.labelModemPort = new System.Windows.Forms.Label();
            this.comboBoxModemPort = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelConnectPhoneNumber
            // 
            this.labelConnectPhoneNumber.AutoSize = true;
            this.labelConnectPhoneNumber.Location = new System.Drawing.Point(12, 15);
            this.labelConnectPhoneNumber.Name = "labelConnectPhoneNumber";
            this.labelConnectPhoneNumber.Size = new System.Drawing.Size(78, 13);
            this.labelConnectPhoneNumber.TabIndex = 0;
            this.labelConnectPhoneNumber.Text = "Panel Phone #";
            // 
            // labelConnectPassword
            // 
            this.labelConnectPassword.AutoSize = true;
            this.labelConnectPassword.Location = new System.Drawing.Point(12, 53);
            this.labelConnectPassword.Name = "labelConnectPassword";
            this.labelConnectPassword.Size = new System.Drawing.Size(83, 13);
            this.labelConnectPassword.TabIndex = 1;
            this.labelConnectPassword.Text = "Panel Password";
            // 
            // maskedTextBoxConnectPhoneNumber
            // 
            this.maskedTextBoxConnectPhoneNumber.AllowPromptAsInput = false;
            this.maskedTextBoxConnectPhoneNumber.Location = new System.Drawing.Point(125, 12);
            this.maskedTextBoxConnectPhoneNumber.Mask = "00000000000000000000";
            this.maskedTextBoxConnectPhoneNumber.Name = "maskedTextBoxConnectPhoneNumber";
            this.maskedTextBoxConnectPhoneNumber.PromptChar = ' ';
            this.maskedTextBoxConnectPhoneNumber.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxConnectPhoneNumber.TabIndex = 2;
            this.maskedTextBoxConnectPhoneNumber.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // maskedTextBoxConnectPassword
            // 
            this.maskedTextBoxConnectPassword.AllowPromptAsInput = false;
            this.maskedTextBoxConnectPassword.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedTextBoxConnectPassword.Location = new System.Drawing.Point(125, 50);
            this.maskedTextBoxConnectPassword.Mask = "0000";
            this.maskedTextBoxConnectPassword.Name = "maskedTextBoxConnectPassword";
            this.maskedTextBoxConnectPassword.PromptChar = ' ';
            this.maskedTextBoxConnectPassword.Size = new System.Drawing.Size(100, 20);
            this.maskedTextBoxConnectPassword.TabIndex = 3;
            // 
            // buttonConnectOK
            // 
            this.buttonConnectOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConnectOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonConnectOK.Location = new System.Drawing.Point(165, 128);
            this.buttonConnectOK.Name = "buttonConnectOK";
            this.buttonConnectOK.Size = new System.Drawing.Size(75, 23);
            this.buttonConnectOK.TabIndex = 4;
            this.buttonConnectOK.Text = "Connect";
            this.buttonConnectOK.UseVisualStyleBackColor = true;
            // 
            // buttonConnectCancel
            // 
            this.buttonConnectCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConnectCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonConnectCancel.Location = new System.Drawing.Point(84, 128);
            this.buttonConnectCancel.Name = "buttonConnectCancel";
            this.buttonConnectCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonConnectCancel.TabIndex = 5;
            this.buttonConnectCancel.Text = "Cancel";
            this.buttonConnectCancel.UseVisualStyleBackColor = true;
            // 
            // labelModemPort
            // 
            this.labelModemPort.AutoSize = true;
            this.labelModemPort.Location = new System.Drawing.Point(12, 92);
            this.labelModemPort.Name = "labelModemPort";
            this.labelModemPort.Size = new System.Drawing.Size(64, 13);
            this.labelModemPort.TabIndex = 6;
            this.labelModemPort.Text = "Modem Port";
            // 
            // comboBoxModemPort
            // 
            this.comboBoxModemPort.FormattingEnabled = true;
            this.comboBoxModemPort.Location = new System.Drawing.Point(125, 89);
            this.comboBoxModemPort.Name = "comboBoxModemPort";
            this.comboBoxModemPort.Size = new System.Drawing.Size(100, 21);
            this.comboBoxModemPort.TabIndex = 7;
            // 
            // ConnectBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 163);
            this.Controls.Add(this.comboBoxModemPort);
            this.Controls.Add(this.labelModemPort);
            this.Controls.Add(this.buttonConnectCancel);
            this.Controls.Add(this.buttonConnectOK);
            this.Controls.Add(this.maskedTextBoxConnectPassword);
            this.Controls.Add(this.maskedTextBoxConnectPhoneNumber);
            this.Controls.Add(this.labelConnectPassword);
            this.Controls.Add(this.labelConnectPhoneNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelConnectPhoneNumber;
        private System.Windows.Forms.Label labelConnectPassword;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxConnectPhoneNumber;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxConnectPassword;
        private System.Windows.Forms.Button buttonConnectOK;
        private System.Windows.Forms.Button buttonConnectCancel;
        private System.Windows.Forms.Label labelModemPort;
        private System.Windows.Forms.ComboBox comboBoxModemPort;
    }
}
