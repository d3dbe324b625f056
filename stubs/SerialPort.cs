// Stand-in: System.IO.Ports.SerialPort for this build under Mono, whose own port never raises DataReceived,
// throws from the ReceivedBytesThreshold setter and fails to open a pty. Only the members the program calls.
// It reads and writes the port's device file (a tty, e.g. the logger stand-in's pty link) through libc;
// while the port is open one reader thread raises DataReceived for each batch of bytes that arrives.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort
    {
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern int read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc")] static extern int tcflush(int fd, int queue);

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd { public int fd; public short events; public short revents; }

        const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1, TCIFLUSH = 0, TCOFLUSH = 1;

        private readonly string portName;
        private readonly List<byte> received = new List<byte>();
        private int fd = -1;
        private Thread reader;

        public event SerialDataReceivedEventHandler DataReceived;

        public SerialPort(string portName)
        {
            this.portName = portName;
        }

        public bool IsOpen { get { return fd >= 0; } }

        /// <summary>
        /// Only stored; no DTR signal is set, unlike .NET, where setting it changes the DTR line.
        /// </summary>
        public bool DtrEnable { get; set; }

        /// <summary>
        /// Stored but ignored: DataReceived fires for every batch read, whereas .NET raises it only
        /// once this many bytes are waiting.
        /// </summary>
        public int ReceivedBytesThreshold { get; set; }

        public int BytesToRead { get { lock (received) { return received.Count; } } }

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("The port is already open.");
            int handle = open(portName, O_RDWR | O_NOCTTY);
            if (handle < 0) throw new IOException("Cannot open " + portName + " (errno " + Marshal.GetLastWin32Error() + ").");
            fd = handle;
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start(handle);
        }

        public void Close()
        {
            if (!IsOpen) return;
            int handle = fd;
            fd = -1;
            reader.Join();
            close(handle);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            byte[] data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            if (write(fd, data, (IntPtr)count) != count)
                throw new IOException("Write to " + portName + " failed (errno " + Marshal.GetLastWin32Error() + ").");
        }

        /// <summary>
        /// Returns 0 at once when nothing is buffered, unlike .NET, which blocks until a byte
        /// arrives or ReadTimeout passes.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int n = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, n);
                received.RemoveRange(0, n);
                return n;
            }
        }

        /// <summary>
        /// No open check, unlike .NET, which throws InvalidOperationException on a closed port.
        /// </summary>
        public void DiscardInBuffer()
        {
            tcflush(fd, TCIFLUSH);
            lock (received) { received.Clear(); }
        }

        public void DiscardOutBuffer()
        {
            tcflush(fd, TCOFLUSH);
        }

        private void ReadLoop(object handle)
        {
            PollFd p = new PollFd { fd = (int)handle, events = POLLIN };
            byte[] buf = new byte[4096];
            while (fd == (int)handle)
            {
                p.revents = 0;
                if (poll(ref p, 1, 50) <= 0) continue;
                int n = (p.revents & POLLIN) != 0 ? read((int)handle, buf, (IntPtr)buf.Length) : 0;
                if (n <= 0) { Thread.Sleep(50); continue; }
                lock (received)
                {
                    for (int i = 0; i < n; i++) received.Add(buf[i]);
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null) handler(this, new SerialDataReceivedEventArgs());
            }
        }
    }
}
