/*
 * Runs a serial-port programming exchange with a target chip and shows the hex of every sent and
 * received byte in two labels. go opens the port, sets mode to 1 and starts a 20 ms timer that
 * sends a single byte until the target answers. DataReceived appends incoming bytes to rxBuffer
 * and hands them to checkTargetInfo while mode is 1, or to checkIfPacketReceived afterwards. Those
 * parsers read target details into parent.ciForm and then either stop or answer each reply from
 * handleReceivedPacket, which finally uploads parent.memory in 128-byte blocks. The timer and
 * receive handlers run off the UI thread, share mode and the buffers under a lock on serialPort1,
 * and reach the labels through Utils.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using System.IO.Ports;

namespace STC89C5xProgrammer
{
    public partial class SerialPortForm : Form
    {
        string txString = "";
        string rxString = "";
        /// <summary>
        /// Next write position in rxBuffer; transmitPacket resets it to 0, so the buffer holds only
        /// the reply to the latest packet.
        /// </summary>
        int rxInIndex;
        byte[] rxBuffer;

        bool displayInfoOnly = true;
        bool setHighSpeedMode;
        /// <summary>
        /// 0 is idle, 1 waits for target info, 3 to 9 step through the set-up replies, 10 and up
        /// count upload replies, and int.MaxValue ends an info-only run. Volatile because the timer
        /// and receive threads both read it.
        /// </summary>
        public volatile int mode;
        /// <summary>
        /// Upload order for 512 bytes of memory: highest is 384, so block 384 goes first, then 0,
        /// 128 and 256; 256 plus 128 equals highest, so next skips to 512, which exceeds highest
        /// and triggers the options packet.
        /// </summary>
        int highestDataPacketAddress, nextDataPacketAddress;

        private Form1 parent;

        private System.Timers.Timer timer;

        /// <summary>
        /// Counts timer sends in mode 1; at 20 ms a tick, 400 tries is about eight seconds before
        /// the run gives up.
        /// </summary>
        volatile int tries;

        public SerialPortForm(Form1 parentForm)
        {
            InitializeComponent();
            parent = parentForm;

            this.Icon = parent.Icon;

            timer = new System.Timers.Timer();
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timerEvent);
            timer.Enabled = false;
            // AutoReset keeps the timer firing until timerEvent stops it.
            timer.AutoReset = true;

            rxBuffer = new byte[32768];
            rxInIndex = 0;

            mode = 0;
        }

        void transmit(byte[] buffer, int offset, int count)
        {
            for (int c = 0; c < count; c++) txString += buffer[c].ToString("X2") + " ";
            Utils.SetControlPropertyValue(this.txLabel, "Text", txString);
            serialPort1.Write(buffer, offset, count);
        }
        /// <summary>
        /// Frames a packet as four fixed header bytes, a length byte (body plus 6), the type, the
        /// body, a checksum and 0x16. The length must fit one byte, so bodies over 249 bytes cannot
        /// be sent.
        /// </summary>
        void transmitPacket(byte messageType, int length, byte[] body)
        {
            byte[] txBuffer = new byte[length + 8];
            txBuffer[0] = 0x46;
            txBuffer[1] = 0xb9;
            txBuffer[2] = 0x6a;
            txBuffer[3] = 0x00;

            txBuffer[4] = (byte)(length + 6);
            txBuffer[5] = messageType;

            for (int c = 0; c < length; c++) txBuffer[6 + c] = body[c];

            // Checksum starts at 1 and sums, mod 256, every byte before it; an empty 0x80 packet
            // gives 495 + 1 = 496, stored as 0xF0.
            byte checksum = 0x01;
            for (int c = 0; c < length + 6; c++) checksum += txBuffer[c];
            
            txBuffer[6 + length] = checksum;
            txBuffer[7 + length] = 0x16;
            
            txString += "\n";
            rxString += "\n";
            // Resetting here makes checkIfPacketReceived find the reply header at index 0.
            rxInIndex = 0;

            transmit(txBuffer, 0, length + 8);
        }

        void checkTargetInfo()
        {
            int startField = -1;

            // The info reply's four-byte start pattern is searched anywhere in the buffer, since
            // other bytes may come before it.
            for (int c = 0; c < rxInIndex - 3; c++)
            {
                if (rxBuffer[c] == 0x68 && rxBuffer[c + 1] == 0x00 && (rxBuffer[c + 2] == 0x3a || rxBuffer[c + 2] == 0x3b) && rxBuffer[c + 3] == 0x00)
                {
                    startField = c;
                    break;
                }
            }
            if (startField < 0) return;

            // Called on every received chunk, so it returns quietly until the last byte is 0x16
            // and at least 26 bytes follow the start.
            if (rxBuffer[rxInIndex - 1] != 0x16 || startField + 25 >= rxInIndex) return;

            // Sums eight big-endian 16-bit counts at offsets 4 to 19.
            int xtalCount = 0;
            for (int c = startField + 4; c < startField + 20; c += 2)
            {
                xtalCount += rxBuffer[c] * 256 + rxBuffer[c + 1];
            }

            bool doubleSpeed = (rxBuffer[startField + 22] & 1) == 0;
            double divisor = doubleSpeed ? 9.3056 : 4.6258;
            // With bit 0 of the options byte clear, a count of 11632 at 9600 baud gives 11632 ×
            // 9600 / 9.3056 = 12,000,000 Hz.
            int Hz = (int)((double)xtalCount * serialPort1.BaudRate / divisor);

            parent.ciForm.crystalMHz = Hz / 1.0e6;
            parent.ciForm.bslVersion = rxBuffer[startField + 20] * 256 + rxBuffer[startField + 21];
            parent.ciForm.optionsByte = rxBuffer[startField + 22];
            parent.ciForm.magic = rxBuffer[startField + 23] * 256 + rxBuffer[startField + 24];
            parent.ciForm.update();

            // Unlike packet checksums, this one starts at 0 and begins at the start pattern rather
            // than the header.
            byte checksum = 0;
            for (int c = startField; c < rxInIndex - 2; c++) checksum += rxBuffer[c];
            if (checksum != rxBuffer[rxInIndex - 2])
            {
                rxString += "\nProblem - bad checksum on Target info";
                Utils.SetControlPropertyValue(this.rxLabel, "Text", rxString);
                mode = 0;
                return;
            }

            if (displayInfoOnly) mode = int.MaxValue;
            else
            {
                // Now switch modes
                mode = 3;
                // Mode 3 then waits for the 0x8f reply to this baud packet.
                byte[] txBuffer = createBaudData(doubleSpeed, Hz, serialPort1.BaudRate);
                transmitPacket(0x8f, 6, txBuffer);
            }
        }

        void handleReceivedPacket(byte messageType, int length, byte[] body)
        {
            rxString += "\nmessageType " + messageType.ToString("X2") + " length " + length.ToString();
            Utils.SetControlPropertyValue(this.rxLabel, "Text", rxString);

            switch (messageType)
            {
                // Each type-0x80 reply moves the run on. From mode 5, replies bump mode to 6, 7, 8
                // and 9, so five empty 0x80 packets go out before 0x84 is sent at mode 9.
                case 0x80:
                    if (mode < 9)
                    {
                        mode++;
                        transmitPacket(0x80, 0, new byte[0]);
                    }
                    else if (mode == 9)
                    {
                        mode = 10;
                        highestDataPacketAddress = parent.memory.Length - 128;
                        nextDataPacketAddress = highestDataPacketAddress;
                        byte[] algoChoice = new byte[1] { 2 };
                        transmitPacket(0x84, 1, algoChoice);
                    }
                    else if (mode >= 10)
                    {
                        mode++;
                        // Send next data packet.
                        if (nextDataPacketAddress > highestDataPacketAddress)
                        {
                            byte[] bOptions = new byte[] { 0x00, 0xff, 0xff, 0xff };
                            // Keeps all option bits but bit 0, which is cleared to request high
                            // speed and set otherwise.
                            bOptions[0] = (byte)((parent.ciForm.optionsByte & 0xfe) | (setHighSpeedMode ? 0 : 1));
                            transmitPacket(0x8d, 4, bOptions);                    
                        }
                        else
                        {
                            // Block layout: two zero bytes, big-endian address, a zero byte, the
                            // block length 128, then 128 bytes of memory.
                            byte[] bUpload = new byte[134];
                            bUpload[0] = 0;
                            bUpload[1] = 0;
                            bUpload[2] = (byte)(nextDataPacketAddress>>8);
                            bUpload[3] = (byte)(nextDataPacketAddress & 0xff);
                            bUpload[4] = 0;
                            bUpload[5] = 128;
                            for (int c = 0; c < 128; c++) bUpload[6 + c] = parent.memory[nextDataPacketAddress + c];
                            transmitPacket(0x00, 134, bUpload);
                        }
                        if (nextDataPacketAddress == highestDataPacketAddress)
                        {
                            // With memory of exactly 128 bytes, the only block is at 0, so next
                            // moves past it and the options packet follows.
                            if (highestDataPacketAddress == 0) nextDataPacketAddress += 128;
                            else nextDataPacketAddress = 0;
                        }
                        else
                        {
                            nextDataPacketAddress += 128;
                            if (nextDataPacketAddress == highestDataPacketAddress) nextDataPacketAddress += 128;
                        }
                    }
                    break;
                case 0x8d:
                    transmitPacket(0x82, 0, new byte[0]);
                    break;
                case 0x8e:
                    mode = 5;
                    transmitPacket(0x80, 0, new byte[0]);
                    break;
                // Echoes the first five body bytes of the 0x8f reply back as a 0x8e packet.
                case 0x8f:
                    mode = 4;
                    transmitPacket(0x8e, 5, body);
                    break;
            }
            return;
        }

        void checkIfPacketReceived()
        {
            // Waits until at least 8 bytes have arrived, the last is 0x16, and the length byte
            // equals the count minus checksum and terminator; an empty-body reply is 8 bytes with
            // length byte 6.
            if (rxInIndex < 8 || rxBuffer[rxInIndex - 1] != 0x16 || rxBuffer[4] != rxInIndex - 2) return;
            if (rxBuffer[0] != 0x46 || rxBuffer[1] != 0xb9 || rxBuffer[2] != 0x68)
            {
                rxString += "\nProblem - received packet did not begin with 46 B9 68";
                Utils.SetControlPropertyValue(this.rxLabel, "Text", rxString);
                mode = 0;
                return;
            }

            byte checksum = 0x01;
            for (int c = 0; c < rxInIndex - 2; c++) checksum += rxBuffer[c];
            if (checksum != rxBuffer[rxInIndex - 2])
            {
                rxString += "\nProblem - bad checksum on received packet";
                Utils.SetControlPropertyValue(this.rxLabel, "Text", rxString);
                mode = 0;
                return;
            }

            // The body is the length byte minus 6 bytes, starting after the type byte at offset 6.
            byte[] bBody = new byte[rxBuffer[4] - 6];
            for (int c = 0; c < rxBuffer[4] - 6; c++) bBody[c] = rxBuffer[6 + c];
            handleReceivedPacket(rxBuffer[5], rxBuffer[4] - 6, bBody);
        }

        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The timer sends on another thread, so both handlers take the port in turn.
            lock (serialPort1)
            {
                int count = serialPort1.BytesToRead;
                serialPort1.Read(rxBuffer, rxInIndex, count);
                for (int c = 0; c < count; c++) rxString += rxBuffer[rxInIndex++].ToString("X2") + " ";
                Utils.SetControlPropertyValue(this.rxLabel, "Text", rxString);

                // Mode 1 expects the unframed info reply; every later mode expects framed packets.
                if (mode == 1) checkTargetInfo();
                else checkIfPacketReceived();
            }
        }

        private void timerEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            byte[] txBuffer = new byte[1];
            lock (serialPort1)
            {
                switch (mode)
                {
                    case 1:
                        // After 400 tries mode drops to 0, and the next tick reaches the default
                        // case and stops the timer.
                        if (++tries > 400) mode = 0;
                        txBuffer[0] = 0x7f;
                        transmit(txBuffer, 0, 1);
                        break;

                    // Once checkTargetInfo or a failure changes mode away from 1, the next tick
                    // stops the timer.
                    default:
                        timer.Stop();
                        break;
                }
            }
        }

        byte[] createBaudData(bool highSpeed, int Hz, int baud)
        {
            byte[] b = new byte[6];

            double mul = highSpeed ? 16.0 : 32.0;
            // For 12,000,000 Hz at 9600 baud with mul 16: 12e6 / 153600 = 78.125, so scaler is
            // (int)(65458.375) = 65458, 0xFFB2.
            int scaler = (int)(65536.0 - (Hz / (baud * mul)) + 0.5);

            b[0] = (byte)(scaler / 256);
            b[1] = (byte)(scaler & 0xff);
            // With scaler 0xFFB2, b2 is 255 − 0xFF = 0 and b3 is 2 × (256 − 178) = 156.
            b[2] = (byte)(255 - b[0]);
            b[3] = (byte)((2 * (256 - b[1])) & 0xff);
            b[4] = (byte)(0x80 | 0x20);
            byte fosc = 0x80;
            // Clock bands: under 5 MHz 0x83, under 10 MHz 0x82, under 20 MHz 0x81, otherwise 0x80.
            if (Hz < 5000000) fosc = 0x83;
            else if (Hz < 10000000) fosc = 0x82;
            else if (Hz < 20000000) fosc = 0x81;
            b[5] = fosc;
            return b;
        }

        public void go(string portName, int baud, bool uploadProgram, bool setHighSpeed)
        {
            // Ignores a new request while a run holds mode nonzero.
            if (mode != 0) return;

            this.displayInfoOnly = !uploadProgram;
            this.setHighSpeedMode = setHighSpeed;

            this.txLabel.Text = "";
            this.rxLabel.Text = "";

            if (serialPort1.IsOpen) serialPort1.Close();
            serialPort1.PortName = portName;
            serialPort1.BaudRate = baud;
            serialPort1.DataBits = 8;
            serialPort1.Parity = System.IO.Ports.Parity.None;
            serialPort1.StopBits = System.IO.Ports.StopBits.One;
            // If Open throws, mode is still 0, so go can be called again.
            serialPort1.Open();

            rxInIndex = 0;
            txString = rxString = "";

            this.txLabel.Text = "";
            this.rxLabel.Text = "";

            // Setting mode before enabling the timer makes its first tick send the single byte.
            mode = 1;
            tries = 0;

            timer.Interval = 20.0;
            timer.Enabled = true;
        }

        private void SerialPortForm_Resize(object sender, EventArgs e)
        {
            if (this.Width > 80)
            {
                txLabel.Width = this.Width - 40;
                rxLabel.Width = this.Width - 40;
            }
            else
            {
                txLabel.Width = 40;
                rxLabel.Width = 40;
            }

            if (this.Height > 137)
            {
                // Splits the height minus 57 evenly; a height of 337 gives each label 140.
                txLabel.Height = (this.Height - 57) / 2;
                rxLabel.Height = (this.Height - 57) / 2;
            }
            else
            {
                txLabel.Height = 40;
                rxLabel.Height = 40;
            }

            // Stacks rxLabel directly under txLabel after the heights change.
            rxLabel.Top = txLabel.Top + txLabel.Height;
        }

        private void SerialPortForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer.Stop();
            timer.Dispose();

            if (serialPort1.IsOpen)
            {
                // Closing the port on another thread keeps the UI thread out of Close while a
                // DataReceived handler may be waiting in Invoke on the UI thread. NowClose then
                // closes the form again, and with the port shut the close goes through.
                e.Cancel = true;
                System.Threading.Thread t = new System.Threading.Thread(CloseSerialOnExit);
                t.Start();
            }
        }
        private void CloseSerialOnExit()
        {
            try
            {
                serialPort1.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            try
            {
                // InvalidOperationException is ignored when the form can no longer take invoked
                // calls.
                this.Invoke(new EventHandler(NowClose));
            }
            catch (InvalidOperationException) { }
        }
        private void NowClose(object sender, EventArgs e)
        {
            Close();
        }
    }

    internal class Utils
    {
        private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);

        public static void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            // Off the UI thread, the method calls itself through Invoke so the else branch runs on
            // the UI thread; if Invoke throws InvalidOperationException, the update is dropped.
            if (oControl.InvokeRequired)
            {
                try
                {
                    SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);
                    oControl.Invoke(d, new object[] { oControl, propName, propValue });
                }
                catch (InvalidOperationException) { }
            }
            else
            {
                Type t = oControl.GetType();
                System.Reflection.PropertyInfo[] props = t.GetProperties();

                foreach (System.Reflection.PropertyInfo p in props)
                {
                    // Sets every public property whose name matches ignoring case.
                    if (p.Name.ToUpper() == propName.ToUpper()) p.SetValue(oControl, propValue, null);
                }
            }
        }
    }
}
