using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SpectrumMeterBLE;
using Xunit;

namespace DeviceSetup.Tests
{
    // Drives the real dialog as its caller joins it, on the stand-in's air file, which is
    // process-wide: the tests of this one class run one at a time, each on addresses of its own.
    public class DeviceSetupFormTests
    {
        private static readonly string m_strAirPath = Path.Combine(Path.GetTempPath(), "device-setup-tests-air.txt");
        private readonly BleDeviceInfo[] m_ainfoSlots = new BleDeviceInfo[4];
        /// <summary>
        /// This counts calls of the info-changed callback. A connect adds one and freeing the slot
        /// adds another.
        /// </summary>
        private int m_iInfoChanged;
        /// <summary>
        /// This holds the command code, user id and payload length of the last packet reported. It
        /// is volatile so that each Pump pass reads it afresh.
        /// </summary>
        private volatile Tuple<byte, byte, int> m_packet;
        private DeviceSetupForm m_form;

        private void Open(params string[] astrAirLines)
        {
            // The file is written and the variable set before the form exists, so its first scan
            // already sees these sensors. Show, not ShowDialog, leaves the test thread free to
            // pump.
            File.WriteAllLines(m_strAirPath, astrAirLines);
            Environment.SetEnvironmentVariable("BLE_STANDIN_DEVICES", m_strAirPath);
            m_form = new DeviceSetupForm(m_ainfoSlots, () => m_iInfoChanged++,
                (cmdCode, userId, payload) => m_packet = Tuple.Create(cmdCode, userId, payload.Length));
            m_form.Show();
        }

        // Pumps the form's messages until the condition holds or the seconds pass.
        private bool Pump(Func<bool> cond, double dSeconds = 5)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!cond() && watch.Elapsed.TotalSeconds < dSeconds)
            {
                // DoEvents runs queued window messages on this thread, which include work posted
                // to the form's thread. Without it, nothing the form updates on its thread would
                // happen while the test waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // The condition is tested once more after the loop, so a state reached right at the
            // timeout still counts as met.
            return cond();
        }

        private T Find<T>(string strName) where T : Control
        {
            // The search is recursive and takes the first control with that name. A name that
            // matches nothing throws IndexOutOfRangeException.
            return (T)m_form.Controls.Find(strName, true)[0];
        }

        private BindingList<BleDeviceInfo> Listed
        {
            // The cast assumes the list box is bound to a BindingList of entries; any other
            // DataSource throws here.
            get { return (BindingList<BleDeviceInfo>)Find<ListBox>("m_lstbxDevices").DataSource; }
        }

        private BleDeviceInfo Connect(int iSlot, ulong ulAddress)
        {
            // The test waits until the sensor is listed, selects it, clicks the slot's connect
            // button, then waits for the slot to fill.
            Assert.True(Pump(() => Listed.Any(info => info.Address == ulAddress)));
            Find<ListBox>("m_lstbxDevices").SelectedItem = Listed.First(info => info.Address == ulAddress);
            Find<Button>("m_btnConnect" + iSlot).PerformClick();
            Assert.True(Pump(() => m_ainfoSlots[iSlot] != null));
            return m_ainfoSlots[iSlot];
        }

        private void AssertFreed(int iSlot)
        {
            Assert.True(Pump(() => m_ainfoSlots[iSlot] == null));
            Assert.Equal("", Find<Label>("m_lblDevice" + iSlot).Text);
            Assert.True(Find<Button>("m_btnConnect" + iSlot).Enabled);
            Assert.False(Find<Button>("m_btnDisconnect" + iSlot).Enabled);
            // The expected count of 2 is one call for the connect and one for the freeing.
            Assert.Equal(2, m_iInfoChanged);
        }

        [Fact]
        public void Scan_ListsEachSensorOnceAndNoOtherDevice()
        {
            Open("A00000000001 NSP32-A", "A00000000002 NSP32-B", "A00000000003 Phone");
            // A condition that never holds makes this a plain 3.5 s wait, long enough for several
            // scans to repeat each advertisement. The Phone line is expected not to be listed.
            Pump(() => false, 3.5);
            Assert.Equal(new ulong[] { 0xA00000000001, 0xA00000000002 }, Listed.Select(info => info.Address).OrderBy(a => a));
        }

