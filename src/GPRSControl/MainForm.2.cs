/*
 * Reads and writes the device's GPRS settings group, keys "2;0;" to "2;6;", through the shared
 * command, reply-check and text-box helpers. GetGPRSSettings first empties every GPRS box, then
 * requests each key in turn, storing each reply in m_Response and parsing it at once, so a failure
 * midway leaves the remaining boxes blank. SetGPRSSettings sends the boxes back in a fixed order
 * and ends with a save step. Both stop at the first reply AnalyzeResponse rejects and return
 * false; writes already sent stay on the device.
 */
using System.Windows.Forms;
using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
    {
        void ClearIPTxt(TextBox box1, TextBox box2, TextBox box3, TextBox box4)
        {
            box1.Text = box2.Text = box3.Text = box4.Text = "";
        }

        /// <summary>
        /// Runs before a load so that a box whose key fails or is never reached shows nothing
        /// instead of an older value.
        /// </summary>
        void ClearGPRSTxt()
        {
            txtGPRSTimeout.Text = "";
            txtGPSAPN.Text = "";
            txtGPRSUser.Text = "";
            txtGPRSPassword.Text = "";
            ClearIPTxt(txtGPRSIP1, txtGPRSIP2, txtGPRSIP3, txtGPRSIP4);
            ClearIPTxt(txtGPRSDNS11, txtGPRSDNS12, txtGPRSDNS13, txtGPRSDNS14);
            ClearIPTxt(txtGPRSDNS21, txtGPRSDNS22, txtGPRSDNS23, txtGPRSDNS24);
            ClearIPTxt(txtGPRSIP1, txtGPRSIP2, txtGPRSIP3, txtGPRSIP4);
        }

        bool GetGPRSSettings()
        {
            // Layout stays suspended for the whole read, and every exit path below calls
            // StartRedraw so each suspend is matched.
            StopRedraw();

            ClearGPRSTxt();

            //
            // Timeout
            //
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;0;");
            // m_Response is overwritten here and parsed right after; SetTextBoxInt shows a missing
            // or non-numeric value as 0.
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxInt(txtGPRSTimeout, m_Response, "2;0;");


            //
            // APN
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;1;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtGPSAPN, m_Response, "2;1;");


            //
            // USER
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;2;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtGPRSUser, m_Response, "2;2;");


            //
            // PASSWORD
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;3;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtGPRSPassword, m_Response, "2;3;");


            //
            // IP
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;4;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            // The four IP boxes change only when the value splits into exactly four parts on '.'
            // or ':'; a part that fails ValidateIPPart leaves its box empty from ClearGPRSTxt.
            SetTextBoxIP(m_Response, "2;4;", txtGPRSIP1, txtGPRSIP2, txtGPRSIP3, txtGPRSIP4);





            //
            // DNS1
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;5;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxIP(m_Response, "2;5;", txtGPRSDNS11, txtGPRSDNS12, txtGPRSDNS13, txtGPRSDNS14);


            //
            // DNS2
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;6;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxIP(m_Response, "2;6;", txtGPRSDNS21, txtGPRSDNS22, txtGPRSDNS23, txtGPRSDNS24);

            StartRedraw();
            return true;
        }

        /// <summary>
        /// The timeout is written after the address values, and the save key "2;8;" goes out only
        /// when an external GPRS unit was detected (SendSaveCommand); otherwise true follows the
        /// value writes. An address whose boxes fail ValidateIP is sent as an empty value.
        /// </summary>
        bool SetGPRSSettings()
        {
            //
            // APN
            //
            if (!SetStringSetting("2;1;", txtGPSAPN)) { return false; }
            //
            // USER
            //
            if (!SetStringSetting("2;2;", txtGPRSUser)) { return false; }
            //
            // PASSWORD
            //
            if (!SetStringSetting("2;3;", txtGPRSPassword)) { return false; }
            //
            // IP
            //
            if (!SetIPSetting("2;4;", txtGPRSIP1, txtGPRSIP2, txtGPRSIP3, txtGPRSIP4)) { return false; }
            //
            // DNS1
            //
            if (!SetIPSetting("2;5;", txtGPRSDNS11, txtGPRSDNS12, txtGPRSDNS13, txtGPRSDNS14)) { return false; }
            //
            // DNS2
            //
            if (!SetIPSetting("2;6;", txtGPRSDNS21, txtGPRSDNS22, txtGPRSDNS23, txtGPRSDNS24)) { return false; }

            //
            // Timeout
            //
            if (!SetIntSetting("2;0;", txtGPRSTimeout)) { return false; }

            //
            // save command
            //
            return SendSaveCommand("2;8;");
        }
    }
}
