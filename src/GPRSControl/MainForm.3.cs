/*
 * Loads and stores the HTTP settings group, keys "0;0;" to "0;3;" with save key "0;4;", and checks
 * a device address against fixed values. GetAllHTTPSettings resets the boxes and runs
 * GetHTTPSettings with layout suspended. The address reply is split into octet boxes plus a
 * port-and-path remainder, which SetHTTPSettings joins back behind m_AddrStart. Reads and writes
 * stop at the first rejected reply.
 */
using System;
using System.Windows.Forms;
using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
	{
		/// <summary>
		/// The first two octet boxes get their designer text back instead of being emptied; saving
		/// takes that part of the address from m_AddrStart.
		/// </summary>
		void ClearHTTPPTxt()
		{
			txtHTTPTimeout.Text = "";
			tIP1.Text = "10";
			tIP2.Text = "199";
			tIP3.Text = "";
			tIP4.Text = "";
			txtHTTPAddress.Text = "";
		    txtHTTPRetry.Text = "";
			txtHTTPRetryDelay.Text = "";
		}

		bool GetAllHTTPSettings()
		{
			StopRedraw();

			ClearHTTPPTxt();
			if (!GetHTTPSettings())
			{
				StartRedraw();
				return false;
			}

			StartRedraw();
			return true;
		}

		/// <summary>
		/// True only when host, path with query, and port all equal the fixed values, so any query
		/// string or any other port fails.
		/// </summary>
		bool ValidNAPAddress(Uri ur)
		{
            if (ur.Host != "10.199.1.1")
            {
                return false;
            }
            if (ur.PathAndQuery != "/rfdmon/FDMonitorPort")
            {
                return false;
            }
            if (ur.Port != 7790)
            {
                return false;
            }
            return true;
		}

		bool GetHTTPSettings()
		{
		    //
            // Timeout
			//
			byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "0;0;");
            m_Response = SendCommand(CMD, (byte)10);
			if (!AnalyzeResponse(m_Response))
			{
				return false;
			}
			SetTextBoxInt(txtHTTPTimeout, m_Response, "0;0;");

            
            //
            // Address
            //
			CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "0;1;");
            m_Response = SendCommand(CMD, (byte)10);
			if (!AnalyzeResponse(m_Response))
			{
                return false;
			}

            m_Address = GetResponseSetting(m_Response, "0;1;");
            // IPAddress.Address keeps the first octet in its lowest byte, so for a host a.b.c.d
            // the masks and shifts yield a, b, c, d in turn. A parse failure is swallowed: the
            // boxes keep the ClearHTTPPTxt values while m_Address keeps the raw text.
            try
            {
                Uri ur = new Uri(m_Address);
            
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(ur.Host);
                int val = 0;
                val = (int)(ip.Address & 0x000000FF);
                tIP1.Text = val.ToString();

                val = (int)((ip.Address & 0x0000FF00) >> 8);
                tIP2.Text = val.ToString();

                val = (int)((ip.Address & 0x00FF0000) >> 16);
                tIP3.Text = val.ToString();

                val = (int)((ip.Address & 0xFF000000) >> 24);
                tIP4.Text = val.ToString();

                // Port 8080 with path /x gives ":8080/x" and port 80 gives just "/x", ready to
                // follow the fourth octet when saved.
                if (ur.Port != 80)
                    txtHTTPAddress.Text = ":" + ur.Port.ToString() + ur.PathAndQuery;
                else
                    txtHTTPAddress.Text = ur.PathAndQuery;
            }
            catch { }

            //
            // Retry
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "0;2;");
            m_Response = SendCommand(CMD, (byte)10);
			if (!AnalyzeResponse(m_Response))
			{
				return false;
			}
			SetTextBoxInt(txtHTTPRetry, m_Response, "0;2;");


            //
            // RetryDelay
            //
            CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "0;3;");
            m_Response = SendCommand(CMD, (byte)10);
			if (!AnalyzeResponse(m_Response))
			{
				return false;
			}
			SetTextBoxInt(txtHTTPRetryDelay, m_Response, "0;3;");

			return true;
		}

		bool SetHTTPSettings()
		{
            //
            // Address
            //
            string Address = m_AddrStart + tIP3.Text + '.' + tIP4.Text + txtHTTPAddress.Text;

            //
            // Timeout
            //
            if (!SetIntSetting("0;0;", txtHTTPTimeout)) { return false; }

			//
			// Address
			//
            if (!SetStringSetting("0;1;", Address)) { return false; }

            //
            // Retry
            //
            if (!SetIntSetting("0;2;", txtHTTPRetry)) { return false; }

			//
			// RetryDelay
			//
			if (!SetIntSetting("0;3;", txtHTTPRetryDelay)) { return false; }

			//
			// save command
			//
			return SendSaveCommand("0;4;");
		}

		bool SetAllHTTPSettings()
		{
			if (!SetHTTPSettings())
			{
				return false;
			}
			return true;
		}
	}
}
