/*
 * Builds and parses the framed byte commands exchanged with the device over serial. CreateCommand
 * wraps a payload as 0x02, a length byte, the rolling NBL counter and a command code. It can
 * encrypt the bytes from index 4 with EncryptDecrypt, which appends an encoded checksum pair, and
 * then adds an XOR checksum pair and a 0x0A terminator. NormevioSerial runs EncryptDecrypt in
 * decrypt mode on replies, and the Get*Response* methods cut the payload out using the same 0x23
 * length offset. The static flags and the NBL counter are shared by every instance and by
 * NormevioSerial, so changing them changes the frame layout everywhere.
 */
using System;
using System.Text;
using System.Collections;

namespace Normevio
{
    public class NormevioProtocol
    {
        /// <summary>
        /// Static, so all instances share one counter; CreateCommand increments it before use, so
        /// the first frame carries 0x21 and values then cycle through 0x20..0x9F.
        /// </summary>
        public static byte NBL = 0x20;

        public static byte CMD_GET = 0x66;
        public static byte CMD_SET = 0x4E;
        /// <summary>
        /// Copied from CMD_SET when the type initializes; assigning CMD_SET later does not change
        /// it. In the new format every frame carries this code at byte 3.
        /// </summary>
        public static byte CMD_NEW = CMD_SET;

        /// <summary>
        /// Used both for encrypting commands here and for decrypting replies in NormevioSerial; a
        /// reply encrypted with another key fails the checksum test.
        /// </summary>
        public static UInt32  g_default_enc_key = 0x46796FE;
        
        /// <summary>
        /// When true, byte 3 is CMD_NEW followed by 'G' or 'S' and ';', adding two bytes to the
        /// frame and to its length byte.
        /// </summary>
        public static bool m_NewCmd = true;
        public static bool m_Encrypt = true;

        public int m_CmdCreatedCount;

        public NormevioProtocol()
        {
        }

        /// <summary>
        /// Rotates a 32-bit word left; callers pass 1, 2 or 3 bits. Example: LeftRotate(1,
        /// 0x80000001) gives 0x00000003.
        /// </summary>
        private static UInt32 LeftRotate(int bits, uint word)
        {
            return ((word << bits) & 0xFFFFFFFF) | (word >> (32 - bits));
        }

        /// <summary>
        /// EncryptDecrypt never writes one of these values as a stage result; the set includes the
        /// 0x02 frame start and 0x0A terminator of CreateCommand and the 0x11 and 0x18 replies read
        /// by NormevioSerial.StartStopComm.
        /// </summary>
        private static Boolean isControlCharacter(byte ch)
        {
            switch ((byte)ch)
            {
                case 0x00:
                case 0x02:
                case 0x04:
                case 0x05:
                case 0x0A:
                case 0x10:
                case 0x11:
                case 0x16:
                case 0x18:
                case 0x19:
                case 0x1A: return true;

            }
            return false;
        }
        /// <summary>
        /// Transforms str in place from start up to but not including length, which is an end
        /// index, not a count. Each byte passes two XOR stages: one keyed by p with a 0xFF mask and
        /// a 1-bit rotation per byte, one keyed by ~p with a 0x7E mask and a 2-bit rotation;
        /// decryption runs them in the opposite order. Returns false only when decrypting and the
        /// stored checksum pair does not match.
        /// </summary>
        public static bool EncryptDecrypt(byte[] str, int start, int length, uint p, bool encrypt)
        {
            UInt32 c;
            int nDeep = 0;
            byte k = 0;
            byte c1 = 0;

            UInt32 p2 = (UInt32)~(p);
            if (length == 0)
                return true;

            // Decrypting swaps the keys so p drives the 0x7E stage and p2 the 0xFF stage.
            // Encrypting extends the range by two so the loop also covers the checksum pair it
            // writes after the data; the caller must leave those two bytes free.
            if (!encrypt)
            {
                p2 = p;
                p = ~(p);
             }
            else
                length = length + 2;

            // XOR of the plain data bytes, taken before the transform when encrypting and after it
            // when decrypting, and excluding the last two positions of the range.
            byte check_sum = (byte)0;
            for (nDeep = (int)start; nDeep < (int)length; ++nDeep)
            {

                if (encrypt && (nDeep < (int)(length - 2)))
                    check_sum = (byte)(check_sum ^ str[nDeep]);
                // Every 31 bytes the 0xFF-stage key gets an extra 3-bit rotation; that key is p
                // when encrypting and p2 when decrypting, so both directions follow the same key
                // stream.
                if (31 == k)
                {
                    if (encrypt)
                        p = (uint)LeftRotate(3, p);
                    else
                        p2 = LeftRotate(3, p2);
                    k = 0;
                }
                c = (uint)str[nDeep];

                c1 = (byte)((byte)p & (encrypt ? 0xFF : 0x7E));

                
                p = LeftRotate(encrypt ? 1 : 2, p);

                str[nDeep] ^= (byte)c1;

                // If the XOR would yield a reserved byte, this stage leaves the byte unchanged.
                if (isControlCharacter((byte)str[nDeep]))
                    str[nDeep] = (byte)c;

                c = (uint)str[nDeep];

                c1 = (byte)((byte)p2 & (!encrypt ? 0xFF : 0x7E));

                p2 = LeftRotate(!encrypt ? 1 : 2, p2);
                str[nDeep] ^= (byte)c1;

                if (isControlCharacter(str[nDeep]))
                    str[nDeep] = (byte)c;

                k++;
                // After the last data byte, the checksum is written as two characters into the
                // next two slots, which the loop then transforms too. Each nibble is ORed with '0'
                // (0x30), so 0xA7 becomes 0x3A and 0x37.
                if (encrypt && (nDeep == (length - 3)))
                {
                    str[nDeep + 1] = (byte)((check_sum >> 4) | '0');
                    str[nDeep + 2] = (byte)((check_sum & 0x0F) | '0');
                }
                if ((!encrypt) && (nDeep < (int)(length - 2)))
                    check_sum = (byte)(check_sum ^ str[nDeep]);
            }
            // Rebuilds the checksum characters the same way and compares them with the decrypted
            // last two positions.
            if (!encrypt)
            {
                byte[] check_sum_str = new byte[2];
                check_sum_str[0] = (byte)((byte)(check_sum >> 4) | '0');
                check_sum_str[1] = (byte)((byte)(check_sum & 0x0F) | '0');
                if (str[length - 2] != check_sum_str[0] || str[length - 1] != check_sum_str[1])
                     return false;
            }
            return true;
        }

