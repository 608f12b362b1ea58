/*
 * Each test drives the Locks and Status tabs of a new MainForm, and its ParametersForm, through
 * FormDriver against the module on DevicePort. Every setting a test changes is written back in a
 * finally block: the PIN, the status reply, the clock and the two speeds. The later tests can then
 * read the values that the first tests assert. A correct PIN entry takes the module's "2;B;"
 * branch, which sets "2;9" to "0" and "2;7" to "READY" in memory, and no command sets them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;

namespace GPRSControl.Tests
{
    /// <summary>
    /// Jobs 5, 6 and 8 against the stand-in module (stubs/gprs-module.txt). Each test leaves the
    /// module's state as it found it, but for the PIN entered, which nothing can undo.
    /// </summary>
    [TestFixture]
    public class ParametersLocksStatusTests : DeviceFixture
    {
        /// <summary>
        /// {0} takes the status code: 1 to 4 in the refresh loop, and 0 when the reply that shows
        /// "Status OK" is put back.
        /// </summary>
        const string StatusReply = "0;{0};1;7;1;RG000123;1;SN4455667;1;FM7788990;1;TASK42";

        ParametersForm Parameters
        {
            // Read again on every use, so it follows whichever instance the main form holds at
            // that moment.
            get { return FormDriver.Get<ParametersForm>(m_Form, "m_ParametersForm"); }
        }

        void SelectTab(string text)
        {
            TabControl tabs = FormDriver.Get<TabControl>(m_Form, "tabctlSettings");
            foreach (TabPage page in tabs.TabPages)
            {
                // Matched on the tab's visible text; a text that matches no tab leaves the
                // selection as it was.
                if (page.Text == text)
                {
                    tabs.SelectedTab = page;
                }
            }
            // Pumps events so that the chosen page is shown before any handler runs.
            Application.DoEvents();
        }

        List<string> PinAction(string handler, string pin, string newPin)
        {
            FormDriver.Get<TextBox>(m_Form, "txtLOCKPin").Text = pin;
            FormDriver.Get<TextBox>(m_Form, "txtLOCKNewPin").Text = newPin;
            // Both boxes are filled before the click, and the boxes the click opens are returned.
            return FormDriver.Run(() => FormDriver.Click(m_Form, handler));
        }

        [Test]
        public void LocksRefreshShowsThePinStateAndEnterPinTakesTheCurrentPin()
        {
            SelectTab("3. Locks");
            FormDriver.Click(m_Form, "btnLOCKRefresh_Click");
            Assert.AreEqual("SIM PIN", FormDriver.Text(m_Form, "txtPinType"));
            Assert.AreEqual("3", FormDriver.Text(m_Form, "txtPinCount"));
            Assert.IsTrue(FormDriver.Checked(m_Form, "chkWAITSim"));
            Assert.IsTrue(FormDriver.Checked(m_Form, "chkLOCKSim"));

            // This text differs from the module's refusal of a wrong PIN seen below, and the wait
            // box stays checked.
            CollectionAssert.AreEqual(new[] { "Invalid Pin." }, PinAction("btnLOCKLoad_Click", "12a4", ""));
            Assert.IsTrue(FormDriver.Checked(m_Form, "chkWAITSim"));

            // The module's "2;B;" branch matches the PIN "1234" and sets the wait state to "0" and
            // the type to "READY", which the form shows.
            CollectionAssert.IsEmpty(PinAction("btnLOCKLoad_Click", "1234", ""));
            Assert.IsFalse(FormDriver.Checked(m_Form, "chkWAITSim"));
            Assert.AreEqual("READY", FormDriver.Text(m_Form, "txtPinType"));

            // The "2;A;" branch checks the old PIN against the stored one before it stores the new
            // one.
            CollectionAssert.IsEmpty(PinAction("btnLOCKSave_Click", "1234", "4321"));
            try
            {
                CollectionAssert.IsEmpty(PinAction("btnLOCKLoad_Click", "4321", ""));
                // The old PIN now fails, and the module's status "90" appears as the incorrect
                // password message.
                CollectionAssert.AreEqual(new[] { "Error has occured:\n - Incorrect password" },
                    PinAction("btnLOCKLoad_Click", "1234", ""));
            }
            finally
            {
                // Must run even when an assertion fails; otherwise every later PIN check would be
                // made against "4321".
                CollectionAssert.IsEmpty(PinAction("btnLOCKSave_Click", "4321", "1234"));
            }
        }

        [Test]
        public void PinLockClickSetsTheToggledLock()
        {
            SelectTab("3. Locks");
            FormDriver.Click(m_Form, "btnLOCKRefresh_Click");
            CheckBox lockBox = FormDriver.Get<CheckBox>(m_Form, "chkLOCKSim");
            // Two toggles from the state read here leave the module's lock as it was found.
            bool locked = lockBox.Checked;
            for (int i = 0; i < 2; i++)
            {
                // The "2;9;" branch refuses any lock change whose PIN does not match, so the PIN
                // is filled in before each click.
                FormDriver.Get<TextBox>(m_Form, "txtLOCKPin").Text = "1234";
                // A click toggles the box before the Click handler runs.
                List<string> boxes = FormDriver.Run(() => FormDriver.Call(lockBox, "OnClick", EventArgs.Empty));
                CollectionAssert.IsEmpty(boxes);
                locked = !locked;
                Assert.AreEqual(locked, lockBox.Checked, "read back from the module");
            }
        }

        [Test]
        public void LocksRefreshWhereNothingAnswersFails()
        {
            SelectTab("3. Locks");
            FormDriver.Get<ComboBox>(m_Form, "cmbPort").Text = FormDriver.DeadPort;

            FormDriver.Click(m_Form, "btnLOCKRefresh_Click");

            // The dead port is set after the tab is chosen, so only the refresh is aimed at it.
            Assert.AreEqual("PIN refresh failed.", Status);
        }

        [Test]
        public void StatusRefreshShowsSignalAndStatus()
        {
            SelectTab("4. Status");
            Button refresh = FormDriver.Get<Button>(Parameters, "btnRefreshStatus");
            // PerformClick goes through the real button, not reflection.
            refresh.PerformClick();

            Assert.AreEqual("23", FormDriver.Text(Parameters, "lblSignalStrength"));
            Assert.AreEqual("Status OK", FormDriver.Text(Parameters, "lblStatusText"));
            Assert.AreEqual("1", FormDriver.Text(Parameters, "lblConn"));
            Assert.AreEqual("GPRS ERR", FormDriver.Text(Parameters, "lblLastErr"));
            Assert.AreEqual("RG000123", FormDriver.Text(Parameters, "lblRegNo"));
            Assert.AreEqual("SN4455667", FormDriver.Text(Parameters, "lblSN"));
            Assert.AreEqual("FM7788990", FormDriver.Text(Parameters, "lblFMNo"));
            Assert.AreEqual("TASK42", FormDriver.Text(Parameters, "lblTaskID"));

            string[] texts = { "Terminal initialization", "SIM missing", "GSM missing", "Service mode" };
            try
            {
                for (int code = 1; code <= 4; code++)
                {
                    m_Form.UpdateSerial();
                    // The module keeps the reply under "9", so the next refresh reads it. Code 2,
                    // for example, shows texts[1], "SIM missing", with no task ID.
                    Assert.IsTrue(m_Form.SetStringSetting("9;", string.Format(StatusReply, code)));
                    refresh.PerformClick();
                    Assert.AreEqual(texts[code - 1], FormDriver.Text(Parameters, "lblStatusText"));
                    // Only service mode still shows the details.
                    Assert.AreEqual(code == 4 ? "TASK42" : "", FormDriver.Text(Parameters, "lblTaskID"));
                }
            }
            finally
            {
                m_Form.UpdateSerial();
                Assert.IsTrue(m_Form.SetStringSetting("9;", string.Format(StatusReply, 0)));
            }
        }

        [Test]
        public void ParametersOpensWithTheModuleDateTimeAndSpeeds()
        {
            FormDriver.Click(m_Form, "btnExternal_Click");

            Assert.IsTrue(Parameters.Visible);
            // These are the values that the date test's finally block writes back.
            Assert.AreEqual("13-12-2026 12:05:0", DateTimeShown());
            Assert.AreEqual("9600", FormDriver.Text(Parameters, "cmbPCSpeed"));
            Assert.AreEqual("9600", FormDriver.Text(Parameters, "cmbECRSpeed"));
        }

        string DateTimeShown()
        {
            return FormDriver.Text(Parameters, "txtDD") + "-" + FormDriver.Text(Parameters, "txtMM") + "-"
                + FormDriver.Text(Parameters, "txtYYYY") + " " + FormDriver.Text(Parameters, "txtHH") + ":"
                + FormDriver.Text(Parameters, "txtMIN") + ":" + FormDriver.Text(Parameters, "txtSS");
        }

        /// <summary>
        /// There is no seconds argument, so the seconds box keeps its text, and numbers go in
        /// without leading zeros.
        /// </summary>
        void SetDateTimeBoxes(int day, int month, int year, int hour, int minute)
        {
            FormDriver.Get<TextBox>(Parameters, "txtDD").Text = day.ToString();
            FormDriver.Get<TextBox>(Parameters, "txtMM").Text = month.ToString();
            FormDriver.Get<TextBox>(Parameters, "txtYYYY").Text = year.ToString();
            FormDriver.Get<TextBox>(Parameters, "txtHH").Text = hour.ToString();
            FormDriver.Get<TextBox>(Parameters, "txtMIN").Text = minute.ToString();
        }

        [Test]
        public void DateTimeFromPcIsSavedAndLoadedBackAndAnInvalidDateRefused()
        {
            FormDriver.Click(m_Form, "btnExternal_Click");
            // The remote Save and Load handlers work on the selected tab: 0 for the date, 1 for
            // the speeds, 2 for the SIM.
            Parameters.tabMain.SelectedIndex = 0;
            try
            {
                FormDriver.Click(Parameters, "btnDTPC_Click");
                DateTime pc = new DateTime(int.Parse(FormDriver.Text(Parameters, "txtYYYY")),
                    int.Parse(FormDriver.Text(Parameters, "txtMM")), int.Parse(FormDriver.Text(Parameters, "txtDD")),
                    int.Parse(FormDriver.Text(Parameters, "txtHH")), int.Parse(FormDriver.Text(Parameters, "txtMIN")), 0);
                CollectionAssert.IsEmpty(FormDriver.Run(() => FormDriver.Click(Parameters, "btnRemoteSave_Click")));
                // The boxes are overwritten so that the load below has to fill them again.
                SetDateTimeBoxes(1, 1, 2000, 0, 0);

                FormDriver.Click(Parameters, "btnRemoteLoad_Click");
                // The module stores its clock as "dd-MM-yyyy HH:mm", so seconds read back as 0. A
                // PC time of 7-3-2027 9:04, for example, shows "07-03-2027 09:04:0".
                Assert.AreEqual(pc.ToString("dd-MM-yyyy HH:mm") + ":0", DateTimeShown());

                SetDateTimeBoxes(31, 2, 2027, 10, 0);
                // 31 February fails the module's exact date parse, which answers status "01",
                // shown as "Invalid command".
                CollectionAssert.AreEqual(new[] { "Error has occured:\n - Invalid command" },
                    FormDriver.Run(() => FormDriver.Click(Parameters, "btnRemoteSave_Click")));
            }
            finally
            {
                SetDateTimeBoxes(13, 12, 2026, 12, 5);
                FormDriver.Click(Parameters, "btnRemoteSave_Click");
            }
        }

        [Test]
        public void ComSpeedSaveSetsBothSpeedsAndTheMainSpeedFollowsTheEcrSpeed()
        {
            FormDriver.Click(m_Form, "btnExternal_Click");
            Parameters.tabMain.SelectedIndex = 1;
            ComboBox pcSpeed = FormDriver.Get<ComboBox>(Parameters, "cmbPCSpeed");
            ComboBox ecrSpeed = FormDriver.Get<ComboBox>(Parameters, "cmbECRSpeed");
            try
            {
                // The module's "C;" branch takes both speeds only if each is in its list, and
                // stores them as "19200;38400".
                pcSpeed.SelectedItem = "19200";
                ecrSpeed.SelectedItem = "38400";
                CollectionAssert.IsEmpty(FormDriver.Run(() => FormDriver.Click(Parameters, "btnRemoteSave_Click")));
                // The main window's speed follows the ECR speed, not the PC speed.
                Assert.AreEqual("38400", FormDriver.Text(m_Form, "cmbSpeed"));

                // Both boxes are reset so that the load below has to set them again.
                pcSpeed.SelectedIndex = 0;
                ecrSpeed.SelectedIndex = 0;
                FormDriver.Click(Parameters, "btnRemoteLoad_Click");
                Assert.AreEqual("19200", pcSpeed.Text);
                Assert.AreEqual("38400", ecrSpeed.Text);
            }
            finally
            {
                pcSpeed.SelectedItem = "9600";
                ecrSpeed.SelectedItem = "9600";
                FormDriver.Click(Parameters, "btnRemoteSave_Click");
            }
            // Checked after the finally block, once 9600 has been saved back.
            Assert.AreEqual("9600", FormDriver.Text(m_Form, "cmbSpeed"));
        }

        [Test]
        public void SimLoadShowsImsiAndNaForALoneQuote()
        {
            FormDriver.Click(m_Form, "btnExternal_Click");
            Parameters.tabMain.SelectedIndex = 2;

            FormDriver.Click(Parameters, "btnRemoteLoad_Click");

            Assert.AreEqual("284011234567890", FormDriver.Text(Parameters, "lblIMSI"));
            // By the test's name, a reply holding a lone quote for the number appears as "N/A".
            Assert.AreEqual("N/A", FormDriver.Text(Parameters, "lblMSIDN"));
        }
    }
}
