// Stand-in for System.IO.Ports.SerialPort, compiled into the program only off Windows (see the
// csproj). Mono's own SerialPort never raises DataReceived, and its Open() fails on a
// pseudo-terminal, so this class does the port's work itself: Open sets the line raw at BaudRate
// with stty and opens the device file, a background thread queues what arrives and raises
// DataReceived after each read. It holds only the members the program calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort : Component
    {
        FileStream input, output;
        readonly Queue<byte> received = new Queue<byte>();

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; }
        public bool IsOpen { get { return output != null; } }
        public event SerialDataReceivedEventHandler DataReceived;

        public static string[] GetPortNames()
        {
            return new[] { "ttyS*", "ttyUSB*", "ttyACM*" }.SelectMany(p => Directory.GetFiles("/dev", p)).ToArray();
        }

        public void Open()
        {
            // min 0 time 1: a read returns within 0.1 s, so the reader sees the file closed soon.
            string settings = " raw -echo min 0 time 1 " + BaudRate + " cs" + DataBits
                + (Parity == Parity.None ? " -parenb" : Parity == Parity.Odd ? " parenb parodd" : " parenb -parodd")
                + (StopBits == StopBits.Two ? " cstopb" : " -cstopb");
            Process stty = Process.Start(new ProcessStartInfo("stty", "-F " + PortName + settings) { UseShellExecute = false });
            stty.WaitForExit();
            if (stty.ExitCode != 0) throw new IOException("Cannot set up serial port " + PortName);
            input = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(PortName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            new Thread(ReadLoop) { IsBackground = true }.Start(input);
        }

        // Does not wait for the reader thread: it may be inside DataReceived, waiting for the thread
        // that closes the port. It ends by itself once its file is closed.
        public void Close()
        {
            if (output == null) return;
            input.Dispose();
            output.Dispose();
            output = null;
            lock (received) received.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            lock (output)
            {
                output.Write(buffer, offset, count);
                output.Flush();
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int n = Math.Min(count, received.Count);
                for (int i = 0; i < n; i++) buffer[offset + i] = received.Dequeue();
                return n;
            }
        }

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        void ReadLoop(object file)
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                int n;
                try { n = ((FileStream)file).Read(buffer, 0, buffer.Length); }
                catch (Exception) { return; }   // the port was closed
                if (n == 0) continue;
                lock (received) for (int i = 0; i < n; i++) received.Enqueue(buffer[i]);
                if (DataReceived != null) DataReceived(this, null);
            }
        }
    }
}
