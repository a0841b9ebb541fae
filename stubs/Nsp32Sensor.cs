// Stand-in for the NSP32 spectral sensor behind a peripheral's UART service: it reads the bytes
// written to Rx as command packets and answers the wavelength command, after a short delay on a
// background thread, with its wavelength table (340 to 1010 nm in 5 nm steps, little-endian
// uint16 values), sent as Tx notifications of at most 20 bytes each.
using System;
using System.Threading.Tasks;

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    internal class Nsp32Sensor
    {
        private const int ReplyDelayMs = 50;
        private const int NotificationSize = 20;
        private const int FirstWavelengthNm = 340;
        private const int LastWavelengthNm = 1010;
        private const int WavelengthStepNm = 5;
        private readonly GattCharacteristic m_charTx;
        private readonly NanoLambdaNSP32 m_commandParser;

        internal Nsp32Sensor(GattCharacteristic charTx)
        {
            m_charTx = charTx;
            // The driver's parser serves for commands too: they share the framing of return packets.
            m_commandParser = new NanoLambdaNSP32(null, new NanoLambdaNSP32.OnReturnPacketReceivedDelegate(OnCommand));
        }

        internal void OnByteWritten(byte by)
        {
            m_commandParser.OnReturnByteReceived(by);
        }

        private void OnCommand(byte cmdCode, byte userId, byte[] payload)
        {
            if (cmdCode == NanoLambdaNSP32.CmdGetWavelength)
            {
                Task.Run(() => Reply(cmdCode, userId));
            }
        }

        private async Task Reply(byte cmdCode, byte userId)
        {
            await Task.Delay(ReplyDelayMs);
            byte[] abyTable = new byte[((LastWavelengthNm - FirstWavelengthNm) / WavelengthStepNm + 1) * 2];
            for (int i = 0; i < abyTable.Length / 2; i++)
            {
                int iWavelengthNm = FirstWavelengthNm + WavelengthStepNm * i;
                abyTable[2 * i] = (byte)iWavelengthNm;
                abyTable[2 * i + 1] = (byte)(iWavelengthNm >> 8);
            }
            byte[] abyPacket = NanoLambdaNSP32.MakePacket(cmdCode, userId, abyTable);
            for (int iOffset = 0; iOffset < abyPacket.Length; iOffset += NotificationSize)
            {
                byte[] abyNotification = new byte[Math.Min(NotificationSize, abyPacket.Length - iOffset)];
                Array.Copy(abyPacket, iOffset, abyNotification, 0, abyNotification.Length);
                m_charTx.Notify(abyNotification);
            }
        }
    }
}
