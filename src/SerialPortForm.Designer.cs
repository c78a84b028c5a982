namespace STC89C5xProgrammer
{
    partial class SerialPortForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialPortForm));
            this.txLabel = new System.Windows.Forms.Label();
            this.rxLabel = new System.Windows.Forms.Label();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.SuspendLayout();
            // 
            // txLabel
            // 
            this.txLabel.BackColor = System.Drawing.SystemColors.Window;
            this.txLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txLabel.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txLabel.Location = new System.Drawing.Point(12, 9);
            this.txLabel.Name = "txLabel";
            this.txLabel.Size = new System.Drawing.Size(644, 112);
            this.txLabel.TabIndex = 0;
            this.txLabel.Text = "txLabel";
            // 
            // rxLabel
            // 
            this.rxLabel.BackColor = System.Drawing.SystemColors.Window;
            this.rxLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rxLabel.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rxLabel.Location = new System.Drawing.Point(12, 121);
            this.rxLabel.Name = "rxLabel";
            this.rxLabel.Size = new System.Drawing.Size(644, 112);
            this.rxLabel.TabIndex = 1;
            this.rxLabel.Text = "rxLabel";
            // 
            // serialPort1
            // 
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // SerialPortForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 242);
            this.Controls.Add(this.rxLabel);
            this.Controls.Add(this.txLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SerialPortForm";
            this.Text = "SerialPort";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SerialPortForm_FormClosing);
            this.Resize += new System.EventHandler(this.SerialPortForm_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label txLabel;
        private System.Windows.Forms.Label rxLabel;
        private System.IO.Ports.SerialPort serialPort1;
    }
}
