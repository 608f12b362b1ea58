/*
 * Reads and writes parameters on a serial-attached device, one tab page at a time, through helpers
 * on the owning MainForm. Every exchange follows the same sequence: open the session with
 * m_Parent.m_Serial.StartCommunication, build a CMD_GET or CMD_SET frame with
 * m_Parent.m_Proto.CreateCommand, send it with this form's own m_Serial, check it with
 * m_Parent.AnalyzeResponse, then parse the text payload into the controls. Each path that gets
 * past StartCommunication calls EndCommunication before it returns. Both m_Parent and m_Serial
 * must be assigned before the form loads, because the Load handler already talks to the device.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Normevio;
using System.IO.Ports;


namespace GPRSControl
{
    public partial class ParametersForm : Form
    {
        /// <summary>
        /// These values are compared with tabMain.SelectedIndex in the Load and Save button
        /// handlers to choose which query or update runs.
        /// </summary>
        private const int TAB_DATETIME_NO    = 0;
        private const int TAB_UART_NO        = 1;
        private const int TAB_SIM_NO         = 2;
        private const int TAB_SIGNAL_NO      = 101;
        private const int TAB_TASKS_NO       = 100;
        /// <summary>
        /// Line separator for the multi-line task text that ParseTask builds and
        /// btnRemoteLoad_Click joins.
        /// </summary>
        private string m_NewLine = "\r\n";
        /// <summary>
        /// Serial object that carries every SendCommand call and whose BaudRate SetCommSpeed
        /// changes. Sessions are opened and closed on m_Parent.m_Serial instead.
        /// </summary>
        public NormevioSerial m_Serial;
        public MainForm     m_Parent;
        /// <summary>
        /// Set by GetTask when a query fails. The Load handler checks it so the Z task is not
        /// requested after a failed X request.
        /// </summary>
        private bool        m_GetTaskError;
        /// <summary>
        /// True only while ParametersForm_Load runs. GetDateTime and GetCommSpeed then fail without
        /// showing a message box.
        /// </summary>
        private bool        m_Initial;
        /// <summary>
        /// The constructor removes two pages after the designer has built all six. That leaves four
        /// pages in the order Date/Time, COM Speed, Status, SIM, and relabels Status and SIM.
        /// </summary>
        public ParametersForm()
        {
            InitializeComponent();

            RemoveTabPage("tabSoftReset");
            RemoveTabPage("tabTasks");
            this.tabSignal.Text = "3. Status";
            this.tabSim.Text    = "3. SIM";

        }

        //Method for removal of tab page by name
        private void RemoveTabPage(string name)
        {
            // Looks the page up by its Name key. A missing name is skipped instead of passing null
            // to Remove.
            if (tabMain.TabPages[name] != null)
            {
                tabMain.TabPages.Remove(tabMain.TabPages[name]);
            }
        }

        
        /// <summary>
        /// Reads the date/time and then the COM speeds to fill the first two pages. If the
        /// date/time read fails, the speeds are not requested.
        /// </summary>
        private void ParametersForm_Load(object sender, EventArgs e)
        {
            m_Initial = true;

            // m_Initial was set just above, so a failure here stays silent. Every exit path must
            // clear the flag, otherwise later button-driven reads would also hide their errors.
            if(!GetDateTime())
            {
                
                m_Initial = false;
                return;
            }
            if(!GetCommSpeed())
            {
                m_Initial = false;
                return;
            }
            m_Initial = false;
        }

        

        private void btnDTPC_Click(object sender, EventArgs e)
        {
            // Fills the fields from the PC clock without sending anything. SetDateTime transmits
            // them only when Save is pressed on the date/time tab.
            txtDD.Text      = DateTime.Today.Day.ToString();
            txtMM.Text      = DateTime.Today.Month.ToString();
            txtYYYY.Text    = DateTime.Today.Year.ToString();
            txtHH.Text      = System.DateTime.Now.Hour.ToString();
            txtMIN.Text     = System.DateTime.Now.Minute.ToString();
            txtSS.Text      = System.DateTime.Now.Second.ToString(); 
       }

        private void ClearDateTimeTxt()
        {
            txtDD.Text = "";
            txtMM.Text = "";
            txtYYYY.Text = "";
            txtHH.Text = "";
            txtMIN.Text = "";
            txtSS.Text = "";
            
        }

        /// <summary>
        /// Index 0 is the empty first item of both speed combos, so this blanks the selection
        /// before a read.
        /// </summary>
        private void ClearCommSpeed()
        {
            cmbPCSpeed.SelectedIndex = 0;
            cmbECRSpeed.SelectedIndex = 0;
        }

        /// <summary>
        /// Shown when the fourth byte of a failed response is the character '4'.
        /// </summary>
        private void ErrorNotSupported(string what)
        {
            MessageBox.Show("Error only external DT supports " + what + ".", "Error");
        }

        /// <summary>
        /// Queries setting "B" and splits the reply field by field. On a reply shaped like
        /// "B;dd-mm-yyyy hh:mm;", the text after the first ';' is cut at '-', '-', ' ', ':' and ';'
        /// into day, month, year, hour and minute. If a separator is missing, the method returns
        /// false and leaves the fields filled so far in place.
        /// </summary>
        private bool GetDateTime()
        {
            ClearDateTimeTxt();

            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }

            // The "B;" key selects the date/time setting. CMD_GET marks the frame as a read.
            byte[] CMD = m_Parent.m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "B;");

            // 10 and true are passed to SendCommand unchanged, as in every other query in this
            // form.
            byte[] Response = m_Serial.SendCommand(CMD, 10, true);
            if (!m_Parent.AnalyzeResponse(Response))
            {
                m_Parent.m_Serial.EndCommunication();
                
                // During the initial load, errors are swallowed so the dialog can still open.
                if (m_Initial)
                {
                    return false;
                }
                // The Length check guards the index. A '4' at position 3 gets the "not supported"
                // message, and any other failure is passed to the parent's generic error display.
                if (Response.Length > 3 && Response[3] == '4')
                {
                    ErrorNotSupported("date/time");
                }
                else
                {
                    m_Parent.ShowResponseError(Response);
                }
                return false;
            }
            string data = m_Parent.m_Proto.GetStringResponseData(Response);
            string tmp;

            // Skips the echoed key up to and including the first ';', so the date begins the
            // remaining string.
            int idx = data.IndexOf(';');
            if(-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            data = data.Substring(idx + 1);
            idx = data.IndexOf('-');
            if (-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            tmp     = data.Substring(0, idx);
            data    = data.Substring(idx + 1);

            txtDD.Text  = tmp.ToString();
            idx     = data.IndexOf('-');
            if (-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            tmp = data.Substring(0, idx);
            data = data.Substring(idx + 1);
            txtMM.Text = tmp.ToString();
            idx = data.IndexOf(' ');
            if (-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            tmp = data.Substring(0, idx);
            data = data.Substring(idx + 1);
            txtYYYY.Text = tmp.ToString();
            idx = data.IndexOf(':');
            if (-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            tmp = data.Substring(0, idx);
            data = data.Substring(idx + 1);
            txtHH.Text = tmp.ToString();
            idx = data.IndexOf(';');
            if (-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            tmp = data.Substring(0, idx);
            data = data.Substring(idx + 1);
            txtMIN.Text = tmp.ToString();
            // The parsed reply carries no seconds field, so the seconds box is always reset to
            // zero.
            txtSS.Text = "0";
            m_Parent.m_Serial.EndCommunication();
            return true;
        }

        /// <summary>
        /// Builds "D-M-Y H:M:S" from the six text boxes and stores it under key "B" through
        /// m_Parent.SetStringSetting. If that fails, the error comes from m_Parent.m_Response, not
        /// from a local reply.
        /// </summary>
        private bool SetDateTime()
        {
            string dt = "";
            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }
            // int.TryParse writes 0 on failure, so an empty or non-numeric box is sent as 0.
            // Leading zeros are dropped: "07" is sent as "7".
            int vl = 0;
            int.TryParse(txtDD.Text, out vl);
            dt = dt + vl.ToString() + "-";
            int.TryParse(txtMM.Text, out vl);
            dt = dt + vl.ToString() + "-";
            int.TryParse(txtYYYY.Text, out vl);
            dt = dt + vl.ToString() + " ";
            int.TryParse(txtHH.Text, out vl);
            dt = dt + vl.ToString() + ":";
            int.TryParse(txtMIN.Text, out vl);
            dt = dt + vl.ToString() + ":";
            int.TryParse(txtSS.Text, out vl);
            dt = dt + vl.ToString() + "";
            // On failure the session is closed before any message box appears.
            if (!m_Parent.SetStringSetting("B", dt))
            {
                m_Parent.m_Serial.EndCommunication();
                if (m_Parent.m_Response.Length > 3 && m_Parent.m_Response[3] == '4')
                {
                    ErrorNotSupported("date/time");
                }
                else
                {
                    m_Parent.ShowResponseError(m_Parent.m_Response);
                }
                return false;
            }
            
            m_Parent.m_Serial.EndCommunication();
            return true;
        }

        /// <summary>
        /// Queries setting "C" and expects "C;&lt;pc&gt;;&lt;ecr&gt;;". For example,
        /// "C;115200;9600;" gives PC speed 115200 and ECR speed 9600. Each value is passed to
        /// m_Parent.ComboSelect with its combo box. A missing ';' returns false, and the fields
        /// already handled keep their values.
        /// </summary>
        private bool GetCommSpeed()
        {
            ClearCommSpeed();

            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }

            // Same error handling as GetDateTime: silent while m_Initial is set, otherwise a "not
            // supported" message for a '4' at byte 3 and the generic display for anything else.
            byte[] CMD      = m_Parent.m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "C;");
            byte[] Response = m_Serial.SendCommand(CMD, 10, true);
            if (!m_Parent.AnalyzeResponse(Response))
            {
                m_Parent.m_Serial.EndCommunication();
                
                if (m_Initial)
                {
                    return false;
                }
                if (Response.Length > 3 && Response[3] == '4')
                {
                    ErrorNotSupported("COM speed");
                }
                else
                {
                    m_Parent.ShowResponseError(Response);
                }
                return false;
            }
            string data = m_Parent.m_Proto.GetStringResponseData(Response);
            string tmp;

            // The first ';' ends the echoed key, and the two speeds follow, each terminated by its
            // own ';'.
            int idx = data.IndexOf(';');
            if (-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            data = data.Substring(idx+1);
            idx = data.IndexOf(';');
            if(-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            tmp = data.Substring(0, idx);
            m_Parent.ComboSelect(cmbPCSpeed, tmp);
            data = data.Substring(idx + 1);
            idx = data.IndexOf(';');
            if (-1 == idx)
            {
                m_Parent.m_Serial.EndCommunication();
                return false;
            }
            tmp = data.Substring(0, idx);
            m_Parent.ComboSelect(cmbECRSpeed, tmp);
            m_Parent.m_Serial.EndCommunication();
            return true;
        }
        
        /// <summary>
        /// Sends the two combo texts as "&lt;pc&gt;;&lt;ecr&gt;" under key "C;", then moves the
        /// local link to the new ECR speed.
        /// </summary>
        private bool SetCommSpeed()
        {
            // The combo text is used as typed or selected. The empty first item therefore sends an
            // empty field.
            string dt = cmbPCSpeed.Text + ";" + cmbECRSpeed.Text;
            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }
            if (!m_Parent.SetStringSetting("C;", dt))
            {
                m_Parent.m_Serial.EndCommunication();
                if (m_Parent.m_Response.Length > 3 && m_Parent.m_Response[3] == '4')
                {
                    ErrorNotSupported("COM speed");
                }
                else
                {
                    m_Parent.ShowResponseError(m_Parent.m_Response);
                }
                
                return false;
            }
            // The session is closed at the old speed before the baud rate changes. The exchange
            // above has to finish on the rate the device was using.
            m_Parent.m_Serial.EndCommunication();
            int speed;
            // An empty or non-numeric ECR entry falls back to 9600. The same value goes to
            // m_Parent.UpdateSpeed and to m_Serial.BaudRate, so both sides stay in step.
            if (!int.TryParse(cmbECRSpeed.Text, out speed))
            {
                speed = 9600;
            }
            m_Parent.UpdateSpeed(speed);
            m_Serial.BaudRate = speed;
            return true;
        }

        /// <summary>
        /// ShortWaitStart and ShortWaitEnd bracket the query chosen by the selected tab index.
        /// Indices that match no constant run nothing between them. Errors are reported inside the
        /// Get methods, so their results are not used here.
        /// </summary>
        private void btnRemoteLoad_Click(object sender, EventArgs e)
        {
            m_Parent.ShortWaitStart(tabMain);

            switch (tabMain.SelectedIndex)
            {
                case TAB_DATETIME_NO:
                    {
                        if (!GetDateTime())
                        {
                            break;
                        }
                    }
                    break;
                case TAB_UART_NO:
                    {
                        if (!GetCommSpeed())
                        {
                            break;
                        }
                    }
                    break;
                case TAB_SIGNAL_NO:
                    {
                        GetSignalStrength();
                        if (!GetStatus())
                        {
                            break;
                        }
                    }
                    break;
                // The Z task is requested only if the X request succeeded. The two parsed blocks
                // are joined with a line break; if X failed, both parts are empty strings.
                case TAB_TASKS_NO:
                    {
                        m_GetTaskError = false;
                        string tasks = GetTask('X');
                        string taskZ = "";
                        if (!m_GetTaskError)
                        {
                            taskZ = GetTask('Z');
                        }
                        
                        txtTasks.Text = tasks + m_NewLine + taskZ;
                    }
                    break;
                case TAB_SIM_NO:
                    {
                        GetSIMData();
                    }
                    break;
                default:
                    break;
            }
            m_Parent.ShortWaitEnd(tabMain);
        }

        /// <summary>
        /// Sends query "8" and shows fields 1 and 2 of the reply as IMSI and MSIDN. It removes the
        /// "G;8;" text first, then splits the rest on ';'.
        /// </summary>
        private bool GetSIMData()
        {
            lblIMSI.Text = "";
            lblMSIDN.Text = "";
            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }

            string cmdStr = "8";

            byte[] CMD = m_Parent.m_Proto.CreateCommand(NormevioProtocol.CMD_GET, cmdStr);

            byte[] Response = m_Serial.SendCommand(CMD, 10, true);

            if (!m_Parent.AnalyzeResponse(Response))
            {
                m_Parent.m_Serial.EndCommunication();
                m_Parent.ShowResponseError(Response);
                return false;
            }

            string resp = m_Parent.m_Proto.GetStringResponseData(Response);

            // Replace removes every occurrence of "G;8;", not only a leading one, before the
            // split.
            resp = resp.Replace("G;8;", "");

            String[] data = resp.Split(';');
            // With fewer than three fields, the labels stay blank and the method still returns
            // true.
            if (data.Length > 2)
            {
                string imsi = data[1];
                string msidn = data[2];
                // A field made of a single double-quote character is shown as "N/A".
                if(imsi == "\"")
                {
                    imsi = "N/A";
                }
                if(msidn == "\"")
                {
                    msidn = "N/A";
                }
                    
                lblIMSI.Text = imsi;
                lblMSIDN.Text = msidn;
            }
            m_Parent.m_Serial.EndCommunication();
            return true;
        }

        private void ShowError(string Error)
        {
            MessageBox.Show(Error);
        }

        /// <summary>
        /// Bounds-checked array access. For example, GetS(new[]{"a"}, 3) returns "" instead of
        /// throwing, which lets the parsers read optional trailing fields.
        /// </summary>
        private string GetS(string[] str, int idx)
        {
            if (str.Length > idx)
            {
                return str[idx];
            }
            return "";
        }

        /// <summary>
        /// Sends "D;&lt;type&gt;;" and returns the reply formatted by ParseTask. It returns an
        /// empty string both when the session cannot start and when the reply is rejected. Only the
        /// second case sets m_GetTaskError.
        /// </summary>
        private string GetTask(char type)
        {
            if(!m_Parent.m_Serial.StartCommunication())
            {
                return "";
            }

            string cmdStr = "D;" + type + ';';
            byte[] CMD    = m_Parent.m_Proto.CreateCommand(NormevioProtocol.CMD_GET, cmdStr);

            byte[] Response = m_Serial.SendCommand(CMD, 10, true);

            if (!m_Parent.AnalyzeResponse(Response))
            {
                m_Parent.m_Serial.EndCommunication();
                m_Parent.ShowResponseError(Response);
                // Read by btnRemoteLoad_Click to skip the follow-up Z request. The caller resets
                // the flag before the first request.
                m_GetTaskError = true;
                return "";
            }

            string resp = m_Parent.m_Proto.GetStringResponseData(Response);
            resp = ParseTask(resp);
            m_Parent.m_Serial.EndCommunication();
            return resp;
        }

        /// <summary>
        /// Field layout after splitting on ';': 0 type, 1 count, 2 ID, 3 start date, 4 end date, 5
        /// send date, 6 X counter, 7 period, 8 retry flag, 9 retry counter, 10 retry date. Fields 4
        /// and 6 are shown only for type "X". Missing fields are read as "" through GetS.
        /// </summary>
        private string ParseTask(string resp)
        {
            string task = "";
            String[] data = resp.Split(';');
            int cnt = 0;
            int retryCnt = 0;

            string tskType = GetS(data, 0);
            Int32.TryParse(GetS(data, 1), out cnt);
            task = "Task type: " + tskType + m_NewLine;
            // A count of zero, a negative count, or a count that is not a number produces only the
            // type line and "Missing".
            if (cnt > 0)
            {
                task += "Task ID: " + GetS(data, 2) + m_NewLine;
                task += "Start Date: \t" + GetS(data, 3) + m_NewLine;
                if (tskType == "X")
                {
                    task += "End Date: \t" + GetS(data, 4) + m_NewLine;
                }
                task += "Send Date: \t" + GetS(data, 5) + m_NewLine;
                if (tskType == "X")
                {
                    task += "X Counter: " + GetS(data, 6) + m_NewLine;
                }
                string period = "";
                int    period2 = 0;
                // A non-numeric period parses as 0.
                Int32.TryParse(GetS(data, 7), out period2);
                if (tskType == "Z")
                {
                    // Z periods are converted from minutes to whole days by integer division by
                    // 1440. For example, 10080 becomes 7 days and 1000 becomes 0 days. Every other
                    // type prints the raw minutes.
                    period2 /= 24*60;
                    period = period2.ToString() + " days.";
                }
                else
                {
                    period = period2.ToString() + " minutes.";
                }
                
                task += "Period: " + period + m_NewLine;
                // The retry lines are added only when field 8 parses to a positive number.
                Int32.TryParse(GetS(data, 8), out retryCnt);
                if (retryCnt > 0)
                {
                    task += "Retry Counter: " + GetS(data, 9) + m_NewLine;
                    task += "Retry Date: \t" + GetS(data, 10) + m_NewLine;
                }
            }
            else
            {
                task += "Missing"+ m_NewLine;
            }
            return task;

        }

        /// <summary>
        /// Sends query "9;" and fills the status labels. All labels are cleared first, so fields
        /// the reply omits show blank instead of stale values.
        /// </summary>
        private bool GetStatus()
        {
            lblConn.Text        = "";
            lblFMNo.Text        = "";
            lblLastErr.Text     = "";
            lblRegNo.Text       = "";
            lblSN.Text          = "";
            lblStatusText.Text  = "";
            lblTaskID.Text      = "";
            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }

            string cmdStr = "9;";
            byte[] CMD = m_Parent.m_Proto.CreateCommand(NormevioProtocol.CMD_GET, cmdStr);
            // This query uses the long timeout. The normal timeout is restored right after
            // SendCommand returns, so later queries do not inherit the longer wait.
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            byte[] Response = m_Serial.SendCommand(CMD, 10, true);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;
            if (!m_Parent.AnalyzeResponse(Response))
            {
                m_Parent.m_Serial.EndCommunication();
                m_Parent.ShowResponseError(Response);
                return false;
            }
            string resp = m_Parent.m_Proto.GetStringResponseData(Response);
            String[] data = resp.Split(';');
            // Replies with three fields or fewer leave every label blank but still return true.
            if(data.Length > 2)
            {
                int enableCode = 0;
                Int32.TryParse(GetS(data, 2), out enableCode);
                // Codes 1 to 4 set a status text. Any other non-zero code leaves the status text
                // blank.
                if(enableCode != 0)
                {
                    switch(enableCode)
                    {
                        case 1:
                            lblStatusText.Text = "Terminal initialization";
                            break;
                        case 2:
                            lblStatusText.Text = "SIM missing";
                            break;
                        case 3:
                            lblStatusText.Text = "GSM missing";
                            break;
                        case 4:
                            lblStatusText.Text = "Service mode";
                            break;
                    }
                }

                // Details are filled only for 0 (OK) and 4 (service mode). Codes 1 to 3 show just
                // their status text.
                if (enableCode == 0 || enableCode == 4)
                {
                    if (enableCode == 0)
                    {
                        lblStatusText.Text = "Status OK";
                    }
                    int errPoll = 0;
                    Int32.TryParse(GetS(data, 3), out errPoll);
                    // Field 3 is shown as its integer value. Non-numeric text shows as 0.
                    lblConn.Text = errPoll.ToString();
                    errPoll = 0;
                    Int32.TryParse(GetS(data, 4), out errPoll);
                    // Both 0 and 1 display "OK". A value outside 0 to 9 leaves the label blank.
                    switch (errPoll)
                    {
                        case 0:
                            lblLastErr.Text = "OK";
                            break;
                        case 1:
                            lblLastErr.Text = "OK";
                            break;
                        case 2:
                            lblLastErr.Text = "ERROR";
                            break;
                        case 3:
                            lblLastErr.Text = "HW ERROR";
                            break;
                        case 4:
                            lblLastErr.Text = "PARSER ERR";
                            break;
                        case 5:
                            lblLastErr.Text = "PROTOCOL ERR";
                            break;
                        case 6:
                            lblLastErr.Text = "FTP ERR";
                            break;
                        case 7:
                            lblLastErr.Text = "GPRS ERR";
                            break;
                        case 8:
                            lblLastErr.Text = "HTTP ERR";
                            break;
                        case 9:
                            lblLastErr.Text = "SOCK ERR";
                            break;
                    }
                    // Fields 5/6, 7/8, 9/10 and 11/12 each pair a presence flag with a value. Each
                    // value is shown only when its flag parses to a positive number.
                    errPoll = 0;
                    Int32.TryParse(GetS(data, 5), out errPoll);
                    if (errPoll > 0)
                    {
                        lblRegNo.Text = GetS(data, 6);
                    }
                    errPoll = 0;
                    Int32.TryParse(GetS(data, 7), out errPoll);
                    if (errPoll > 0)
                    {
                        lblSN.Text = GetS(data, 8);
                    }
                    errPoll = 0;
                    Int32.TryParse(GetS(data, 9), out errPoll);
                    if (errPoll > 0)
                    {
                        lblFMNo.Text = GetS(data, 10);
                    }
                    errPoll = 0;
                    Int32.TryParse(GetS(data, 11), out errPoll);
                    if (errPoll > 0)
                    {
                        lblTaskID.Text = GetS(data, 12);
                    }
                }
            }

            m_Parent.m_Serial.EndCommunication();
            return true;

        }

        /// <summary>
        /// Sends "2;S;", strips that echo from the reply and parses at most the first three
        /// remaining characters. A remainder of "031" shows 31. If those three characters are not
        /// an integer, 0 is shown.
        /// </summary>
        private bool GetSignalStrength()
        {
            lblSignalStrength.Text = "";
            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }

            string cmdStr = "2;S;";
            byte[] CMD = m_Parent.m_Proto.CreateCommand(NormevioProtocol.CMD_GET, cmdStr);
            // Uses the same long-timeout bracket as GetStatus.
            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            byte[] Response = m_Serial.SendCommand(CMD, 10, true);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;
            if (!m_Parent.AnalyzeResponse(Response))
            {
                m_Parent.m_Serial.EndCommunication();
                m_Parent.ShowResponseError(Response);
                return false;
            }
            string resp = m_Parent.m_Proto.GetStringResponseData(Response);
            resp = resp.Replace("2;S;", "");
            int signalStrength = 0;
            if(resp.Length > 3)
            {
                resp = resp.Substring(0,3);
            }
            Int32.TryParse(resp, out signalStrength);
            lblSignalStrength.Text = signalStrength.ToString();
            m_Parent.m_Serial.EndCommunication();
            return true;
        }


        /// <summary>
        /// Only the date/time and COM speed indices write anything. Any other selected tab runs
        /// just the wait start and end calls.
        /// </summary>
        private void btnRemoteSave_Click(object sender, EventArgs e)
        {
            int selIdx = tabMain.SelectedIndex;
            m_Parent.ShortWaitStart(tabMain);
            switch (selIdx)
            {
                case TAB_DATETIME_NO:
                    {
                        if (!SetDateTime())
                        {
                            break;
                        }
                    }
                    break;
                case TAB_UART_NO:
                    {
                        SetCommSpeed();
                    }
                    break;
            }
            m_Parent.ShortWaitEnd(tabMain);
        }

        /// <summary>
        /// Sends CMD_SET "4;2;&lt;password&gt;;" with the password inserted as typed. It also
        /// blanks the date/time text boxes before connecting.
        /// </summary>
        private bool DoSoftRest(string pwd)
        {
            ClearDateTimeTxt();

            if (!m_Parent.m_Serial.StartCommunication())
            {
                return false;
            }

            byte[] CMD = m_Parent.m_Proto.CreateCommand(NormevioProtocol.CMD_SET, "4;2;" + pwd + ";");

            byte[] Response = m_Serial.SendCommand(CMD, 10, true);
            if (!m_Parent.AnalyzeResponse(Response))
            {
                m_Parent.m_Serial.EndCommunication();
                m_Parent.ShowResponseError(Response);
                return false;
            }
            m_Parent.m_Serial.EndCommunication();
            return true;
        }

        /// <summary>
        /// The result of DoSoftRest is not used. DoSoftRest reports a failed reply itself before
        /// returning.
        /// </summary>
        private void btnSoftReset_Click(object sender, EventArgs e)
        {
            m_Parent.ShortWaitStart(tabMain);
            string pwd = txtSoftResetPwd.Text;

            DoSoftRest(pwd);
            m_Parent.ShortWaitEnd(tabMain);
        }

        /// <summary>
        /// Public, so it can be called directly as well as from the button. It asks the parent to
        /// refresh its serial settings when a parent is set, then rereads signal strength followed
        /// by status.
        /// </summary>
        public void btnRefreshStatus_Click(object sender, EventArgs e)
        {
            if (m_Parent != null)
            {
                m_Parent.UpdateSerial();
            }
            
            GetSignalStrength();
            GetStatus();
        }
    }
}
