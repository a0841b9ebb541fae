/*
 * Scans for Bluetooth LE advertisements, lists devices whose advertised name starts with "NSP32",
 * and lets the user bind them to up to four plot slots. The constructor builds per-slot control
 * arrays indexed by each control's Tag, binds the detected list to the list box and starts the
 * watcher. Advertisement and disconnect callbacks are re-posted to the UI thread with BeginInvoke.
 * A connect resolves the device, finds the service, subscribes to notifications on one
 * characteristic and stores another, and notification bytes are then fed to that slot's NSP32
 * object. The slot array passed in by the caller is updated in place, and the caller is told of
 * each change through the DeviceInfoChanged delegate.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using System.Windows.Forms;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Storage.Streams;

namespace SpectrumMeterBLE
{
    public partial class DeviceSetupForm : Form
    {
        
        /// <summary>
        /// Parameterless callback raised after a slot is connected or disconnected, so the owner
        /// can reread the shared slot array.
        /// </summary>
        public delegate void DeviceInfoChangedDlgt();
        private DeviceInfoChangedDlgt m_dlgtDeviceInfoChanged;        
        private NanoLambdaNSP32.OnReturnPacketReceivedDelegate m_dlgtPacketRcvd;
        /// <summary>
        /// Shared slot array: the index is the plot index and the Tag of that slot's controls, and
        /// null marks a free slot. Its length bounds the loops in the BLE callbacks, while the
        /// control arrays always hold four entries.
        /// </summary>
        private BleDeviceInfo[] m_ainfoConnectedDevices;
        private Button[] m_abtnConnect;
        private Label[] m_alblDevice;
        private TextBox[] m_atxtbxPlotTitle;
        private Button[] m_abtnDisconnect;
        /// <summary>
        /// A BindingList keeps the list box in step as advertisements, the timer and a successful
        /// connect add or remove entries.
        /// </summary>
        private BindingList<BleDeviceInfo> m_lstDetectedBleDevices;
        private BluetoothLEAdvertisementWatcher m_bleWatcher;
        /// <summary>
        /// The service UUID looked up on connect. The Tx characteristic below is subscribed for
        /// notifications, while the Rx characteristic is only stored on the device info.
        /// </summary>
        private readonly Guid ServiceGuid = new Guid("6e400001-b5a3-f393-e0a9-e50e24dcca3e");
        private readonly Guid RxCharGuid = new Guid("6e400002-b5a3-f393-e0a9-e50e24dcca3e");
        private readonly Guid TxCharGuid = new Guid("6e400003-b5a3-f393-e0a9-e50e24dcca3e");

        /// <summary>
        /// The array must accept the indexes 0 to 3, because slots are written by the controls' Tag
        /// values.
        /// </summary>
        public DeviceSetupForm(BleDeviceInfo[] ainfoConnectedDevices, DeviceInfoChangedDlgt dlgtDeviceInfoChanged, NanoLambdaNSP32.OnReturnPacketReceivedDelegate dlgtPacketRcvd)
        {
            InitializeComponent();
            m_ainfoConnectedDevices = ainfoConnectedDevices;
            m_dlgtDeviceInfoChanged = dlgtDeviceInfoChanged;
            m_dlgtPacketRcvd = dlgtPacketRcvd;
            m_abtnConnect = new Button[] { m_btnConnect0, m_btnConnect1, m_btnConnect2, m_btnConnect3 };
            m_alblDevice = new Label[] { m_lblDevice0, m_lblDevice1, m_lblDevice2, m_lblDevice3 };
            m_atxtbxPlotTitle = new TextBox[] { m_txtbxPlotTitle0, m_txtbxPlotTitle1, m_txtbxPlotTitle2, m_txtbxPlotTitle3 };
            m_abtnDisconnect = new Button[] { m_btnDisconnect0, m_btnDisconnect1, m_btnDisconnect2, m_btnDisconnect3 };
            m_lstDetectedBleDevices = new BindingList<BleDeviceInfo>();
            m_lstbxDevices.DataSource = m_lstDetectedBleDevices;
            // Scanning begins as soon as the form is constructed, not when it is first shown.
            StartBleListening();
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the form, the watcher and any open connections
        /// alive, so the owner can show the same instance again.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = true;
            Hide();
        }

        private void StartBleListening()
        {
            m_bleWatcher = new BluetoothLEAdvertisementWatcher();
            m_bleWatcher.ScanningMode = BluetoothLEScanningMode.Active;
            // A device is reported once its signal reaches -80 dBm and is treated as out of range
            // after staying below -90 dBm for the 2000 ms timeout.
            m_bleWatcher.SignalStrengthFilter.InRangeThresholdInDBm = -80;
            m_bleWatcher.SignalStrengthFilter.OutOfRangeThresholdInDBm = -90;
            m_bleWatcher.Received += OnAdvertisementReceived;
            m_bleWatcher.SignalStrengthFilter.OutOfRangeTimeout = TimeSpan.FromMilliseconds(2000);
            m_bleWatcher.SignalStrengthFilter.SamplingInterval = TimeSpan.FromMilliseconds(1000);
            m_bleWatcher.Start();
        }

        private delegate void OnAdvertisementReceivedDlgt(BluetoothLEAdvertisementWatcher watcher, BluetoothLEAdvertisementReceivedEventArgs eventArgs);
        private void OnAdvertisementReceived(BluetoothLEAdvertisementWatcher watcher, BluetoothLEAdvertisementReceivedEventArgs eventArgs)
        {
            // When called from another thread, the handler posts itself to the UI thread with the
            // same arguments, so the bound list is only changed there.
            if(InvokeRequired)
            {
                this.BeginInvoke(new OnAdvertisementReceivedDlgt(OnAdvertisementReceived), new object[] { watcher, eventArgs });
                return;
            }
            BleDeviceInfo info = new BleDeviceInfo(eventArgs.Advertisement.LocalName, eventArgs.BluetoothAddress, DateTime.Now);
            // IndexOf relies on BleDeviceInfo equality, so a repeated advertisement refreshes
            // UpdateTime instead of adding a duplicate, and that time keeps the timer from
            // expiring the entry.
            int idx = m_lstDetectedBleDevices.IndexOf(info);
            if (idx >= 0)
            {
                m_lstDetectedBleDevices[idx].UpdateTime = DateTime.Now;
                return;
            }
            else if (info.Name.StartsWith("NSP32"))
            {
                // An advertisement with an empty local name fails the prefix test and is dropped,
                // so a device appears only once a packet carrying its name arrives.
                m_lstDetectedBleDevices.Add(info);
            }
        }

        /// <summary>
        /// Returns false at the first failing step and leaves whatever was acquired so far (device,
        /// service, Tx characteristic) in info, where DisconnectDeviceAtIdx can release it.
        /// </summary>
        private async Task<bool> ConnectToDevice(BleDeviceInfo info)
        {
            BluetoothLEDevice device = await BluetoothLEDevice.FromBluetoothAddressAsync(info.Address);
            if(device == null)
            {
                return false;
            }
            info.BleDevice = device;
            info.BleDevice.ConnectionStatusChanged += Device_ConnectionStatusChanged;
            var res = await info.BleDevice.GetGattServicesForUuidAsync(ServiceGuid);
            if(res.Status != GattCommunicationStatus.Success)
            {
                return false;
            }
            // GetGattServicesForUuidAsync can succeed with an empty list, so the first service or
            // null is taken, and the null check covers an absent service.
            GattDeviceService service = res.Services.FirstOrDefault();
            if(service == null)
            {
                return false;
            }
            info.BleService = service;
            var resultTx = await service.GetCharacteristicsForUuidAsync(TxCharGuid);
            if (resultTx.Status != GattCommunicationStatus.Success)
            {
                return false;
            }
            GattCharacteristic CharTx = resultTx.Characteristics.FirstOrDefault();
            if(CharTx == null)
            {
                return false;
            }
            info.BleTxChar = CharTx;
            // The handler is attached before notifications are enabled, so the first value the
            // device sends is not missed.
            CharTx.ValueChanged += CharTx_ValueChanged;
            try
            {
                // Writing Notify to the client configuration descriptor asks the device to push Tx
                // values, and a thrown exception counts as a failed connect.
                GattCommunicationStatus statusTx = await CharTx.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify);
                if (statusTx != GattCommunicationStatus.Success)
                {
                    return false;
                }
            }
            catch 
            {
                return false;
            }
            // The result and characteristic variables are reused for the Rx lookup.
            resultTx = await service.GetCharacteristicsForUuidAsync(RxCharGuid);
            if(resultTx.Status != GattCommunicationStatus.Success)
            {
                return false;
            }
            CharTx = resultTx.Characteristics.FirstOrDefault();
            if(CharTx == null)
            {
                return false;
            }
            info.BleRxChar = CharTx;

            return true;
        }

        /// <summary>
        /// Finds the slot by device reference and frees it. If no slot holds the device, for
        /// example after a manual disconnect, nothing happens.
        /// </summary>
        private void Device_ConnectionStatusChanged(BluetoothLEDevice sender, object args)
        {
            if (sender.ConnectionStatus == BluetoothConnectionStatus.Disconnected)
            {
                for (int i = 0; i < m_ainfoConnectedDevices.Length; i++)
                {
                    if (m_ainfoConnectedDevices[i] != null && m_ainfoConnectedDevices[i].BleDevice == sender)
                    {
                        DisconnectDeviceAtIdx(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the slot by characteristic reference and feeds the bytes to its NSP32 in arrival
        /// order. Any read or parse exception is swallowed, and the rest of that notification is
        /// dropped.
        /// </summary>
        private void CharTx_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            for (int i = 0; i < m_ainfoConnectedDevices.Length; i++)
            {
                if(m_ainfoConnectedDevices[i] != null && m_ainfoConnectedDevices[i].BleTxChar == sender)
                {
                    try
                    {
                        DataReader reader = DataReader.FromBuffer(args.CharacteristicValue);
                        var nsp32 = m_ainfoConnectedDevices[i].NSP32;
                        while (reader.UnconsumedBufferLength > 0)
                        {
                            nsp32.OnReturnByteReceived(reader.ReadByte());
                        }
                    }
                    catch
                    {
                    }
                    break;
                }
            }        
        }

        private delegate void DisconnectDeviceAtIdxDlgt(int iIdx);
        /// <summary>
        /// Works on a free slot, a fully connected one, or a partly connected one. It turns
        /// notifications off, disposes the service and device, clears the slot, resets the controls
        /// and notifies the owner, and after the await it continues on the UI thread.
        /// </summary>
        private async void DisconnectDeviceAtIdx(int iIdx)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DisconnectDeviceAtIdxDlgt(DisconnectDeviceAtIdx), new object[] { iIdx });
                return;
            }
            BleDeviceInfo info = m_ainfoConnectedDevices[iIdx];
            if (info != null && info.BleTxChar != null)
            {
                try
                {
                    // Turning notifications off is best effort, so a failure here does not stop
                    // the remaining cleanup.
                    await info.BleTxChar.WriteClientCharacteristicConfigurationDescriptorAsync(
                        GattClientCharacteristicConfigurationDescriptorValue.None);
                    info.BleTxChar.Service.Dispose();
                }
                catch
                {
                }
            }
            if (info != null)
            {
                if (info.BleService != null)
                {
                    info.BleService.Dispose();
                }
                if (info.BleDevice != null)
                {
                    info.BleDevice.Dispose();
                }
            }
            // The slot is cleared only after the await, so the owner callback below already sees
            // it empty.
            m_ainfoConnectedDevices[iIdx] = null;
            m_alblDevice[iIdx].Text = "";
            m_abtnConnect[iIdx].Enabled = true;
            m_abtnDisconnect[iIdx].Enabled = false;
            if (m_dlgtDeviceInfoChanged != null)
            {
                m_dlgtDeviceInfoChanged();
            }
        }


        private async void m_btnConnect_Click(object sender, EventArgs e)
        {
            // The Tag holds the slot index, "0" to "3", which indexes all four control arrays.
            int iBtnIdx = Convert.ToInt32(((Button)sender).Tag);
            BleDeviceInfo info = (BleDeviceInfo)m_lstbxDevices.SelectedItem;
            if (info == null)
            {
                MessageBox.Show("Please selct device to connect.");
                return;
            }
            // A lookup or GATT call that throws fails the connect like one that reports failure,
            // rather than escaping this async void handler.
            bool bConnected;
            try
            {
                bConnected = await ConnectToDevice(info);
            }
            catch
            {
                bConnected = false;
            }
            if (bConnected) // success
            {
                info.PlotIdx = iBtnIdx;
                // The title is copied once here, and later edits reach the device info through
                // m_txtbxPlotTitle_TextChanged.
                info.PlotTitle = m_atxtbxPlotTitle[iBtnIdx].Text;
                info.AttachNewNSP32(m_dlgtPacketRcvd);
                // The slot index, 0 to 3, is passed as the byte argument, so the cast cannot
                // overflow.
                info.NSP32.GetWavelength((byte)iBtnIdx);
                // The connected entry itself is removed, as the timer or an advertisement may have
                // changed the list during the await.
                m_lstDetectedBleDevices.Remove(info);
                m_ainfoConnectedDevices[iBtnIdx] = info;
                m_alblDevice[iBtnIdx].Text = info.ToString();
                m_abtnConnect[iBtnIdx].Enabled = false;
                m_abtnDisconnect[iBtnIdx].Enabled = true;
                if(m_dlgtDeviceInfoChanged != null)
                {
                    m_dlgtDeviceInfoChanged();
                }
            }
            else
            {
                // The failed info is put in the slot so that the cleanup releases whatever
                // ConnectToDevice acquired, then frees the slot and resets its controls.
                m_ainfoConnectedDevices[iBtnIdx] = info;
                // DisconnectDeviceAtIdx is async void, so this message box can appear before its
                // cleanup has finished.
                DisconnectDeviceAtIdx(iBtnIdx);
                MessageBox.Show("Unable to connect to the device.");
            }
        }

        private void m_btnDisconnect_Click(object sender, EventArgs e)
        {
            int iIdx = Convert.ToInt32(((Button)sender).Tag);
            DisconnectDeviceAtIdx(iIdx);
        }


        private void m_txtbxPlotTitle_TextChanged(object sender, EventArgs e)
        {
            // Edits made while the slot is free change no device info, and the box text is read
            // again when that slot connects.
            int iIdx = Convert.ToInt32(((TextBox)sender).Tag);
            var info = m_ainfoConnectedDevices[iIdx];
            if (info != null)
            {
                info.PlotTitle = m_atxtbxPlotTitle[iIdx].Text;
            }
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // Only hides the form, so scanning and the list timer keep running.
            Hide();
        }

        /// <summary>
        /// Runs every 1000 ms and removes expired entries. The i-- counters the shift from
        /// RemoveAt: with A, B and C where A is expired, B moves to index 0 and the loop checks
        /// index 0 again.
        /// </summary>
        private void m_tmrUpdate_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < m_lstDetectedBleDevices.Count; i++)
            {
                if (m_lstDetectedBleDevices[i].IsExpired)
                {
                    m_lstDetectedBleDevices.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
