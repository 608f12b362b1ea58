/*
 * Tests for the main window and the protocol, run against the real GprsControl.ini through
 * FormDriver and against NormevioProtocol's static flags. SetUp keeps the ini text and TearDown
 * puts it back, so settings written by one test never reach the next. TearDown also sets the
 * static m_Encrypt back to true, because opening the form changes it. The window tests check the
 * tab titles, the port and speed indexes saved on close and chosen at the next start, how the
 * Encryption key is read, and a GPRS load over plain frames. The frame tests decrypt CreateCommand
 * output and check that its check bytes catch a change.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Normevio;
using NUnit.Framework;

namespace GPRSControl.Tests
{
    /// <summary>
    /// Job 1: the main window, GprsControl.ini, and the protocol's frames.
    /// </summary>
    [TestFixture]
    public class StartTests
    {
        /// <summary>
        /// Null means no ini file existed before the test, so TearDown deletes the file instead of
        /// rewriting it.
        /// </summary>
        string m_SavedIni;

        [SetUp]
        public void SaveIni()
        {
            m_SavedIni = File.Exists(FormDriver.IniPath) ? File.ReadAllText(FormDriver.IniPath) : null;
        }

        [TearDown]
        public void RestoreIni()
        {
            if (m_SavedIni == null)
            {
                File.Delete(FormDriver.IniPath);
            }
            else
            {
                File.WriteAllText(FormDriver.IniPath, m_SavedIni);
            }
            // m_Encrypt is static and OpenMainForm sets it from the ini, so without this a test
            // that turns encryption off would leave it off for the next one.
            NormevioProtocol.m_Encrypt = true;
        }

        [Test]
        public void MainWindowOpensWithFourTabs()
        {
            using (MainForm form = FormDriver.OpenMainForm())
            {
                Assert.AreEqual("GPRS Test", form.Text);
                TabControl tabs = FormDriver.Get<TabControl>(form, "tabctlSettings");
                string[] texts = new string[tabs.TabPages.Count];
                for (int i = 0; i < texts.Length; i++)
                {
                    texts[i] = tabs.TabPages[i].Text;
                }
                Assert.AreEqual(new[] { "1. Connection", "2. GPRS Settings", "3. Locks", "4. Status" }, texts);
                Assert.IsNotNull(FormDriver.Get<ListBox>(form, "lstLog"));
            }
        }

        [Test]
        public void PortAndSpeedIndexesAreWrittenOnCloseAndSelectedAtNextStart()
        {
            MainForm first = FormDriver.OpenMainForm();
            ComboBox port = FormDriver.Get<ComboBox>(first, "cmbPort");
            Assert.Greater(port.Items.Count, 1, "the device's port and /dev/ttyS0 are listed");
            // Index 1 is valid because the assertion above requires more than one port.
            port.SelectedIndex = 1;
            FormDriver.Get<ComboBox>(first, "cmbSpeed").SelectedIndex = 3;
            first.Close();

            // The ini holds the list index, not the baud rate; index 3 shows as "57600" at the
            // next start.
            StringAssert.Contains("COMSpeed=3", File.ReadAllText(FormDriver.IniPath));
            StringAssert.Contains("COMPort=1", File.ReadAllText(FormDriver.IniPath));
            using (MainForm next = FormDriver.OpenMainForm())
            {
                Assert.AreEqual(1, FormDriver.Get<ComboBox>(next, "cmbPort").SelectedIndex);
                Assert.AreEqual("57600", FormDriver.Text(next, "cmbSpeed"));
            }
        }

        [Test]
        public void OnlyEncryptionZeroInIniTurnsEncryptionOff()
        {
            foreach (string value in new[] { "0", "2", "off" })
            {
                // Set back to true on each pass so that every assertion reflects what this ini
                // value did, not the "0" from the pass before.
                NormevioProtocol.m_Encrypt = true;
                IniFile ini = new IniFile();
                ini.SetPath(FormDriver.IniPath);
                ini.IniWriteValue("setup", "Encryption", value);
                using (FormDriver.OpenMainForm())
                {
                    // Only the exact text "0" turns encryption off; "2" and "off" both leave it
                    // on.
                    Assert.AreEqual(value != "0", NormevioProtocol.m_Encrypt, "Encryption=" + value);
                }
            }
        }

        [Test]
        public void WithEncryptionOffGprsLoadWorksInPlainFrames()
        {
            IniFile ini = new IniFile();
            ini.SetPath(FormDriver.IniPath);
            ini.IniWriteValue("setup", "Encryption", "0");
            using (MainForm form = FormDriver.OpenMainForm())
            {
                Assert.IsFalse(NormevioProtocol.m_Encrypt);
                // The load has to go to the device port to get the expected "internet" APN and
                // last IP octet 40.
                FormDriver.SelectPort(form, FormDriver.DevicePort);

                FormDriver.Click(form, "btnGPRSLoad_Click");

                Assert.AreEqual("internet", FormDriver.Text(form, "txtGPSAPN"));
                Assert.AreEqual("40", FormDriver.Text(form, "txtGPRSIP4"));
            }
        }

        [Test]
        public void CommandFrameDecryptsToItsTextAndFailsTheCheckWhenChanged()
        {
            NormevioProtocol proto = new NormevioProtocol();
            byte[] frame = proto.CreateCommand(NormevioProtocol.CMD_GET, "2;1;");
            Assert.AreEqual(0x02, frame[0]);
            Assert.AreEqual(0x0A, frame[frame.Length - 1]);
            // Encrypted part: "G;2;1;" and two check bytes, before the checksum and 0x0A.
            int end = frame.Length - 3;
            Assert.AreNotEqual("G;2;1;", Encoding.ASCII.GetString(frame, 4, 6));

            // EncryptDecrypt works on the array in place, as the read of plain afterwards shows,
            // so a copy keeps frame encrypted for the tamper check.
            byte[] plain = (byte[])frame.Clone();
            Assert.IsTrue(NormevioProtocol.EncryptDecrypt(plain, 4, end, NormevioProtocol.g_default_enc_key, false));
            Assert.AreEqual("G;2;1;", Encoding.ASCII.GetString(plain, 4, 6));

            byte[] changed = (byte[])frame.Clone();
            // Flipping one bit inside the encrypted part must make EncryptDecrypt return false.
            changed[7] ^= 0x01;
            Assert.IsFalse(NormevioProtocol.EncryptDecrypt(changed, 4, end, NormevioProtocol.g_default_enc_key, false));
        }

        [Test]
        public void EncryptedFrameWithoutNewCommandModeHoldsItsCheckBytes()
        {
            // m_NewCmd is static, so the finally block sets it back to true even when an assertion
            // fails.
            NormevioProtocol.m_NewCmd = false;
            try
            {
                byte[] frame = new NormevioProtocol().CreateCommand(NormevioProtocol.CMD_GET, "0;0;");
                // 0x02, length, NBL, command, "0;0;" and two check bytes, checksum and 0x0A.
                Assert.AreEqual(13, frame.Length);
                Assert.AreEqual(0x0A, frame[12]);
                Assert.IsTrue(NormevioProtocol.EncryptDecrypt(frame, 4, 10, NormevioProtocol.g_default_enc_key, false));
                // Without new command mode, the decrypted part starts with the parameters "0;0;"
                // and not with the command letter.
                Assert.AreEqual("0;0;", Encoding.ASCII.GetString(frame, 4, 4));
            }
            finally
            {
                NormevioProtocol.m_NewCmd = true;
            }
        }
    }
}
