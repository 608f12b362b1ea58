/*
 * Drives the device over one SerialPort. Sending methods close and reopen the port and write a
 * frame; reading methods poll BytesToRead while pumping Application.DoEvents until an end byte
 * arrives, the buffer fills, the port closes, or the timer fires and clears m_Continue. StartRead
 * and EndRead bracket every poll loop, resetting m_ReadBytes and attaching and detaching
 * TimeoutHandler; the timer runs a fixed span from StartRead and is not restarted when bytes
 * arrive. With NormevioProtocol.m_Encrypt on, replies starting with 0x02 are decrypted in place by
 * NormevioProtocol.EncryptDecrypt. The FindDevice methods scan every port name and speed and leave
 * PortName and BaudRate at the pair that answered.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Timers;

namespace Normevio
{
    public class NormevioSerial
    {
        /// <summary>
        /// The one port every method uses; discovery and send methods change its name, speed and
        /// timeouts.
        /// </summary>
        private SerialPort    m_Port;
        /// <summary>
        /// Bytes stored by the current poll loop; StartRead resets it to zero.
        /// </summary>
        private int           m_ReadBytes;
        /// <summary>
        /// Keeps a poll loop running; EndRead clears it, either from the timer or when a loop ends.
        /// </summary>
        private bool          m_Continue;


        public int BaudRate
        {
            get { return m_Port.BaudRate; }
            set { m_Port.BaudRate = value; }
        }

        public string PortName
        {
            get { return m_Port.PortName; }
            set { m_Port.PortName = value; } 
        }

        /// <summary>
        /// Tried in this order on every port during discovery.
        /// </summary>
        private int[] m_Speeds = { 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Shared 256-byte reply buffer for Read and the three-argument SendCommand.
        /// QueryDeviceAuto returns this same array, so a later exchange overwrites what its caller
        /// received.
        /// </summary>
        private byte[] m_ReadBuffer = new byte[256];
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so TimeoutHandler clears
        /// m_Continue from outside the polling thread.
        /// </summary>
        private System.Timers.Timer m_Timer = new System.Timers.Timer();

        /// <summary>
        /// Total milliseconds the reading methods wait, passed to StartRead.
        /// </summary>
        public int Timeout = SERIAL_TIMEOUT;

        public NormevioSerial()
        {
            m_Port = new SerialPort();
        }

        public SerialPort GetHWPort()
        {
            return m_Port;
        }

        public NormevioSerial(string PortName, int baudRate)
        {
            m_Port = new SerialPort();
            m_Port.PortName = PortName;
            m_Port.BaudRate = baudRate;
            Timeout = SERIAL_TIMEOUT;
        }

        public string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        public void TimeoutHandler(object source, System.Timers.ElapsedEventArgs e)
        {
            EndRead();
        }

        /// <summary>
        /// Arms the timeout for one poll loop; zero or less means SERIAL_TIMEOUT. The handler is
        /// attached on each call and removed in EndRead, so a StartRead without a matching EndRead
        /// would leave it attached twice.
        /// </summary>
        protected void StartRead(int timeout)
        {
            if (timeout <= 0)
                timeout = SERIAL_TIMEOUT;

            m_Continue = true;
            m_ReadBytes = 0;

            m_Timer.Stop();
            m_Timer.Interval = timeout;
            m_Timer.Start();
            m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(this.TimeoutHandler);
        }
        /// <summary>
        /// Loops call this both on exit and after the loop; the second detach finds nothing
        /// attached and does nothing.
        /// </summary>
        protected void EndRead()
        {
            m_Continue = false;
            m_Timer.Elapsed -= new System.Timers.ElapsedEventHandler(this.TimeoutHandler);
            m_Timer.Stop();
        }

        /// <summary>
        /// Collects whatever arrives within a fixed 50 ms window, independent of Timeout, stopping
        /// early only when the 256 bytes are full.
        /// </summary>
        protected int Read()
        {
            StartRead(50);

            while (m_Continue == true)
            {
                Application.DoEvents();

                if (m_Port.BytesToRead > 0)
                {
                    for (int i = 0; i < m_Port.BytesToRead && m_ReadBytes < m_ReadBuffer.Length; ++i)
                        m_ReadBuffer[m_ReadBytes++] = (byte)m_Port.ReadByte();

                    if (m_ReadBytes >= m_ReadBuffer.Length)
                    {
                        EndRead();
                        m_Continue = false;
                    }
                }
            }

            return (int)m_ReadBytes;
        }

        /// <summary>
        /// Compares the first len bytes; both arrays must hold at least len.
        /// </summary>
        protected bool Compare(byte[] query, byte[] answer, int len)
        {
            for (int i = 0; i < len; ++i)
            {
                if (query[i] != answer[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the port at its current name and speed, sends four fixed probes back to back and
        /// reads for 50 ms. A first reply byte of 4 or 2 counts as an answer; 0x11 counts too,
        /// after EndCommunication sends 0x19. Returns m_ReadBuffer itself, with byte 0 zero when
        /// nothing answered.
        /// </summary>
        protected byte[] QueryDeviceAuto()
        {
            byte[] queryS = { 0x02, 0x27, 0x2b, 0x66, 0x45, 0x43, 0x48, 0x3b, 0x31, 0x3f, 0x0a };
            byte[] queryN = { 0x02, 0x29, 0x21, 0x4e, 0x47, 0x3b, 0x45, 0x43, 0x48, 0x3b, 0x34, 0x3f, 0x0a };
            byte[] queryPRN_COM1 = { 0x03, 0x04 };
            byte[] queryWAKE = { 0x17 };

            // Cleared first so an open or write failure reports no device.
            m_ReadBuffer[0] = 0;

            if (m_Port.IsOpen)
                m_Port.Close();

            if (m_Port.PortName == "COM1")
            {
                m_Port.WriteTimeout = 70;
                m_Port.ReadTimeout = 100;
            }
            else
            {
                m_Port.WriteTimeout = 70;
                m_Port.ReadTimeout = 100;
            }
            try
            {
                m_Port.Open();
                m_Port.Write(queryS, 0, queryS.Length);
                m_Port.Write(queryN, 0, queryN.Length);
                m_Port.Write(queryPRN_COM1, 0, queryPRN_COM1.Length);
                m_Port.Write(queryWAKE, 0, queryWAKE.Length);
            }
            catch
            {
                if (m_Port.IsOpen)
                    m_Port.Close();
                return m_ReadBuffer;
            }
           

            // The port is closed after the read window, whatever came back.
            int bytes = Read();
            m_Port.Close();

            if (bytes > 0 && (4 == m_ReadBuffer[0] || 2 == m_ReadBuffer[0]))
            {
                return m_ReadBuffer;
            }
            if (bytes > 0 && 0x11 == m_ReadBuffer[0])
            {
                EndCommunication();
                return m_ReadBuffer;
            }
            
            // Any other first byte is not the module's answer: found nothing.
            m_ReadBuffer[0] = 0;
            return m_ReadBuffer;
        }

        /// <summary>
        /// Succeeds only when exactly answer.Length bytes arrive within Read's 50 ms window and all
        /// of them match answer.
        /// </summary>
        protected bool QueryDevice(byte[] query, byte[] answer)
        {
            if (m_Port.IsOpen)
                m_Port.Close();

            
            // ReadTimeout only bounds ReadByte, which is called only once BytesToRead is positive.
            m_Port.ReadTimeout = 10;

            try
            {
                m_Port.Open();
                m_Port.Write(query, 0, query.Length);
            }
            catch
            {
                if (m_Port.IsOpen)
                    m_Port.Close();
                return false;
            }

            int bytes = Read();
            m_Port.Close();

            if (bytes == answer.Length)
                if (Compare(answer, m_ReadBuffer, bytes))
                    return true;

            return false;
        }

        /// <summary>
        /// Tries every port name the system reports and, on each that opens, every speed in
        /// m_Speeds through QueryDeviceAuto. Returns the first result with a nonzero byte 0,
        /// leaving PortName and BaudRate at those values; otherwise byte 0 is zero ({0x00} when no
        /// port opened).
        /// </summary>
        public byte[] FindDeviceAuto(byte[] query, byte[] answer)
        {
            byte[] buffer_result = {0x00};
            if (m_Port.IsOpen)
                m_Port.Close();

            string[] ComPorts = SerialPort.GetPortNames();
            foreach (string port in ComPorts)
            {
                //Set port name
                m_Port.PortName = port;

                try
                {
                    // Opening here only checks that the port can be opened; QueryDeviceAuto closes
                    // and reopens it for each speed.
                    m_Port.Open();
                }
                catch
                {
                    if (m_Port.IsOpen)
                        m_Port.Close();

                    continue;
                }

                foreach (int baudrate in m_Speeds)
                {
                    Application.DoEvents();

                    m_Port.BaudRate = baudrate;
                    buffer_result = QueryDeviceAuto();
                    if (buffer_result[0] > 0)
                    {
                        return buffer_result;
                    }
                }
            };

            return buffer_result;
        }

        /// <summary>
        /// Same scan as FindDeviceAuto, but a port and speed count only when QueryDevice gets an
        /// exact match for answer.
        /// </summary>
        public bool FindDevice(byte[] query, byte[] answer)
        {
            if (m_Port.IsOpen)
                m_Port.Close();

            string[] ComPorts = SerialPort.GetPortNames();
            foreach (string port in ComPorts)
            {
                //Set port name
                m_Port.PortName = port;

                try
                {
                    m_Port.Open();
                }
                catch
                {
                    if (m_Port.IsOpen)
                        m_Port.Close();
                    continue;
                }

                foreach (int baudrate in m_Speeds)
                {
                    Application.DoEvents();

                    m_Port.BaudRate = baudrate;
                    if (QueryDevice(query, answer))
                    {
                        return true;
                    }
                }
            };

            return false;
        }
        
        /// <summary>
        /// SerialPort raises ErrorReceived on a secondary thread; closing the port stops the poll
        /// loops, which check IsOpen.
        /// </summary>
        public void ErrorReceivedHandler(Object sender, SerialErrorReceivedEventArgs e)
        {
            m_Port.Close();
        }

        public void Close()
        {
            if (m_Port.IsOpen)
                m_Port.Close();
        }

        /// <summary>
        /// Same as Close but always returns true.
        /// </summary>
        public bool ClosePort()
        {
            if (m_Port.IsOpen)
                m_Port.Close();
            return true;
        }

        /// <summary>
        /// Reads the reply to a frame already sent with the one-argument SendCommand, keeping up to
        /// 16384 bytes until end_byte arrives, the buffer fills, the port closes or Timeout
        /// expires. The port is left open.
        /// </summary>
        public byte[] ReadBuffer(byte end_byte)
        {
            int max_length = 0x4 * (1 << 12);
            byte[] read_buffer = new byte[max_length];
            int i;
            int byte_cnt;

            m_ReadBytes = 0;
            StartRead(Timeout);
            while (m_Continue == true)
            {
                Application.DoEvents();

                if (m_Port.IsOpen == false)
                    break;

                if (m_Port.BytesToRead > 0)
                {
                    for (i = 0; i < m_Port.BytesToRead; ++i)
                    {
                        byte_cnt = m_Port.ReadByte();
                        read_buffer[m_ReadBytes++] = (byte)byte_cnt;
                        if (max_length <= m_ReadBytes || (byte)byte_cnt == end_byte)
                        {
                            EndRead();
                            m_Continue = false;
                            break;
                        }
                    }
                }
            }
            EndRead();
            byte[] ret = new byte[m_ReadBytes];
            for (i = 0; i < m_ReadBytes; ++i)
                ret[i] = read_buffer[i];
            // Decryption covers index 4 up to three bytes from the end, matching CreateCommand's
            // layout: marker, length, NBL, code, payload, encrypted checksum pair, outer checksum
            // pair, terminator. Example: 14 bytes gives range 4..10, payload at 4..8 and the pair
            // checked at 9 and 10. A mismatch returns an empty array.
            if ((NormevioProtocol.m_Encrypt) && (m_ReadBytes > 3) && ((byte)ret[0] == (byte)0x02))
                if (!NormevioProtocol.EncryptDecrypt(ret, 4, m_ReadBytes - 3, NormevioProtocol.g_default_enc_key, false))
                {
                    ret = null;
                    ret = new byte[0];
                }
                    return ret;
        }

        /// <summary>
        /// Same read without an end byte: it runs until Timeout, a full buffer or a closed port,
        /// and returns the bytes undecrypted.
        /// </summary>
        public byte[] ReadBuffer()
        {
            int max_length = 0x4 * (1 << 12);
            byte[] read_buffer = new byte[max_length];
            int i;

            m_ReadBytes = 0;
            StartRead(Timeout);

            while (m_Continue == true)
            {
                Application.DoEvents();

                if (m_Port.IsOpen == false)
                    break;

                if (m_Port.BytesToRead > 0)
                {
                    for (i = 0; i < m_Port.BytesToRead; ++i)
                    {
                        byte b = (byte)m_Port.ReadByte();
                        read_buffer[m_ReadBytes++] = b;
                        if (max_length <= m_ReadBytes)
                        {
                            EndRead();
                            m_Continue = false;
                            break;
                        }
                    }
                }
            }
            EndRead();

            byte[] ret = new byte[m_ReadBytes];
            for (i = 0; i < m_ReadBytes; ++i)
                ret[i] = read_buffer[i];
            return ret;
        }

        /// <summary>
        /// Opens the port and writes the frame, leaving the port open for ReadBuffer. An empty
        /// buffer returns true without touching the port; a failed open or write returns false, and
        /// a failed write also closes the port.
        /// </summary>
        public bool SendCommand(byte[] buffer)
        {
            if (buffer.Length == 0)
                return true;

            if (m_Port.IsOpen)
                m_Port.Close();

            // Removing before adding keeps exactly one ErrorReceived subscription over repeated
            // calls, because removing a handler that is not attached does nothing.
            m_Port.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);

            m_Port.ReadTimeout = 500;

            try { m_Port.Open(); }
            catch { return false; }

            try { m_Port.Write(buffer, 0, buffer.Length); }
            catch { m_Port.Close(); return false; }

            return true;
        }

        /// <summary>
        /// Sends a frame and reads the reply into m_ReadBuffer in one call, stopping at end_byte,
        /// at 256 bytes, on a closed port or after Timeout; the port stays open unless close_port
        /// is true. Any failure returns an empty array, and replies are decrypted as in
        /// ReadBuffer(byte).
        /// </summary>
        public byte[] SendCommand(byte[] buffer, byte end_byte, bool close_port)
        {
            byte[] ret = new byte[0];
            // Clears the shared buffer, including the array QueryDeviceAuto may have handed out.
            for (int i = 0; i < 256; ++i)
                m_ReadBuffer[i] = 0x00;

            if (buffer.Length == 0)
                return ret;

            if (m_Port.IsOpen)
                m_Port.Close();

            m_Port.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);

            m_Port.ReadTimeout = 500;

            try { m_Port.Open(); }
            catch { return ret; }

            try
            {
                m_Port.Write(buffer, 0, buffer.Length);
            }
            catch 
            { 
                m_Port.Close(); 
                return ret; 
            }

            StartRead(Timeout);

            while (m_Continue == true)
            {
                Application.DoEvents();

                if (m_Port.IsOpen == false)
                    break;

                if (m_Port.BytesToRead > 0)
                {
                    for (int i = 0; i < m_Port.BytesToRead; ++i)
                    {
                        byte b = (byte)m_Port.ReadByte();
                        m_ReadBuffer[m_ReadBytes++] = b;

                        if (b == end_byte || m_ReadBytes >= m_ReadBuffer.Length)
                        {
                            EndRead();
                            m_Continue = false;
                            break;
                        }
                    }
                }
            }
            EndRead();

            if (close_port == true)
                m_Port.Close();

            ret = new byte[m_ReadBytes];
            for (int i = 0; i < m_ReadBytes; ++i)
                ret[i] = m_ReadBuffer[i];
            if ((NormevioProtocol.m_Encrypt) && (m_ReadBytes > 3) && ((byte)ret[0] == (byte)0x02))
                if (!NormevioProtocol.EncryptDecrypt(ret, 4, m_ReadBytes - 3, NormevioProtocol.g_default_enc_key, false))
                {
                    ret = null;
                    ret = new byte[0];
                }
            return ret;
        }

        /// <summary>
        /// Writes one byte and waits: 0x11 yields true, 0x18 makes it resend the byte, and any
        /// other byte ends the wait with false. At most nine resends occur; the tenth 0x18 ends the
        /// wait. All resends share one Timeout window, and the port is closed on return.
        /// </summary>
        private bool StartStopComm(byte start_stop)
        {
            bool result = false;
            int retries = 0;
            byte[] buffer = { start_stop };

            if (m_Port.IsOpen)
                m_Port.Close();

            m_Port.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);

            m_Port.ReadTimeout = 500;

            try { m_Port.Open(); }
            catch { return false; }

            try { m_Port.Write(buffer, 0, 1); }
            catch { m_Port.Close(); return false; }

            StartRead(Timeout);

            while (m_Continue == true)
            {
                Application.DoEvents();

                if (m_Port.IsOpen == false)
                    break;

                if (m_Port.BytesToRead > 0)
                {
                    byte b = (byte)m_Port.ReadByte();
                    if (b == 0x11)
                        result = true;

                    if (b == 0x18)
                    {
                        retries++;
                        if (retries < 10)
                        {
                            m_Port.Write(buffer, 0, 1);
                            m_Continue = true;
                            continue;
                        }
                    }
                    EndRead();
                    m_Continue = false;
                }
            }
            EndRead();
            m_Port.Close();

            return result;
        }

        public bool StartCommunication()
        {
            return StartStopComm(0x17);
        }

        /// <summary>
        /// Also called by QueryDeviceAuto when a probe reply starts with 0x11.
        /// </summary>
        public bool EndCommunication()
        {
            return StartStopComm(0x19);
        }

        /// <summary>
        /// Default total wait in milliseconds, also used by StartRead for zero or less; static
        /// fields are set before any instance exists, so Timeout starts at this value.
        /// </summary>
        public static int SERIAL_TIMEOUT = 1500;
        public static int SERIAL_LONG_TIMEOUT = 7000;
    }
}
