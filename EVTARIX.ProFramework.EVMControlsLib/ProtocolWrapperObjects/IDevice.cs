namespace EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects
{
    /// <summary>
    /// This is an interface for a Device, with all the required properties for 
    /// EVM I2C or SMBus communication to work.
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// What is the Device's USB object.
        /// </summary>
        xUSBProtocol.xUSBProtocol Usb { get; set; }

        /// <summary>
        /// What should be the Device's Hardware address
        /// 
        /// </summary>
        byte hardwareAddress { get; set; }

        /// <summary>
        /// Requested image
        /// </summary>
        byte[] requestedImage { get; set; }

        /// <summary>
        /// Firmware Family Code
        /// </summary>
        byte firmwareFamilyCode { get; set; }

        /// <summary>
        /// Firmware Major Version
        /// </summary>
        byte firmwareMajorVersion { get; set; }

        /// <summary>
        /// Firmware Minor Version
        /// </summary>
        byte firmwareMinorVersion { get; set; }

        /// <summary>
        /// Firmware Version
        /// </summary>
        string firmwareVersion { get; set; }

        /// <summary>
        /// Bus Speed
        /// </summary>
        xUSBProtocol.xUSBProtocol.BusSpeed busSpeed { get; set; }

        /// <summary>
        /// Easy SCALE Bus Speed
        /// </summary>
        xUSBProtocol.xUSBProtocol.EasyScaleSpeed easyScaleBusSpeed { get; set; }


        /// <summary>
        /// Is the device capable of taking commands
        /// </summary>
        bool isDeviceOperational { get; set; }
    }
}