        /// <summary>
        /// XORs buffer[start] through buffer[end] inclusive; only bytes are combined, so the result
        /// never exceeds 0xFF.
        /// </summary>
        public ushort CalculateCS(byte[] buffer, int start, int end)
        {
            ushort cs = 0;

            for (int i = start; i <= end; i++)
                cs ^= buffer[i];

            return cs;
        }



        /// <summary>
        /// Uses ASCII encoding; characters outside ASCII become '?'.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }


        //CreateCommand
        public byte[] CreateCommand(byte CMD_Code, string data)
        {
            //Create buffer for command
            return CreateCommand(CMD_Code, StrToByteArray(data));
        }

        /// <summary>
        /// Builds one complete frame and bumps NBL and m_CmdCreatedCount. Example, new format with
        /// encryption and payload "ABC": 14 bytes with length byte 35+3+2+2 = 42.
        /// </summary>
        public byte[] CreateCommand(byte CMD_Code, byte[] data)
        {


            //Create buffer for command
            byte[] buffer = new byte[data.Length + (m_Encrypt ? 9 : 7)];
            // Size is the 4 header bytes, the payload, two outer checksum characters and 0x0A
            // (data.Length + 7), plus 2 for the new-format bytes and 2 for the encryption checksum
            // pair.
            if (m_NewCmd)
            {
                buffer = null;
                int len = 9;
                if (m_Encrypt)
                    len += 2;
                buffer = new byte[data.Length + len];
            }

            //Increment NBL and take care about his range
            NBL++;
            if (NBL > 0x9F)
                NBL = 0x20;

            buffer[0] = (byte)0x02;							//0 byte - 0x02
            // Length byte is 35 (0x23) plus the payload size plus 2 for each enabled option; the
            // response parsers subtract the same 0x23.
            buffer[1] = (byte)(35 + data.Length);			//1 byte - Bytes to transmit
            if (m_NewCmd)
                buffer[1] += 2;
            if (m_Encrypt)
                buffer[1] += 2;
            buffer[2] = NBL;								//2 byte - NBL

            int index = 3;
            if (m_NewCmd)
            {
                buffer[index] = (byte)CMD_NEW;		//3 byte - CMD_Code
                index++;
                buffer[index] = (byte)'S';
                // Only CMD_GET maps to 'G'; every other code becomes 'S'.
                if ((byte)CMD_GET == CMD_Code)
                    buffer[index] = (byte)'G';
                index++;
                buffer[index] = (byte)';';
                index++;
            }
            else
            {
                buffer[3] = CMD_Code;		//3 byte - CMD_Code
                index++;
            }
            //put data
            for (int i = 0; i < data.Length; ++i)
            {
                buffer[index + i] = data[i];	
            }
            index += data.Length;


            // Encrypt
            if ((m_Encrypt)&&(0 != data.Length))
            {
                // Starting at index 4 leaves the marker, length byte, NBL and byte-3 code plain;
                // index marks the end of the payload, and the checksum pair lands at index and
                // index+1. An empty payload skips this, leaving the last two allocated bytes zero.
                EncryptDecrypt(buffer, 4, index, g_default_enc_key, true);
                index += 2;
            }
            {
                //calculate checksum;
                ushort cs = CalculateCS(buffer, 1, index);
                // The range ends at index inclusive, but buffer[index] is still zero, so it adds
                // nothing. Each nibble gets 0x30, so both characters fall in 0x30..0x3F.
                byte upper = (byte)((cs >> 4) | 0x30);
                byte lower = (byte)((cs & 0xF) | 0x30);

                buffer[index++] = upper;
                buffer[index++] = lower;

                buffer[index++] = 0x0A;
                m_CmdCreatedCount++;
            }
            return buffer;
        }

