// Plays the Device Setup dialog's caller: hands in four plot slots and two callbacks, shows the
// dialog, and prints what the callbacks report and the slots once the dialog hides.
using System;
using System.Windows.Forms;
using SpectrumMeterBLE;

namespace DeviceSetupExample
{
    static class Program
    {
        private static BleDeviceInfo[] m_ainfoDevices = new BleDeviceInfo[4];

        [STAThread]
        static void Main()
        {
            DeviceSetupForm form = new DeviceSetupForm(m_ainfoDevices, new DeviceSetupForm.DeviceInfoChangedDlgt(PrintSlots),
                new NanoLambdaNSP32.OnReturnPacketReceivedDelegate(PrintPacket));
            form.ShowDialog();
            Console.WriteLine("Dialog hidden.");
            PrintSlots();
        }

        private static void PrintSlots()
        {
            for (int i = 0; i < m_ainfoDevices.Length; i++)
            {
                BleDeviceInfo info = m_ainfoDevices[i];
                Console.WriteLine("slot {0}: {1}", i, info == null ? "" : info + ", plot title \"" + info.PlotTitle + "\"");
            }
        }

        private static void PrintPacket(byte cmdCode, byte userId, byte[] payload)
        {
            Console.WriteLine("packet: command 0x{0:X2}, user id {1}, payload {2} bytes", cmdCode, userId, payload.Length);
        }
    }
}
