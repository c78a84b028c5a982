/*
 * Loads an Intel hex file, checks it and turns it into a byte image in memory. It saves the chosen
 * port, file path and speed flag to application settings straight away. The upload and read
 * buttons set up the progress bar, show ChipInfo and start SerialPortForm.go. timer1 then reads
 * sForm.mode on each tick: the value is the progress, int.MaxValue means an error, and reaching
 * the bar maximum means the upload is done. Form1_Load must run first, because it creates sForm
 * and ciForm, which every button handler and timer tick uses.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;

namespace STC89C5xProgrammer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Stays null until a load succeeds, and its length is always a multiple of 128. A later
        /// load that fails keeps the old image, because this field is only assigned once both
        /// passes finish.
        /// </summary>
        public byte[] memory;
        string fileName = "";
        public ChipInfo ciForm;
        SerialPortForm sForm;
        /// <summary>
        /// Zero means the timer has not ticked since the last button press. After the first tick it
        /// is at least 1, and once the upload has finished it counts ticks until the controls
        /// reset.
        /// </summary>
        int timerCount;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            comPortComboBox.Items.AddRange(SerialPort.GetPortNames());
            // FindStringExact returns -1 when the saved port is not present, so nothing is
            // selected.
            comPortComboBox.SelectedIndex = comPortComboBox.FindStringExact(Properties.Settings.Default.comPort);
            fileName = Properties.Settings.Default.fileName;
            highSpeedCheckBox.Checked = Properties.Settings.Default.highSpeed;
            if (fileName.Length > 0)
            {
                filePathLabel.Text = fileName;
                // loadFile only touches this form's controls, so it can run before sForm and
                // ciForm exist.
                loadFile();
            }
            sForm = new SerialPortForm(this);
            ciForm = new ChipInfo(this);
        }

        private void comPortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.comPort = comPortComboBox.Text;
            Properties.Settings.Default.Save();
        }

        private void filePathLabel_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = fileName;
            openFileDialog1.Filter = "Hex files (*.hex)|*.hex|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            DialogResult r = openFileDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                fileName = openFileDialog1.FileName;
                filePathLabel.Text = fileName;
                Properties.Settings.Default.fileName = fileName;
                Properties.Settings.Default.Save();
                loadFile();
            }
        }

        private void loadFile()
        {
            uploadButton.Visible = false;
            highSpeedCheckBox.Visible = false;

            // Clear everything if no file name
            if (fileName.Length == 0)
            {
                MessageBox.Show("Please choose a file to load", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                fileContentsText.Text = "";
                return;
            }

            // Check extension
            if (Path.GetExtension(fileName).ToLower() != ".hex")
            {
                MessageBox.Show("Please choose a hex file (extension .hex)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                fileContentsText.Text = "";
                return;
            }

            // Open the file
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                fileContentsText.Text = "";
                return;
            }
            // The text box's Lines are the input for both passes below, so what is shown is
            // exactly what gets parsed. A file that cannot be opened just clears the box, with no
            // message.
            fileContentsText.Text = sr.ReadToEnd();
            sr.Close();

            // Check for potential hex file errors: lines that are too short, don't start with a colon,
            // contain non-hex characters, bad checksum, not I8HEX, etc
            int lineNum=0;
            int maxAddress=0;
            foreach (string s in fileContentsText.Lines)
            {
                lineNum++;
                if (s.Length == 0) continue;
                // Eleven characters is the shortest possible record: colon, count, address, type
                // and checksum, with no data bytes.
                if (s.Length < 11)
                {
                    MessageBox.Show("Line " + lineNum.ToString() + " of file is too short", "Hex file format error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (s[0] != ':')
                {
                    MessageBox.Show("Line " + lineNum.ToString() + " of file does not start with a colon", "Hex file format error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Only uppercase hex digits pass, so a file written in lowercase is rejected here.
                foreach (char c in s.Substring(1))
                    if (!(c >= '0' && c <= '9' || c >= 'A' && c <= 'F'))
                    {
                        MessageBox.Show("Line " + lineNum.ToString() + " of file contains non-hex character(s)", "Hex file format error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                byte checksum=0;
                // Adds every byte after the colon, including the checksum, and lets the byte sum
                // wrap. A valid record adds up to zero: for ":00000001FF", 00+00+00+01+FF = 0x100,
                // which wraps to 0. If the length is odd, the last character is left out here, and
                // the length check below catches it.
                for (int i=1; i<s.Length-1; i+=2)
                    checksum += Convert.ToByte(s.Substring(i,2),16);
                if (checksum != 0)
                {
                    MessageBox.Show("Line " + lineNum.ToString() + " of file has bad checksum", "Hex file format error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                int byteCount = Convert.ToByte(s.Substring(1,2),16);
                // For example, 16 data bytes need 2*16+11 = 43 characters.
                if (s.Length != 2*byteCount+11)
                {
                    MessageBox.Show("Line " + lineNum.ToString() + " of file is wrong length for byte count", "Hex file format error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                int recordType = Convert.ToByte(s.Substring(7,2),16);
                // Only type 00 (data) and type 01 (end of file) are accepted.
                if (recordType > 1)
                {
                    MessageBox.Show("Line " + lineNum.ToString() + " of file has record type " + recordType.ToString(), "Hex file is not a I8HEX file", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (recordType==0)
                {
                    int address = Convert.ToInt32(s.Substring(3, 4), 16);
                    // maxAddress is the last byte written. A 16-byte record at 0x0100 makes it
                    // 0x010F.
                    if (address + byteCount - 1 > maxAddress)
                        maxAddress = address + byteCount - 1;
                }
            }

            // Store what's in the file, up to the next 128-byte boundary, as an array of bytes in memory
            byte[] mem = new byte[128 * ((maxAddress+128)/128)];
            // The size above rounds up to a whole block. maxAddress 271 gives (271+128)/128 = 3
            // blocks, or 384 bytes. A file with no data records still gets 128 bytes, and bytes
            // that no record writes stay zero. This second pass trusts the first pass and reads
            // only the data records.
            foreach (string s in fileContentsText.Lines)
            {
                if (s.Length == 0) continue;
                if (Convert.ToByte(s.Substring(7, 2), 16) == 0)
                {
                    int byteCount = Convert.ToByte(s.Substring(1, 2), 16);
                    int address = Convert.ToInt32(s.Substring(3, 4), 16);
                    for (int i = 0; i < byteCount; i++)
                        mem[address + i] = Convert.ToByte(s.Substring(9 + 2 * i, 2), 16);
                }
            }
            memory = mem;

            // If the last used com port is here, reveal upload button
            foreach (string s in comPortComboBox.Items)
                if (s == Properties.Settings.Default.comPort)
                {
                    // The controls show when the saved port setting matches a listed port, not
                    // when a port is selected in the combo box.
                    uploadButton.Visible = true;
                    highSpeedCheckBox.Visible = true;
                }
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Each width follows the form width minus a fixed margin and never goes below 37. For
            // example, at Width 700 the text box and progress bar are 567 wide.
            if (Width > 170) { fileContentsText.Width = Width - 133; progressBar1.Width = Width - 133; }
            else { fileContentsText.Width = 37; progressBar1.Width = 37; }
            if (Width > 243) { filePathLabel.Width = Width - 206; }
            else { filePathLabel.Width = 37; }
            // Keeps the reload button just to the right of the path label, whose left edge is at
            // 105.
            reloadFileButton.Left = filePathLabel.Width + 111;
            if (Width > 452) { instructionsLabel.Width = Width - 415; }
            else { instructionsLabel.Width = 37; }
            if (Height > 218) { fileContentsText.Height = Height - 169; }
            else { fileContentsText.Height = 49; }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // sForm owns and updates mode. This method only reads it, except when it resets it to
            // 0.
            int mode = sForm.mode;
            if (mode == int.MaxValue)
            {   // If there were errors
                sForm.mode = 0; mode = 0;   // reset mode so serial port is open
                instructionsLabel.Visible = false;
                uploadButton.Visible = true;
                highSpeedCheckBox.Visible = true;
                progressBar1.Value = 0;
                timer1.Enabled = false;
                return;
            }
            // Clamped because setting ProgressBar.Value above Maximum throws.
            if (mode > progressBar1.Maximum) mode = progressBar1.Maximum;
            // After the first tick, a mode still at 0 means the serial side never started, so the
            // controls come back and polling stops.
            if (timerCount != 0 && mode == 0)
            {   // If, after a while, there is still no progress at all
                instructionsLabel.Visible = false;
                uploadButton.Visible = true;
                highSpeedCheckBox.Visible = true;
                timer1.Enabled = false;
            }
            else if (mode == progressBar1.Maximum)
            {   // At end of upload
                // timerCount starts at 1 here. With the default 100 ms interval, the message
                // appears after about 2.5 s and the controls reset after about 6 s.
                if (++timerCount > 60)
                {
                    sForm.mode = 0; mode = 0;   // reset mode so serial port is open
                    instructionsLabel.Visible = false;
                    uploadButton.Visible = true;
                    highSpeedCheckBox.Visible = true;
                    timer1.Enabled = false;
                }
                else if (timerCount > 25)
                {
                    instructionsLabel.Text = "Programming complete!";
                }
            }
            else if (mode > 1)
            {   // If some progress
                instructionsLabel.Text = "Connected!  Uploading to target chip...";
            }
            progressBar1.Value = mode;
            // This marks that the first tick has happened, so the no-progress check above is used
            // from the next tick on.
            if (timerCount == 0) timerCount = 1;
        }

        private void uploadButton_Click(object sender, EventArgs e)
        {
            // Places the serial form below this window without showing it. The read button does
            // show it.
            sForm.Top = Top + Height; sForm.Left = Left; sForm.Width = Width;
            instructionsLabel.Text = "Apply power to target chip now!";
            instructionsLabel.Visible = true;
            uploadButton.Visible = false;
            highSpeedCheckBox.Visible = false;
            timerCount = 0;
            timer1.Enabled = true;
            // One step for each 128-byte block plus 11 more, so a 384-byte image gives a maximum
            // of 14. This needs memory to be loaded.
            progressBar1.Maximum = memory.Length / 128 + 11;
            ciForm.Show(); ciForm.Top = Top; ciForm.Left = Left + Width;
            ciForm.clear();
            // The third argument is true for an upload and false for the chip-info read below.
            // Both use 9600 and the checkbox state.
            sForm.go(comPortComboBox.Text, 9600, true, highSpeedCheckBox.Checked);
        }

        private void readChipInfoButton_Click(object sender, EventArgs e)
        {
            sForm.Show(); sForm.Top = Top + Height; sForm.Left = Left; sForm.Width = Width;
            instructionsLabel.Text = "Apply power to target chip now!";
            instructionsLabel.Visible = true;
            uploadButton.Visible = false;
            highSpeedCheckBox.Visible = false;
            timerCount = 0;
            timer1.Enabled = true;
            // With no file loaded, the bar uses only the 11 fixed steps.
            if (memory != null)
                progressBar1.Maximum = memory.Length / 128 + 11;
            else
                progressBar1.Maximum = 11;
            ciForm.Show(); ciForm.Top = Top; ciForm.Left = Left + Width;
            ciForm.clear();
            sForm.go(comPortComboBox.Text, 9600, false, highSpeedCheckBox.Checked);
        }

        private void highSpeedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Saved on every change, so the setting is restored by Form1_Load.
            Properties.Settings.Default.highSpeed = highSpeedCheckBox.Checked;
            Properties.Settings.Default.Save();
        }

        private void reloadFileButton_Click(object sender, EventArgs e)
        {
            // Reads the same path again, so changes made to the file on disk since the last load
            // are picked up.
            loadFile();
        }
    }
}
