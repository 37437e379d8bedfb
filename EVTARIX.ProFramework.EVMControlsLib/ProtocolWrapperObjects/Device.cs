/*
 * Holds the per-device state that the protocol wrappers share: the USB connector object, the
 * target's hardware address, the firmware image and version for the bridge, and the bus speeds.
 * Every member is a plain get/set pair with no validation. The I2C and EasyScale wrapper
 * constructors fill most fields, and the wrappers' later calls read them back, so assigning a
 * property here changes what those wrappers send.
 */
namespace EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects
{
    public class Device : IDevice
    {
        #region IDevice Members

        /// <summary>
        /// Object of XUsbProtocol in use
        /// </summary>
        private xUSBProtocol.xUSBProtocol usb;
        /// <summary>
        /// Every wrapper call goes through this connector; the EasyScale CreatNewConnector replaces
        /// it with a fresh instance.
        /// </summary>
        public xUSBProtocol.xUSBProtocol Usb
        {
            get { return usb; }
            set { usb = value; }
        }

        private byte _hardwareAddress;
        /// <summary>
        /// A seven-bit target address, as the wrapper constructors' docs say, passed unchanged to
        /// each register read and write.
        /// </summary>
        public byte hardwareAddress{
            get
            {
                return _hardwareAddress;
            }
            set
            {
                _hardwareAddress = value;
            }
        }

        private byte[] _requestedImage;
        /// <summary>
        /// These image bytes are handed to ReInitialize when a wrapper opens the bridge.
        /// </summary>
        public byte[] requestedImage
        {
            get
            {
                return _requestedImage;
            }
            set
            {
                _requestedImage = value;
            }
        }

        private byte _firmwareFamilyCode;
        /// <summary>
        /// The wrapper constructors parse the three version bytes from firmwareVersion, and
        /// BridgeVersionNeeded joins them again.
        /// </summary>
        public byte firmwareFamilyCode
        {
            get
            {
                return _firmwareFamilyCode;
            }
            set
            {
                _firmwareFamilyCode = value;
            }
        }

        private byte _firmwareMajorVersion;
        public byte firmwareMajorVersion
        {
            get
            {
                return _firmwareMajorVersion;
            }
            set
            {
                _firmwareMajorVersion = value;
            }
        }

        private byte _firmwareMinorVersion;
        public byte firmwareMinorVersion
        {
            get
            {
                return _firmwareMinorVersion;
            }
            set
            {
                _firmwareMinorVersion = value;
            }
        }

        private string _firmwareVersion;
        public string firmwareVersion
        {
            get
            {
                return _firmwareVersion;
            }
            set
            {
                _firmwareVersion = value;
            }
        }

        private xUSBProtocol.xUSBProtocol.BusSpeed _busSpeed;
        /// <summary>
        /// The I2C wrapper stores its speed here, while the EasyScale wrapper passes
        /// easyScaleBusSpeed on each write.
        /// </summary>
        public xUSBProtocol.xUSBProtocol.BusSpeed busSpeed
        {
            get
            {
                return _busSpeed;
            }
            set
            {
                _busSpeed = value;
            }
        }

        private xUSBProtocol.xUSBProtocol.EasyScaleSpeed _easyScaleBusSpeed;
        public xUSBProtocol.xUSBProtocol.EasyScaleSpeed easyScaleBusSpeed
        {
            get
            {
                return _easyScaleBusSpeed;
            }
            set
            {
                _easyScaleBusSpeed = value;
            }
        }

        private bool _isDeviceOperational;
        public bool isDeviceOperational
        {
            get
            {
                return _isDeviceOperational;
            }
            set
            {
                _isDeviceOperational = value;
            }
        }
        #endregion
    }
}
