namespace STC89C5xProgrammer
{
  public partial class ChipInfo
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
      this.chipTypeText = new System.Windows.Forms.TextBox();
      this.MHzText = new System.Windows.Forms.TextBox();
      this.bootLoaderText = new System.Windows.Forms.TextBox();
      this.highSpeedCheck = new System.Windows.Forms.CheckBox();
      this.bslPinCheck = new System.Windows.Forms.CheckBox();
      this.eepromCheck = new System.Windows.Forms.CheckBox();
      this.highGainCheck = new System.Windows.Forms.CheckBox();
      this.aleCheck = new System.Windows.Forms.CheckBox();
      this.xramCheck = new System.Windows.Forms.CheckBox();
      this.watchdogCheck = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // chipTypeText
      // 
      this.chipTypeText.BackColor = System.Drawing.SystemColors.Window;
      this.chipTypeText.Location = new System.Drawing.Point(169, 12);
      this.chipTypeText.Name = "chipTypeText";
      this.chipTypeText.ReadOnly = true;
      this.chipTypeText.Size = new System.Drawing.Size(256, 20);
      this.chipTypeText.TabIndex = 0;
      this.chipTypeText.Text = "chip type";
      // 
      // MHzText
      // 
      this.MHzText.BackColor = System.Drawing.SystemColors.Window;
      this.MHzText.Location = new System.Drawing.Point(169, 38);
      this.MHzText.Name = "MHzText";
      this.MHzText.ReadOnly = true;
      this.MHzText.Size = new System.Drawing.Size(31, 20);
      this.MHzText.TabIndex = 1;
      this.MHzText.Text = "MHz";
      this.MHzText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // bootLoaderText
      // 
      this.bootLoaderText.BackColor = System.Drawing.SystemColors.Window;
      this.bootLoaderText.Location = new System.Drawing.Point(169, 64);
      this.bootLoaderText.Name = "bootLoaderText";
      this.bootLoaderText.ReadOnly = true;
      this.bootLoaderText.Size = new System.Drawing.Size(31, 20);
      this.bootLoaderText.TabIndex = 2;
      this.bootLoaderText.Text = "bootloader version";
      // 
      // highSpeedCheck
      // 
      this.highSpeedCheck.AutoSize = true;
      this.highSpeedCheck.Enabled = false;
      this.highSpeedCheck.Location = new System.Drawing.Point(169, 90);
      this.highSpeedCheck.Name = "highSpeedCheck";
      this.highSpeedCheck.Size = new System.Drawing.Size(114, 17);
      this.highSpeedCheck.TabIndex = 3;
      this.highSpeedCheck.Text = "Double speed (6T)";
      this.highSpeedCheck.UseVisualStyleBackColor = true;
      // 
      // bslPinCheck
      // 
      this.bslPinCheck.AutoSize = true;
      this.bslPinCheck.Enabled = false;
      this.bslPinCheck.Location = new System.Drawing.Point(169, 113);
      this.bslPinCheck.Name = "bslPinCheck";
      this.bslPinCheck.Size = new System.Drawing.Size(96, 17);
      this.bslPinCheck.TabIndex = 4;
      this.bslPinCheck.Text = "BSL pin detect";
      this.bslPinCheck.UseVisualStyleBackColor = true;
      // 
      // eepromCheck
      // 
      this.eepromCheck.AutoSize = true;
      this.eepromCheck.Enabled = false;
      this.eepromCheck.Location = new System.Drawing.Point(169, 136);
      this.eepromCheck.Name = "eepromCheck";
      this.eepromCheck.Size = new System.Drawing.Size(91, 17);
      this.eepromCheck.TabIndex = 5;
      this.eepromCheck.Text = "Eeprom erase";
      this.eepromCheck.UseVisualStyleBackColor = true;
      // 
      // highGainCheck
      // 
      this.highGainCheck.AutoSize = true;
      this.highGainCheck.Enabled = false;
      this.highGainCheck.Location = new System.Drawing.Point(169, 159);
      this.highGainCheck.Name = "highGainCheck";
      this.highGainCheck.Size = new System.Drawing.Size(100, 17);
      this.highGainCheck.TabIndex = 6;
      this.highGainCheck.Text = "High clock gain";
      this.highGainCheck.UseVisualStyleBackColor = true;
      // 
      // aleCheck
      // 
      this.aleCheck.AutoSize = true;
      this.aleCheck.Enabled = false;
      this.aleCheck.Location = new System.Drawing.Point(169, 182);
      this.aleCheck.Name = "aleCheck";
      this.aleCheck.Size = new System.Drawing.Size(46, 17);
      this.aleCheck.TabIndex = 7;
      this.aleCheck.Text = "ALE";
      this.aleCheck.UseVisualStyleBackColor = true;
      // 
      // xramCheck
      // 
      this.xramCheck.AutoSize = true;
      this.xramCheck.Enabled = false;
      this.xramCheck.Location = new System.Drawing.Point(169, 205);
      this.xramCheck.Name = "xramCheck";
      this.xramCheck.Size = new System.Drawing.Size(57, 17);
      this.xramCheck.TabIndex = 8;
      this.xramCheck.Text = "XRAM";
      this.xramCheck.UseVisualStyleBackColor = true;
      // 
      // watchdogCheck
      // 
      this.watchdogCheck.AutoSize = true;
      this.watchdogCheck.Enabled = false;
      this.watchdogCheck.Location = new System.Drawing.Point(169, 228);
      this.watchdogCheck.Name = "watchdogCheck";
      this.watchdogCheck.Size = new System.Drawing.Size(149, 17);
      this.watchdogCheck.TabIndex = 9;
      this.watchdogCheck.Text = "Watchdog power on reset";
      this.watchdogCheck.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(109, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(54, 13);
      this.label1.TabIndex = 10;
      this.label1.Text = "Chip type:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 41);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(151, 13);
      this.label2.TabIndex = 11;
      this.label2.Text = "Approximate crystal frequency:";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(65, 67);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(98, 13);
      this.label3.TabIndex = 12;
      this.label3.Text = "Bootloader version:";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(76, 91);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(87, 13);
      this.label4.TabIndex = 13;
      this.label4.Text = "Options enabled:";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(206, 41);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(29, 13);
      this.label5.TabIndex = 14;
      this.label5.Text = "MHz";
      // 
      // ChipInfo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(437, 257);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.watchdogCheck);
      this.Controls.Add(this.xramCheck);
      this.Controls.Add(this.aleCheck);
      this.Controls.Add(this.highGainCheck);
      this.Controls.Add(this.eepromCheck);
      this.Controls.Add(this.bslPinCheck);
      this.Controls.Add(this.highSpeedCheck);
      this.Controls.Add(this.bootLoaderText);
      this.Controls.Add(this.MHzText);
      this.Controls.Add(this.chipTypeText);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChipInfo";
      this.Text = "Chip information";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChipInfo_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    private System.Windows.Forms.TextBox chipTypeText;
    private System.Windows.Forms.TextBox MHzText;
    private System.Windows.Forms.TextBox bootLoaderText;
    private System.Windows.Forms.CheckBox highSpeedCheck;
    private System.Windows.Forms.CheckBox bslPinCheck;
    private System.Windows.Forms.CheckBox eepromCheck;
    private System.Windows.Forms.CheckBox highGainCheck;
    private System.Windows.Forms.CheckBox aleCheck;
    private System.Windows.Forms.CheckBox xramCheck;
    private System.Windows.Forms.CheckBox watchdogCheck;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
  }
}
