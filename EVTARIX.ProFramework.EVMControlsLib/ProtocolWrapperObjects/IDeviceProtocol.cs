namespace EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects
{
    /// <summary>
    /// Interface to use an EVM with the EVM test gui.
    /// Provides status about the bridge connectivity and the device connectivity.
    /// </summary>
    public interface IDeviceProtocol
    {
        /// <summary>
        /// Is the USB active
        /// </summary>
        bool USB_Bridge_Status { get; set; }

        /// <summary>
        /// Is the USB Bridge Attached to the computer
        /// </summary>
        bool IsBridgeAttached { get; set; }

        /// <summary>
        /// Does the USB Bridge version match
        /// </summary>
        bool IsBridgeVersionOkay { get; set; }

        /// <summary>
        /// What version of the USB bridge is needed
        /// </summary>
        string BridgeVersionNeeded { get; set; }

        /// <summary>
        /// Are the Device and the Bridge connected and fully operational
        /// </summary>
        bool AreDeviceAndBridgeConnectedAndOperational { get; set; }

        /// <summary>
        /// Acknowledgement status variable for an I2C communication
        /// </summary>
        bool Ack { get; set; }

        /// <summary>
        /// What is the version of the USB bridge module that is 
        /// connected to the EVM
        /// </summary>
        string BridgeVersion { get; set; }

        /// <summary>
        /// An association to a Device class
        /// </summary>
        IDevice MyDevice { get; set; }

        #region Methods
        /// <summary>
        /// Read a byte from the Device
        /// </summary>
        /// <param name="regAddress">Register address from which we need to read a byte</param>
        /// <returns>Value of the register</returns>
        byte ReadByteFromDevice(byte regAddress);

        /// <summary>
        /// Write a byte to the device
        /// </summary>
        /// <param name="regAddress">What is the registers address</param>
        /// <param name="byteValue">Value of the register : 8 bit</param>
        /// <returns>if the write was succcessfull</returns>
        bool WriteByteToDevice(byte regAddress, byte byteValue);

        /// <summary>
        /// Write a byte to the device
        /// </summary>
        /// <param name="byteValue">Value of the register : 8 bit</param>
        /// <param name="returnAck">if we want the acknoledgement object of the write, call by reference</param>
        /// <returns>if the write was succcessfull</returns>
        bool WriteByteToDevice(byte byteValue, ref bool returnAck);

        /// <summary>
        /// Initalize the EVM USB Bridge for an I2C or SMBus communication
        /// </summary>
        void Open_USB_Bridge();

        /// <summary>
        /// Is the EVM Hardware operational
        /// </summary>
        /// <returns>True if the EVM Hardware is stable/operational</returns>
        bool IsEVMOperational();

        /// <summary>
        /// Set the EVM to EasyScale or I2C mode
        /// </summary>
        /// <param name="enabled">True if EasyScale</param>
        /// <returns>If mode set was success/failure
        /// </returns>
        bool WriteModeToDevice(bool enabled);

        /// <summary>
        /// Creates a new connector to USB EVM
        /// </summary>
        void CreatNewConnector();
        #endregion
    }
}
