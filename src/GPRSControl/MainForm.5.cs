/*
 * Reads the device log. GetLogSize asks for the entry count, GetLog fetches entries 1 to that
 * count, TransformLog turns each reply into a display line, and the list box receives the lines in
 * reverse fetch order.
 */
using System;
using System.Windows.Forms;
using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
	{
		int GetLogSize()
		{
		    // 20 comes back when the reply is rejected or shorter than seven characters. A reply
		    // such as "5;00;12" gives 12 from the two characters at offset 5; non-digits there
		    // give 0, because TryParse zeroes its output.
		    int ret = 20;
		    byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "5;00;");

			m_Response = SendCommand(CMD, (byte)10);
			if (!AnalyzeResponse(m_Response))
			{
				return ret;
			}

			string strRet = m_Proto.GetStringResponseData(m_Response);
            if (strRet.Length >= 7)
			{
                int.TryParse(strRet.Substring(5, 2), out ret);
			}

			return ret;
		}

		/// <summary>
		/// Field 3 is the type. Codes 1 to 7 become names, and other codes stay numeric. Example:
		/// "a;12;t;2;x;y" gives "12.  t ERROR x y". Fewer than four fields give "" and type 0; the two
		/// texts that an entry lacks are left empty.
		/// </summary>
		string TransformLog(string src, out int log_type)
		{
			char[] delimiter = { ';' };
			string ret="";
			log_type = 0;

			string[] alist = src.Split(delimiter);
			if (alist.Length > 3)
			{
				// A non-numeric type leaves log_type at 0, which makes GetLog stop.
				int.TryParse(alist[3], out log_type);
			}
			else
			{
				return ret;
			}

			switch (log_type)
			{
				case 1: // TLOG_LOG_ENTRY = 1
					alist[3] = "LOG_ENTRY";
					break;
				case 2: // TLOG_ERROR = 2
					alist[3] = "ERROR";
					break;
				case 3: // TLOG_HARDWARE_ERROR = 3
					alist[3] = "HARDWARE_ERROR";
					break;
				case 4: // TLOG_PARSER_ERROR = 4
					alist[3] = "PARSER_ERROR";
					break;
				case 5: // TLOG_PROTOCOL_ERROR = 5
					alist[3] = "PROTOCOL_ERROR";
					break;
				case 6: // TLOG_FTP_ERROR = 6
					alist[3] = "FTP_ERROR";
					break;
                case 7: // TLOG_GPRS_ERROR = 7
                    alist[3] = "GPRS_ERROR";
                    break;
			}
			Array.Resize(ref alist, Math.Max(alist.Length, 6));
			ret = alist[1] +".  "+ alist[2] + " " + alist[3] + " " + alist[4] + " " + alist[5];

			return ret;
		}

		void GetLog()
		{
			StopRedraw();
			lstLog.Items.Clear();

			System.Collections.ArrayList log = new System.Collections.ArrayList();

			int size = GetLogSize();
			// Fetching ends early at the first rejected reply or the first entry whose type is
			// below 1; lines gathered before that are still shown.
			for (int i = 1; i <= size; i++)
			{
				byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "5;" + i.ToString() + ";");
                byte[] Response = SendCommand(CMD, (byte)10);
				if (!AnalyzeResponse(Response))
				{
					break;
				}

				string strRet = m_Proto.GetStringResponseData(Response);
				int log_type = 0;
				strRet = TransformLog(strRet, out log_type);
				if (log_type < 1)
				{
					break;
				}

				log.Add(strRet);
			}

			string[] Log = (string[])log.ToArray(typeof(string));
			if (Log != null)
			{
				// Lines are added from the last fetched to the first, so three entries show as 3,
				// 2, 1. With none, j starts at 0 and the bound check adds nothing.
				int j = Log.Length; 
				if (j > 0) { j--; }
				for (; j >=0; j--)
				{
					if (j < Log.Length)
                    {
                        lstLog.Items.Add(Log[j]);
                    }
				}
			}
			StartRedraw();
		}
	}
}
