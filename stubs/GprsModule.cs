// Stand-in for the GPRS module: a plain device stand-in, not the module's firmware. It answers
// the Normevio frames that GPRS Control sends on its serial port, on its own end of a
// pseudo-terminal pair that with-device.sh makes, and keeps its state in memory, read at start
// from a key=value file (gprs-module.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Normevio;

namespace GprsModule
{
    class Module
    {
        private Dictionary<string, string> m_State = new Dictionary<string, string>();
        private NormevioProtocol m_Proto = new NormevioProtocol();
        // Separate streams: one FileStream that both reads and writes sends its read-ahead back
        // out under Mono.
        private Stream m_In;
        private Stream m_Out;

        static readonly string[] Speeds = { "9600", "19200", "38400", "57600", "115200" };

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: GprsModule.exe PORT STATE-FILE");
                return 2;
            }
            Module module = new Module();
            module.Load(args[1]);
            module.m_In = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            module.m_Out = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            module.Serve();
            return 0;
        }

        void Load(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                int pos = line.IndexOf('=');
                if (!line.StartsWith("#") && pos > 0)
                {
                    m_State[line.Substring(0, pos)] = line.Substring(pos + 1);
                }
            }
        }

        /// <summary>
        /// 0x17 (start) and 0x19 (end) get 0x11; a frame runs from 0x02 to 0x0A; other bytes are
        /// dropped.
        /// </summary>
        void Serve()
        {
            int b;
            while ((b = m_In.ReadByte()) != -1)
            {
                if (b == 0x17 || b == 0x19)
                {
                    Send(new byte[] { 0x11 });
                }
                else if (b == 0x02)
                {
                    List<byte> frame = new List<byte>();
                    frame.Add(0x02);
                    while (b != 0x0A && (b = m_In.ReadByte()) != -1)
                    {
                        frame.Add((byte)b);
                    }
                    Answer(frame.ToArray());
                }
            }
        }

        void Send(byte[] data)
        {
            m_Out.Write(data, 0, data.Length);
            m_Out.Flush();
        }

        /// <summary>
        /// A request is 0x02, length, NBL, 'N', "G;" or "S;" and the data, two checksum bytes and
        /// 0x0A; from byte 4 on it is encrypted, with two check bytes, when the program's
        /// encryption is on. The reply is made in kind.
        /// </summary>
        void Answer(byte[] frame)
        {
            if (frame.Length < 9 || frame[3] != (byte)'N')
            {
                return;
            }
            byte[] plain = (byte[])frame.Clone();
            bool encrypted = NormevioProtocol.EncryptDecrypt(plain, 4, frame.Length - 3, NormevioProtocol.g_default_enc_key, false)
                && IsRequest(plain, frame.Length - 5);
            if (!encrypted)
            {
                plain = frame;
                if (!IsRequest(plain, frame.Length - 3))
                {
                    return;
                }
            }
            int end = frame.Length - (encrypted ? 5 : 3);
            string data = Encoding.ASCII.GetString(plain, 6, end - 6);
            if (plain[4] == (byte)'G')
            {
                string text = Get(data);
                if (text != null)
                {
                    SendText(frame[2], text, encrypted);
                }
            }
            else
            {
                string status = Set(data);
                if (status != null)
                {
                    SendAck(frame[2], status);
                }
            }
        }

        static bool IsRequest(byte[] plain, int end)
        {
            return end >= 6 && (plain[4] == (byte)'G' || plain[4] == (byte)'S') && plain[5] == (byte)';';
        }

        /// <summary>
        /// The reply text repeats the request's data and adds the value kept under it: "2;1;"
        /// gives "2;1;internet;". "5;00;" gives the number of log entries in two digits. Data
        /// that the module does not know gets no answer.
        /// </summary>
        string Get(string data)
        {
            string key = data.EndsWith(";") ? data.Substring(0, data.Length - 1) : data;
            if (key == "5;00")
            {
                int count = 0;
                while (m_State.ContainsKey("5;" + (count + 1)))
                {
                    count++;
                }
                return "5;00;" + count.ToString("00") + ";";
            }
            string value;
            if (!m_State.TryGetValue(key, out value))
            {
                return null;
            }
            return key + ";" + value + ";";
        }

        /// <summary>
        /// Gives the two status digits of the ACK, "00" on success, or null for no answer.
        /// </summary>
        string Set(string data)
        {
            string[] fields = data.Split(';');
            if (data.StartsWith("2;B;"))
            {
                // Enter PIN
                if (fields[2] != m_State["pin"])
                {
                    return "90";
                }
                m_State["2;9"] = "0";
                m_State["2;7"] = "READY";
                return "00";
            }
            if (data.StartsWith("2;A;"))
            {
                // Change PIN: old, new
                if (fields.Length < 4 || fields[2] != m_State["pin"])
                {
                    return "90";
                }
                m_State["pin"] = fields[3];
                return "00";
            }
            if (data.StartsWith("2;9;"))
            {
                // PIN lock: 0 or 1, PIN
                if (fields.Length < 4 || fields[3] != m_State["pin"])
                {
                    return "90";
                }
                m_State["2;A"] = fields[2];
                return "00";
            }
            if (data.StartsWith("B;"))
            {
                DateTime clock;
                if (!DateTime.TryParseExact(fields[1], "d-M-yyyy H:m:s", CultureInfo.InvariantCulture, DateTimeStyles.None, out clock))
                {
                    return "01";
                }
                m_State["B"] = clock.ToString("dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture);
                return "00";
            }
            if (data.StartsWith("C;"))
            {
                if (fields.Length < 3 || Array.IndexOf(Speeds, fields[1]) < 0 || Array.IndexOf(Speeds, fields[2]) < 0)
                {
                    return "01";
                }
                m_State["C"] = fields[1] + ";" + fields[2];
                return "00";
            }
            // Any other setting is stored under the longest key that it starts with; a save
            // command carries no value and just succeeds.
            string found = null;
            foreach (string key in m_State.Keys)
            {
                if (data.StartsWith(key + ";") && (found == null || key.Length > found.Length))
                {
                    found = key;
                }
            }
            if (found == null)
            {
                return null;
            }
            string value = data.Substring(found.Length + 1);
            if (value.EndsWith(";"))
            {
                value = value.Substring(0, value.Length - 1);
            }
            if (value.Length > 0)
            {
                m_State[found] = value;
            }
            return "00";
        }

        /// <summary>
        /// 0x02, 0x23 + n (+2 when encrypted), NBL, 'N', the n bytes of text (encrypted with their
        /// check bytes when the request was), two checksum bytes and 0x0A.
        /// </summary>
        void SendText(byte nbl, string text, bool encrypt)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            int index = 4 + bytes.Length;
            byte[] reply = new byte[index + (encrypt ? 2 : 0) + 3];
            reply[0] = 0x02;
            reply[1] = (byte)(0x23 + bytes.Length + (encrypt ? 2 : 0));
            reply[2] = nbl;
            reply[3] = NormevioProtocol.CMD_NEW;
            bytes.CopyTo(reply, 4);
            if (encrypt)
            {
                NormevioProtocol.EncryptDecrypt(reply, 4, index, NormevioProtocol.g_default_enc_key, true);
                index += 2;
            }
            Checksum(reply, index);
            Send(reply);
        }

        /// <summary>
        /// The 7-byte ACK: 0x06, NBL, the two status digits, two checksum bytes and 0x0A.
        /// </summary>
        void SendAck(byte nbl, string status)
        {
            byte[] reply = { 0x06, nbl, (byte)status[0], (byte)status[1], 0, 0, 0 };
            Checksum(reply, 4);
            Send(reply);
        }

        /// <summary>
        /// XOR of bytes 1 to index - 1 as two digits from '0', then 0x0A, as CreateCommand makes
        /// them.
        /// </summary>
        void Checksum(byte[] buffer, int index)
        {
            ushort cs = m_Proto.CalculateCS(buffer, 1, index);
            buffer[index] = (byte)((cs >> 4) | 0x30);
            buffer[index + 1] = (byte)((cs & 0xF) | 0x30);
            buffer[index + 2] = 0x0A;
        }
    }
}
