/*
 * Shows and changes the SIM PIN state of the device. GetPin reads PIN type, awaiting flag, lock
 * flag and counter, while EnterPin, ChangePin and PinLock each send one set command. Each action
 * checks its input with PinValid first and ends by calling GetPin, which empties both PIN boxes
 * and reloads the four values. The first three reads and EnterPin switch the serial timeout to
 * SERIAL_LONG_TIMEOUT just before sending and back to SERIAL_TIMEOUT right after.
 */
using System.Windows.Forms;
using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
	{
        void ClearPINTxt()
        {
            chkLOCKSim.Checked = false;
            txtLOCKPin.Text = "";
            txtLOCKNewPin.Text = "";
        }

        /// <summary>
        /// Needs exactly four characters that char.IsDigit accepts: "1234" passes, while "123",
        /// "12a4" and null fail.
        /// </summary>
        bool PinValid(string Pin)
        {
            if (Pin == null)
                return false;
            if (4 != Pin.Length)
                return false;
            if (!char.IsDigit(Pin[0]) ||
                !char.IsDigit(Pin[1]) ||
                !char.IsDigit(Pin[2]) ||
                !char.IsDigit(Pin[3])
                )
                return false;
            return true;
        }

        bool GetPin()
        {
            StopRedraw();
            ClearPINTxt();

            // get pin type
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;7;");

            // higher timeout because if the pin code is inserted the action takes long
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            m_Response = SendCommand(CMD, (byte)10);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;
            // The pin type reply must carry a value for "2;7;" before AnalyzeResponse is even
            // consulted; an empty value ends the load with false.
            string ret1 = GetResponseSetting(m_Response, "2;7;");
            if (ret1.Length == 0)
            {
                StartRedraw();
                return false;
            }

            // check answer
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtPinType, m_Response, "2;7;");


            // awaiting pin
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;9;");
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            m_Response = SendCommand(CMD, (byte)10);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;

            // check answer
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetChkBox(chkWAITSim, m_Response, "2;9;");


            // get pin lock
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;A;");
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            m_Response = SendCommand(CMD, (byte)10);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;

            // check answer
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetChkBox(chkLOCKSim, m_Response, "2;A;");


            // get pin counter
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "2;8;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                StartRedraw();
                return false;
            }
            SetTextBoxString(txtPinCount, m_Response, "2;8;");

            StartRedraw();
            return true;
        }

        void ChangePin()
        {
            if (!PinValid(txtLOCKPin.Text))
            {
                MessageBox.Show("Invalid old Pin.");
                // GetPin runs even on invalid input, so the PIN boxes are emptied and the lock
                // check box is reset from the device.
                GetPin();
                return;
            }

            if (!PinValid(txtLOCKNewPin.Text))
            {
                MessageBox.Show("Invalid new Pin.");
                GetPin();
                return;
            }

            byte[] CMD;
            // Old and new PIN go in one set command under key "2;A;", for example
            // "2;A;1234;5678;".
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, "2;A;" + txtLOCKPin.Text + ";" + txtLOCKNewPin.Text + ";");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                ShowResponseError(m_Response);
            }

            GetPin();
        }

        void EnterPin()
        {
            if (!PinValid(txtLOCKPin.Text))
            {
                MessageBox.Show("Invalid Pin.");
                GetPin();
                return;
            }

            // Key "2;B;" carries the PIN, as in "2;B;1234;"; a rejected reply is explained by
            // ShowResponseError before the refresh.
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, "2;B;" + txtLOCKPin.Text + ";");
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            m_Response = SendCommand(CMD, (byte)10);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;
            if (!AnalyzeResponse(m_Response))
            {
                ShowResponseError(m_Response);
            }

            GetPin();
        }

        void PinLock()
        {
            if (!PinValid(txtLOCKPin.Text))
            {
                MessageBox.Show("Invalid Pin.");
                GetPin();
                return;
            }

            // chkLOCKSim.Checked already holds the state the user clicked it to and is sent as "1"
            // or "0" with the PIN, as in "2;9;1;1234;". If the device rejects it, the closing
            // GetPin sets the box back to the device's value.
            string enable = "0";
            if (chkLOCKSim.Checked) 
            { 
                enable = "1"; 
            }

            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, "2;9;" + enable + ";" + txtLOCKPin.Text + ";");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                ShowResponseError(m_Response);
            }

            GetPin();
        }
	}
}
