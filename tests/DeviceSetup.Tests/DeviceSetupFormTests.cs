using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpectrumMeterBLE;
using Xunit;

namespace DeviceSetup.Tests
{
    // Drives the real dialog as its caller joins it, on the stand-in's air file, which is
    // process-wide: the tests of this one class run one at a time. Each test uses addresses of its own.
    public class DeviceSetupFormTests
    {
        private static readonly string m_strAirPath = Path.Combine(Path.GetTempPath(), "device-setup-tests-air.txt");
        private readonly BleDeviceInfo[] m_ainfoSlots = new BleDeviceInfo[4];
        private DeviceSetupForm m_form;

        private void Open(params string[] astrAirLines)
        {
            File.WriteAllLines(m_strAirPath, astrAirLines);
            Environment.SetEnvironmentVariable("BLE_STANDIN_DEVICES", m_strAirPath);
            m_form = new DeviceSetupForm(m_ainfoSlots, () => { }, (cmdCode, userId, payload) => { });
            m_form.Show();
        }

        // Pumps the form's messages until the condition holds or the seconds pass.
        private bool Pump(Func<bool> cond, double dSeconds = 5)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!cond() && watch.Elapsed.TotalSeconds < dSeconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return cond();
        }

        private T Find<T>(string strName) where T : Control
        {
            return (T)m_form.Controls.Find(strName, true)[0];
        }

        private BindingList<BleDeviceInfo> Listed
        {
            get { return (BindingList<BleDeviceInfo>)Find<ListBox>("m_lstbxDevices").DataSource; }
        }

        [Fact]
        public void Scan_ListsEachSensorOnceAndNoOtherDevice()
        {
            Open("A00000000001 NSP32-A", "A00000000002 NSP32-B", "A00000000003 Phone");
            Pump(() => false, 3.5);
            Assert.Equal(new ulong[] { 0xA00000000001, 0xA00000000002 }, Listed.Select(info => info.Address).OrderBy(a => a));
        }
    }
}