        public string Get1251String(byte[] str)
        {
            string res = System.Text.Encoding.GetEncoding(1251).GetString(str);
            return res;
        }

        /// <summary>
        /// Returns the payload of the first frame, decoded with code page 1251, or an empty string
        /// when data is empty or holds no 0x02 followed by a length byte.
        /// </summary>
        public string GetStringResponseData(byte[] data)
        {
            //Parse answer
            string str_data = "";
            byte[] fPoint = new byte[0];
            if (data.Length > 0)
            {
                int i = 0;

                //Try to found begin of answer
                for (i = 0; i < data.Length - 1; i++)
                    if (data[i] == 0x02)
                        break;
                
                //if found
                if (data[i] == 0x02 && i + 1 < data.Length)
                {
                    // Payload length is the length byte minus 0x23, minus the two encryption
                    // characters when encryption is on. Example: 0x2A with encryption gives
                    // 42-35-2 = 5 bytes, copied from four bytes after the 0x02. A negative count
                    // gives an empty result, and copying stops at the end of data.
                    int cnt = (int)(((int)data[i + 1]) - 0x23);
                    if (m_Encrypt)
                        cnt = cnt - 2;

                    i = i + 4;
                   
                    fPoint = new byte[Math.Max(cnt, 0)];
                    for (int j = 0; j < cnt; j++)
                    {
                        if (i + j >= data.Length)
                            break;
                        fPoint[j] = data[i + j];
                    }
                }
            }

            str_data = Get1251String(fPoint);

            return str_data;
        }
 
        /// <summary>
        /// Collects the payload of every 0x02-led frame, mapping each byte straight to a char
        /// rather than decoding code page 1251.
        /// </summary>
        public string[] GetStringsResponseData(byte[] data)
        {
            ArrayList vec = new ArrayList();

            for (int i = 0; i < data.Length; ++i)
            {
                if (2 == data[i] && i + 1 < data.Length)
                {
                    string str = "";

                    ++i;

                    int len = (int)((int)data[i] - (int)0x23);

                    // Clamps the length to what data can hold before the encryption bytes are
                    // subtracted.
                    if (len + 3 > data.Length)
                        len = data.Length - 3;

                    if (m_Encrypt)
                        len -= 2;

                    // Steps past the length byte, NBL and code byte to the payload; after copying,
                    // the search for the next 0x02 continues beyond the payload.
                    i += 3;

                    for (int j = 0; j < len; ++j)
                    {
                        if (i >= data.Length)
                            break;

                        str += (char)data[i++];
                    }

                    vec.Add(str);
                }
            }
            return (string[])vec.ToArray(typeof(string));
        }

        /// <summary>
        /// Returns bytes 3 and 4 as two characters when the reply starts with 0x06 and has at least
        /// five bytes; otherwise an empty string.
        /// </summary>
        public string GetStringResponseAck(byte[] data)
        {
            //Parse answer
            string str_data = "";
            if (data.Length > 0)
            {
                if (0x06 == data[0] && data.Length > 4)
                {
                    str_data += (char)data[3];
                    str_data += (char)data[4];
                }
            }


            return str_data;
        }
    }
}
