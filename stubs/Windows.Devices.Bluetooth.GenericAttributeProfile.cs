// Stand-in for the Windows Bluetooth LE API's GATT client
// (Windows.Devices.Bluetooth.GenericAttributeProfile): only the members the project calls. Each
// peripheral has the UART service with its Rx (written) and Tx (notify) characteristics, and an
// Nsp32Sensor behind them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    /// <summary>
    /// There are two members here, unlike Windows, whose GattCommunicationStatus also has
    /// ProtocolError and AccessDenied.
    /// </summary>
    public enum GattCommunicationStatus
    {
        Success,
        Unreachable
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        None,
        Notify
    }

    public class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(GattCommunicationStatus status, IReadOnlyList<GattDeviceService> lstServices)
        {
            Status = status;
            Services = lstServices;
        }

        public GattCommunicationStatus Status { get; private set; }
        public IReadOnlyList<GattDeviceService> Services { get; private set; }
    }

    public class GattCharacteristicsResult
    {
        internal GattCharacteristicsResult(GattCommunicationStatus status, IReadOnlyList<GattCharacteristic> lstCharacteristics)
        {
            Status = status;
            Characteristics = lstCharacteristics;
        }

        public GattCommunicationStatus Status { get; private set; }
        public IReadOnlyList<GattCharacteristic> Characteristics { get; private set; }
    }

    public class GattValueChangedEventArgs
    {
        internal GattValueChangedEventArgs(IBuffer buffer)
        {
            CharacteristicValue = buffer;
        }

        public IBuffer CharacteristicValue { get; private set; }
    }

    public class GattDeviceService : IDisposable
    {
        internal static readonly Guid UartUuid = new Guid("6e400001-b5a3-f393-e0a9-e50e24dcca3e");
        private static readonly Guid RxUuid = new Guid("6e400002-b5a3-f393-e0a9-e50e24dcca3e");
        private static readonly Guid TxUuid = new Guid("6e400003-b5a3-f393-e0a9-e50e24dcca3e");
        internal readonly BluetoothLEDevice m_device;
        private readonly GattCharacteristic m_charRx;
        private readonly GattCharacteristic m_charTx;

        internal GattDeviceService(BluetoothLEDevice device)
        {
            m_device = device;
            m_charTx = new GattCharacteristic(this, null);
            m_charRx = new GattCharacteristic(this, new Nsp32Sensor(m_charTx));
        }

        public Task<GattCharacteristicsResult> GetCharacteristicsForUuidAsync(Guid uuid)
        {
            List<GattCharacteristic> lstCharacteristics = new List<GattCharacteristic>();
            if (uuid == RxUuid || uuid == TxUuid)
            {
                lstCharacteristics.Add(uuid == RxUuid ? m_charRx : m_charTx);
            }
            return Task.FromResult(new GattCharacteristicsResult(GattCommunicationStatus.Success, lstCharacteristics));
        }

        /// <summary>
        /// This Dispose does nothing, unlike Windows, where disposing a GattDeviceService closes
        /// the service object and its characteristics.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class GattCharacteristic
    {
        private readonly Nsp32Sensor m_sensor;
        private volatile bool m_bNotifying;

        internal GattCharacteristic(GattDeviceService service, Nsp32Sensor sensor)
        {
            Service = service;
            m_sensor = sensor;
        }

        public GattDeviceService Service { get; private set; }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        private bool IsConnected
        {
            get { return Service.m_device.ConnectionStatus == BluetoothConnectionStatus.Connected; }
        }

        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue value)
        {
            if (!IsConnected)
            {
                return Task.FromResult(GattCommunicationStatus.Unreachable);
            }
            m_bNotifying = value == GattClientCharacteristicConfigurationDescriptorValue.Notify;
            return Task.FromResult(GattCommunicationStatus.Success);
        }

        // Bytes written to Rx go to the sensor.
        public Task<GattCommunicationStatus> WriteValueAsync(IBuffer value)
        {
            if (!IsConnected)
            {
                return Task.FromResult(GattCommunicationStatus.Unreachable);
            }
            DataReader reader = DataReader.FromBuffer(value);
            while (reader.UnconsumedBufferLength > 0)
            {
                m_sensor.OnByteWritten(reader.ReadByte());
            }
            return Task.FromResult(GattCommunicationStatus.Success);
        }

        // A Tx notification, raised only while notifications are on.
        internal void Notify(byte[] abyValue)
        {
            TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> handler = ValueChanged;
            if (m_bNotifying && IsConnected && handler != null)
            {
                handler(this, new GattValueChangedEventArgs(new ByteArrayBuffer(abyValue)));
            }
        }
    }
}
