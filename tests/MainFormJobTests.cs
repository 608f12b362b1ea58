/*
 * Each test gets a new MainForm from DeviceFixture, set to DevicePort at 9600, and drives its
 * private handlers through FormDriver. Message boxes are gathered by FormDriver.Run, so an empty
 * list means none appeared. The module keeps its settings in memory for as long as it runs, so a
 * test that writes one through SetStringSetting puts the old value back in a finally block;
 * otherwise later tests would read the changed value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;

namespace GPRSControl.Tests
{
    /// <summary>
    /// Jobs 2, 3, 4, 7 and 9 against the stand-in module (stubs/gprs-module.txt). NUnit runs this
    /// fixture before ParametersLocksStatusTests, which enters the PIN.
    /// </summary>
    [TestFixture]
    public class MainFormJobTests : DeviceFixture
    {
        [Test]
        public void FindSelectsTheModulePortAndSpeedAndEnablesParameters()
        {
            // Port, speed and the Parameters button start out wrong or disabled, so each assertion
            // below can only pass if the Find click changed it.
            FormDriver.Get<ComboBox>(m_Form, "cmbPort").Text = "/dev/ttyS0";
            FormDriver.Get<ComboBox>(m_Form, "cmbSpeed").SelectedItem = "115200";
            FormDriver.Get<Button>(m_Form, "btnExternal").Enabled = false;

            List<string> boxes = FormDriver.Run(() => FormDriver.Click(m_Form, "btnFind_Click"));

            CollectionAssert.IsEmpty(boxes);
            Assert.AreEqual(FormDriver.DevicePort, FormDriver.Text(m_Form, "cmbPort"));
            Assert.AreEqual("9600", FormDriver.Text(m_Form, "cmbSpeed"));
            Assert.IsTrue(FormDriver.Get<Button>(m_Form, "btnExternal").Enabled);
        }

        [Test]
        public void ConnectLoadsEveryTab()
        {
            // Run closes any box that would otherwise block the click, so an unexpected warning
            // shows up as a failed assertion rather than a hung test.
            List<string> boxes = FormDriver.Run(() => FormDriver.Click(m_Form, "btnConnect_Click"));

            CollectionAssert.IsEmpty(boxes);
            Assert.AreEqual("LOADED", Status);
            Assert.AreEqual("internet", FormDriver.Text(m_Form, "txtGPSAPN"));
            Assert.AreEqual("10", FormDriver.Text(m_Form, "txtGPRSIP1"));
            Assert.AreEqual("4", FormDriver.Text(m_Form, "txtGPRSDNS24"));
            Assert.AreEqual("SIM PIN", FormDriver.Text(m_Form, "txtPinType"));
            Assert.IsTrue(FormDriver.Checked(m_Form, "chkWAITSim"));
            Assert.IsTrue(FormDriver.Checked(m_Form, "chkLOCKSim"));
            // The module answers "5;00;" with the count of consecutive keys "5;1", "5;2" and so
            // on, so three entries means the keys stop at "5;3".
            Assert.AreEqual(3, FormDriver.Get<ListBox>(m_Form, "lstLog").Items.Count);
            // The main form keeps its parameters form in m_ParametersForm, and connecting also
            // fills that form's status labels.
            ParametersForm parameters = FormDriver.Get<ParametersForm>(m_Form, "m_ParametersForm");
            Assert.AreEqual("23", FormDriver.Text(parameters, "lblSignalStrength"));
            Assert.AreEqual("SN4455667", FormDriver.Text(parameters, "lblSN"));
            Assert.IsTrue(FormDriver.Get<Button>(m_Form, "btnConnect").Enabled);
        }

        [Test]
        public void ConnectWhereNothingAnswersEndsAtLoadErrorWithTheControlsEnabled()
        {
            FormDriver.Get<ComboBox>(m_Form, "cmbPort").Text = FormDriver.DeadPort;

            List<string> boxes = FormDriver.Run(() => FormDriver.Click(m_Form, "btnConnect_Click"));

            CollectionAssert.IsEmpty(boxes);
            // The assertions on the button and the cursor show that a failed load still hands the
            // form back to the user.
            Assert.AreEqual("LOAD ERROR", Status);
            Assert.IsTrue(FormDriver.Get<Button>(m_Form, "btnConnect").Enabled);
            Assert.AreEqual(Cursors.Default, m_Form.Cursor);
        }

        [Test]
        public void ConnectWarnsOfAnAddressThatIsNotTheNapAddress()
        {
            // Called before the first direct SetStringSetting, since no click handler has used the
            // port yet in this test.
            m_Form.UpdateSerial();
            try
            {
                // Another host, a host name, and a text that is no address.
                foreach (string address in new[] { "http://10.199.1.2:7790/rfdmon/FDMonitorPort", "http://nap.example:7790/rfdmon/FDMonitorPort", "nap" })
                {
                    // The module stores the address under the longest state key that the data
                    // starts with, "0;1", and its Get of "0;1;" then returns it.
                    Assert.IsTrue(m_Form.SetStringSetting("0;1;", address));

                    List<string> boxes = FormDriver.Run(() => FormDriver.Click(m_Form, "btnConnect_Click"));

                    // The last argument labels a failure with the address that caused it, and
                    // LOADED shows that the warning does not stop the load.
                    CollectionAssert.AreEqual(new[] { "Invalid NAP address!" }, boxes, address);
                    Assert.AreEqual("LOADED", Status, address);
                }
            }
            finally
            {
                // Puts back the address that the connect test expects to load without a warning.
                Assert.IsTrue(m_Form.SetStringSetting("0;1;", "http://10.199.1.1:7790/rfdmon/FDMonitorPort"));
            }
        }

        [Test]
        public void GprsLoadShowsTheSevenSettings()
        {
            FormDriver.Click(m_Form, "btnGPRSLoad_Click");

            Assert.AreEqual("GPRS Settings loaded successfully.", Status);
            Assert.AreEqual("30", FormDriver.Text(m_Form, "txtGPRSTimeout"));
            Assert.AreEqual("internet", FormDriver.Text(m_Form, "txtGPSAPN"));
            Assert.AreEqual("gprsuser", FormDriver.Text(m_Form, "txtGPRSUser"));
            Assert.AreEqual("gprspass", FormDriver.Text(m_Form, "txtGPRSPassword"));
            Assert.AreEqual("10.20.30.40", IP("txtGPRSIP"));
            Assert.AreEqual("8.8.8.8", IP("txtGPRSDNS1"));
            Assert.AreEqual("8.8.4.4", IP("txtGPRSDNS2"));
        }

        [Test]
        public void GprsLoadWhereNothingAnswersFails()
        {
            FormDriver.Get<ComboBox>(m_Form, "cmbPort").Text = FormDriver.DeadPort;

            FormDriver.Click(m_Form, "btnGPRSLoad_Click");

            Assert.AreEqual("GPRS Settings load failed!", Status);
            // The form is new, so the APN box can only be empty if the failed load wrote nothing
            // into it.
            Assert.AreEqual("", FormDriver.Text(m_Form, "txtGPSAPN"));
        }

        string IP(string prefix)
        {
            return FormDriver.Text(m_Form, prefix + "1") + "." + FormDriver.Text(m_Form, prefix + "2") + "."
                + FormDriver.Text(m_Form, prefix + "3") + "." + FormDriver.Text(m_Form, prefix + "4");
        }

        [Test]
        public void IpBoxesMoveByTabIndexAndTakeNumbersUpTo255()
        {
            TextBox ip1 = FormDriver.Get<TextBox>(m_Form, "txtGPRSIP1");
            TextBox ip2 = FormDriver.Get<TextBox>(m_Form, "txtGPRSIP2");
            TextBox ip4 = FormDriver.Get<TextBox>(m_Form, "txtGPRSIP4");

            Assert.AreSame(ip2, FormDriver.Call(m_Form, "GetNextControl", ip1));
            // Tab order runs on past the last IP box into the first box of DNS 1.
            Assert.AreSame(FormDriver.Get<TextBox>(m_Form, "txtGPRSDNS11"), FormDriver.Call(m_Form, "GetNextControl", ip4));
            Assert.AreSame(ip1, FormDriver.Call(m_Form, "GetPreviousControl", ip2));

            // The boxes are read-only in this build; enabled, the keys move the focus.
            FormDriver.Call(m_Form, "EnableGPRS", true);
            // The page has to be shown and events pumped before Focus can move the focus to a box
            // on it.
            FormDriver.Get<TabControl>(m_Form, "tabctlSettings").SelectedIndex = 1;
            Application.DoEvents();
            ip1.Focus();
            FormDriver.Call(m_Form, "txtIP_KeyDown", ip1, new KeyEventArgs(Keys.Enter));
            Assert.IsTrue(ip2.Focused, "Enter");
            FormDriver.Call(m_Form, "txtIP_KeyDown", ip2, new KeyEventArgs(Keys.Control | Keys.Left));
            Assert.IsTrue(ip1.Focused, "Ctrl+Left");
            FormDriver.Call(m_Form, "txtIP_KeyDown", ip1, new KeyEventArgs(Keys.Control | Keys.Right));
            Assert.IsTrue(ip2.Focused, "Ctrl+Right");

            ip1.Text = "255";
            ip2.Text = "256";
            List<string> boxes = FormDriver.Run(() =>
            {
                // Both calls run inside one Run, so the boxes are collected in order. 255 passes;
                // 256 brings one "Invalid IP" box and empties its box.
                FormDriver.Call(m_Form, "txtIP_Validating", ip1, new System.ComponentModel.CancelEventArgs());
                FormDriver.Call(m_Form, "txtIP_Validating", ip2, new System.ComponentModel.CancelEventArgs());
            });
            CollectionAssert.AreEqual(new[] { "Invalid IP" }, boxes);
            Assert.AreEqual("255", ip1.Text);
            Assert.AreEqual("", ip2.Text);
        }

        [Test]
        public void LogRefreshListsEntriesNewestFirstWithTheirTypes()
        {
            FormDriver.Click(m_Form, "btnLogRefresh_Click");

            ListBox log = FormDriver.Get<ListBox>(m_Form, "lstLog");
            CollectionAssert.AreEqual(new[]
            {
                "3.  12:30 9 modem restart",
                "2.  12:05 GPRS_ERROR gprs down",
                "1.  11:40 LOG_ENTRY power on"
            }, log.Items);

            // An entry with a time and a type alone.
            Assert.IsTrue(m_Form.SetStringSetting("5;3;", "12:30;9"));
            try
            {
                FormDriver.Click(m_Form, "btnLogRefresh_Click");

                Assert.AreEqual(3, log.Items.Count);
                // With no text, the line ends in the spaces that separate the fields.
                Assert.AreEqual("3.  12:30 9  ", log.Items[0]);
            }
            finally
            {
                // The first assertion shows how these four fields appear: "12:30", type "9", then
                // "modem restart" with spaces in place of the semicolons.
                Assert.IsTrue(m_Form.SetStringSetting("5;3;", "12:30;9;modem;restart"));
            }
        }

        [Test]
        public void AltAndDigitSelectsThatTab()
        {
            FormDriver.Call(m_Form, "MainForm_KeyDown", m_Form, new KeyEventArgs(Keys.Alt | Keys.D2));

            // KeyPreview lets the form see Alt+2 before the focused control does, and the digit
            // picks the tab whose text starts with it.
            Assert.IsTrue(m_Form.KeyPreview);
            Assert.AreEqual("2. GPRS Settings", FormDriver.Get<TabControl>(m_Form, "tabctlSettings").SelectedTab.Text);
        }
    }
}