        [Fact]
        public void Prune_DropsASensorNoLongerHeardOnceExpired()
        {
            Open("B00000000001 NSP32-C", "B00000000002 NSP32-D");
            Assert.True(Pump(() => Listed.Count == 2));
            File.WriteAllLines(m_strAirPath, new[] { "B00000000002 NSP32-D" });
            // The 10 s timeout covers the 5 s expiry after the sensor's last advertisement plus
            // the scans before and after it.
            Assert.True(Pump(() => Listed.Count == 1, 10));
            Assert.Equal(0xB00000000002UL, Listed[0].Address);
        }

        [Fact]
        public void Connect_FillsTheSlotAndDeliversTheWavelengthReply()
        {
            Open("C00000000001 NSP32-E");
            Find<TextBox>("m_txtbxPlotTitle2").Text = "Lamp";
            BleDeviceInfo info = Connect(2, 0xC00000000001);
            Assert.Equal(2, info.PlotIdx);
            Assert.Equal("Lamp", info.PlotTitle);
            Assert.Equal(info.ToString(), Find<Label>("m_lblDevice2").Text);
            Assert.False(Find<Button>("m_btnConnect2").Enabled);
            Assert.True(Find<Button>("m_btnDisconnect2").Enabled);
            Assert.Equal(1, m_iInfoChanged);
            Assert.Empty(Listed);
            Assert.True(Pump(() => m_packet != null));
            // The payload length of 270 is ((1010 - 340) / 5 + 1) * 2, that is 135 wavelengths of
            // 2 bytes each. The user id 2 matches the slot used.
            Assert.Equal(Tuple.Create(NanoLambdaNSP32.CmdGetWavelength, (byte)2, 270), m_packet);
        }

        [Fact]
        public void Disconnect_ByTheSlotsButtonFreesTheSlot()
        {
            Open("D00000000001 NSP32-F");
            Connect(0, 0xD00000000001);
            Find<Button>("m_btnDisconnect0").PerformClick();
            AssertFreed(0);
            // Disposing the device ends the connection, so the sensor advertises again and is
            // listed anew.
            Assert.True(Pump(() => Listed.Any(info => info.Address == 0xD00000000001)));
        }

        [Fact]
        public void Disconnect_WhenTheSensorDropsTheLinkFreesTheSlot()
        {
            Open("E00000000001 NSP32-G");
            Connect(1, 0xE00000000001);
            // An empty file makes the next scan round drop the connection and raise
            // ConnectionStatusChanged.
            File.WriteAllLines(m_strAirPath, new string[0]);
            AssertFreed(1);
        }

        [Fact]
        public void PlotTitle_FollowsTheBoxOfAConnectedSlot()
        {
            Open("F00000000001 NSP32-H");
            BleDeviceInfo info = Connect(3, 0xF00000000001);
            Find<TextBox>("m_txtbxPlotTitle3").Text = "Sample";
            // This is checked without pumping, so the title must be updated as the box's Text is
            // set.
            Assert.Equal("Sample", info.PlotTitle);
        }

        [Fact]
        public void OkAndClosing_HideTheDialogAndKeepTheSlots()
        {
            Open("AB0000000001 NSP32-I");
            BleDeviceInfo info = Connect(0, 0xAB0000000001);
            Find<Button>("m_btnOk").PerformClick();
            Assert.False(m_form.Visible);
            m_form.Show();
            // Close is expected to hide the form rather than dispose it, keeping the slot and its
            // label.
            m_form.Close();
            Assert.False(m_form.Visible);
            Assert.False(m_form.IsDisposed);
            Assert.Same(info, m_ainfoSlots[0]);
            Assert.Equal(info.ToString(), Find<Label>("m_lblDevice0").Text);
        }

        [Fact]
        public void Connect_RemovesTheConnectedEntryWhenTheListChangesMeanwhile()
        {
            Open("AC0000000001 NSP32-J", "AC0000000002 NSP32-K", "AC0000000003 NSP32-L");
            Assert.True(Pump(() => Listed.Count == 3));
            BleDeviceInfo infoSelected = Listed[1];
            BleDeviceInfo infoOther = Listed[2];
            Find<ListBox>("m_lstbxDevices").SelectedItem = infoSelected;
            Find<Button>("m_btnConnect0").PerformClick();
            Listed.RemoveAt(0);
            Assert.True(Pump(() => m_ainfoSlots[0] != null));
            Assert.DoesNotContain(infoSelected, Listed);
            Assert.Contains(infoOther, Listed);
        }
    }
}
