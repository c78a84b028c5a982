namespace STC89C5xProgrammer
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.comPortComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.filePathLabel = new System.Windows.Forms.Label();
            this.fileContentsText = new System.Windows.Forms.TextBox();
            this.uploadButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.readChipInfoButton = new System.Windows.Forms.Button();
            this.highSpeedCheckBox = new System.Windows.Forms.CheckBox();
            this.reloadFileButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comPortComboBox
            // 
            this.comPortComboBox.FormattingEnabled = true;
            this.comPortComboBox.Location = new System.Drawing.Point(105, 12);
            this.comPortComboBox.Name = "comPortComboBox";
            this.comPortComboBox.Size = new System.Drawing.Size(73, 21);
            this.comPortComboBox.TabIndex = 0;
            this.comPortComboBox.SelectedIndexChanged += new System.EventHandler(this.comPortComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select com port:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Choose hex file:";
            // 
            // filePathLabel
            // 
            this.filePathLabel.BackColor = System.Drawing.SystemColors.Window;
            this.filePathLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.filePathLabel.Location = new System.Drawing.Point(105, 38);
            this.filePathLabel.Name = "filePathLabel";
            this.filePathLabel.Size = new System.Drawing.Size(500, 20);
            this.filePathLabel.TabIndex = 3;
            this.filePathLabel.Text = "click to choose...";
            this.filePathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.filePathLabel.Click += new System.EventHandler(this.filePathLabel_Click);
            // 
            // fileContentsText
            // 
            this.fileContentsText.Location = new System.Drawing.Point(105, 118);
            this.fileContentsText.Multiline = true;
            this.fileContentsText.Name = "fileContentsText";
            this.fileContentsText.ReadOnly = true;
            this.fileContentsText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fileContentsText.Size = new System.Drawing.Size(573, 131);
            this.fileContentsText.TabIndex = 5;
            // 
            // uploadButton
            // 
            this.uploadButton.AutoSize = true;
            this.uploadButton.Location = new System.Drawing.Point(105, 61);
            this.uploadButton.Name = "uploadButton";
            this.uploadButton.Size = new System.Drawing.Size(122, 23);
            this.uploadButton.TabIndex = 12;
            this.uploadButton.Text = "Upload to STC89 chip";
            this.uploadButton.Visible = false;
            this.uploadButton.Click += new System.EventHandler(this.uploadButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(105, 90);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(573, 22);
            this.progressBar1.TabIndex = 9;
            // 
            // instructionsLabel
            // 
            this.instructionsLabel.BackColor = System.Drawing.SystemColors.Window;
            this.instructionsLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.instructionsLabel.Location = new System.Drawing.Point(387, 62);
            this.instructionsLabel.Name = "instructionsLabel";
            this.instructionsLabel.Size = new System.Drawing.Size(291, 22);
            this.instructionsLabel.TabIndex = 10;
            this.instructionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // readChipInfoButton
            // 
            this.readChipInfoButton.AutoSize = true;
            this.readChipInfoButton.Location = new System.Drawing.Point(184, 12);
            this.readChipInfoButton.Name = "readChipInfoButton";
            this.readChipInfoButton.Size = new System.Drawing.Size(88, 23);
            this.readChipInfoButton.TabIndex = 11;
            this.readChipInfoButton.Text = "Read Chip Info";
            this.readChipInfoButton.UseVisualStyleBackColor = true;
            this.readChipInfoButton.Click += new System.EventHandler(this.readChipInfoButton_Click);
            // 
            // highSpeedCheckBox
            // 
            this.highSpeedCheckBox.AutoSize = true;
            this.highSpeedCheckBox.Location = new System.Drawing.Point(233, 65);
            this.highSpeedCheckBox.Name = "highSpeedCheckBox";
            this.highSpeedCheckBox.Size = new System.Drawing.Size(148, 17);
            this.highSpeedCheckBox.TabIndex = 13;
            this.highSpeedCheckBox.Text = "Set high speed (6T) mode";
            this.highSpeedCheckBox.UseVisualStyleBackColor = true;
            this.highSpeedCheckBox.Visible = false;
            this.highSpeedCheckBox.CheckedChanged += new System.EventHandler(this.highSpeedCheckBox_CheckedChanged);
            // 
            // reloadFileButton
            // 
            this.reloadFileButton.AutoSize = true;
            this.reloadFileButton.Location = new System.Drawing.Point(611, 37);
            this.reloadFileButton.Name = "reloadFileButton";
            this.reloadFileButton.Size = new System.Drawing.Size(67, 23);
            this.reloadFileButton.TabIndex = 14;
            this.reloadFileButton.Text = "Reload file";
            this.reloadFileButton.UseVisualStyleBackColor = true;
            this.reloadFileButton.Click += new System.EventHandler(this.reloadFileButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 261);
            this.Controls.Add(this.reloadFileButton);
            this.Controls.Add(this.highSpeedCheckBox);
            this.Controls.Add(this.readChipInfoButton);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.uploadButton);
            this.Controls.Add(this.fileContentsText);
            this.Controls.Add(this.filePathLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comPortComboBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Lindqvist STC89C5x programmer V0.4";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comPortComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label filePathLabel;
        private System.Windows.Forms.TextBox fileContentsText;
        private System.Windows.Forms.Button uploadButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label instructionsLabel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button readChipInfoButton;
        private System.Windows.Forms.CheckBox highSpeedCheckBox;
        private System.Windows.Forms.Button reloadFileButton;
    }
}
