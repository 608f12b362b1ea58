using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Normevio;
using NUnit.Framework;

namespace GPRSControl.Tests
{
    /// <summary>
    /// Serial reads of the protocol library (jobs 2 and 3) on a pseudo-terminal pair of their own:
    /// the library's end is /tmp/gprs-test-port, the test's end /tmp/gprs-test-device.
    /// </summary>
    [TestFixture]
    public class NormevioSerialTests
    {
        const string Port = "/tmp/gprs-test-port";
        const string Device = "/tmp/gprs-test-device";

        Process m_Socat;

        [SetUp]
        public void StartPair()
        {
            File.Delete(Port);
            File.Delete(Device);
            m_Socat = Process.Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Device);
            for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists(Device)); i++)
            {
                Thread.Sleep(100);
            }
        }

        [TearDown]
        public void StopPair()
        {
            m_Socat.Kill();
            m_Socat.WaitForExit();
        }

        [Test]
        public void ReadBufferStopsAtItsSizeWhenMoreBytesArePending()
        {
            NormevioSerial serial = new NormevioSerial(Port, 9600);
            serial.GetHWPort().Open();
            using (FileStream device = new FileStream(Device, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                byte[] data = new byte[20000];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = (byte)'x';
                }
                device.Write(data, 0, data.Length);
                device.Flush();

                Assert.AreEqual(16384, serial.ReadBuffer().Length);
            }
            serial.Close();
        }

        [Test]
        public void ProbeAnsweredByAnUnknownByteFindsNoDevice()
        {
            NormevioSerial serial = new NormevioSerial(Port, 19200);
            // Separate streams, as one that reads and writes sends its read-ahead back out.
            using (FileStream device = new FileStream(Device, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream answer = new FileStream(Device, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                // A module at another speed: whatever it gets, it answers one byte of noise.
                Thread module = new Thread(() =>
                {
                    device.ReadByte();
                    answer.WriteByte(0x55);
                    answer.Flush();
                });
                module.Start();

                byte[] found = (byte[])FormDriver.Call(serial, "QueryDeviceAuto");

                module.Join();
                Assert.AreEqual(0, found[0]);
            }
        }
    }
}
