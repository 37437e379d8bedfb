/*
 * Drives an I2C target through the USB bridge object held in a shared Device record. The
 * constructor builds the device and its connector, sets full bus speed and splits the firmware
 * version string into three bytes. Before calling the connector, register reads and writes check
 * that the bridge is attached and that its reported protocol version equals the rebuilt version
 * string. Members that belong to the EasyScale protocol throw NotImplementedException.
 */
using System;

namespace EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects
{
    public class I2CProtocolWrapper:IDeviceProtocol
    {
        private IDevice device;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hardwareAddress">Hardware address of the device (7 bit)</param>
        /// <param name="requestedImage">Image requested in bytes</param>
        /// <param name="firmWareVersion">Image version in string (ex 63.15.1)</param>
        public I2CProtocolWrapper(byte hardwareAddress, byte[] requestedImage, string firmWareVersion)
        {
            device = new Device();
            device.Usb = new xUSBProtocol.xUSBProtocol();
            // This is the default speed; SetBusSpeed only updates the stored value.
            device.busSpeed = xUSBProtocol.xUSBProtocol.BusSpeed.FULL_SPEED;
            device.requestedImage = requestedImage;
            device.hardwareAddress = hardwareAddress;
            device.firmwareVersion = firmWareVersion;
            // Parsing matches the EasyScale wrapper: "63.15.1" gives 63, 15 and 1. A string
            // without two dots, or with a part above 255, throws here.
            string versionTemp = firmWareVersion;
            int firstIndexOfDot = versionTemp.IndexOf(".");
            device.firmwareFamilyCode = Convert.ToByte(versionTemp.Substring(0, firstIndexOfDot));
            versionTemp = versionTemp.Remove(0, firstIndexOfDot + 1);
            firstIndexOfDot = versionTemp.IndexOf(".");
            device.firmwareMajorVersion = Convert.ToByte(versionTemp.Substring(0, firstIndexOfDot));
            versionTemp = versionTemp.Remove(0, firstIndexOfDot + 1);
            device.firmwareMinorVersion = Convert.ToByte(versionTemp);
        }
        #region IDeviceProtocol Members

        public IDevice MyDevice
        {
            get
            {
                return device;
            }
            set
            {
                device = value;
            }
        }

        public bool IsBridgeAttached
        {
            get
            {
                return device.Usb.IsBridgeAttached;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsBridgeVersionOkay
        {
            get
            {
                // An exact string match: a bridge reporting "63.15.1" passes only if the parsed
                // bytes rebuild to the same text.
                return device.Usb.ProtocolVersion == this.BridgeVersionNeeded;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string BridgeVersionNeeded
        {
            get
            {
                return device.firmwareFamilyCode + "." + device.firmwareMajorVersion + "." + device.firmwareMinorVersion;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool AreDeviceAndBridgeConnectedAndOperational
        {
            get
            {
                // Both checks read connector state only, so nothing is sent to the target, unlike
                // the EasyScale version.
                return this.IsBridgeAttached && this.IsBridgeVersionOkay;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsEVMOperational()
        {
            try
            {
                // Uses the connector's IsVersionOk flag, so it can disagree with
                // IsBridgeVersionOkay, which compares strings; any exception reads as false.
                if (device.Usb.IsBridgeAttached && device.Usb.IsVersionOk )
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public byte ReadByteFromDevice(byte regAddress)
        {
            #region Initialize Required Variables
            
            byte returnedValue = 0;

            #endregion
            // When the bridge check fails, no read happens and 0 is returned, the same value as a
            // register that reads 0.
            if (AreDeviceAndBridgeConnectedAndOperational)
            {
                device.Usb.i2cReadByteFromRegister(device.hardwareAddress, regAddress, ref returnedValue);
            }
            return returnedValue;
        }

        public bool WriteByteToDevice(byte regAddress, byte byteValue)
        {
            try
            {
                // Returns false without touching the bus when the bridge is missing or its version
                // differs. It returns true only on NO_ERROR, and any exception gives false.
                if (!AreDeviceAndBridgeConnectedAndOperational)
                {
                    return false;
                }
                xUSBProtocol.xUSBProtocol.Status returnStatus = device.Usb.i2cWriteByteToRegister(device.hardwareAddress, regAddress, byteValue);
                if (returnStatus == xUSBProtocol.xUSBProtocol.Status.NO_ERROR)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }

        public void SetBusSpeed(xUSBProtocol.xUSBProtocol.BusSpeed speed)
        {
            device.busSpeed = speed;
        }

        public void Open_USB_Bridge()
        {
            try
            {
                // Passes the raw version string given to the constructor. Any exception from
                // ReInitialize is caught and discarded, so this method returns normally either
                // way.
                device.Usb.ReInitialize(device.requestedImage, device.firmwareVersion);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The mode pin, acknowledge-based write, Ack flag, bridge version and bridge status
        /// members are not supported for I2C and throw.
        /// </summary>
        public bool WriteModeToDevice(bool enabled)
        {
            throw new NotImplementedException();
        }

        public void CreatNewConnector()
        {
            throw new NotImplementedException();
        }

        public bool WriteByteToDevice(byte byteValue, ref bool returnAck)
        {
            throw new NotImplementedException();
        }

        public bool Ack
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string BridgeVersion
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool USB_Bridge_Status
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        /// <summary>
        /// Passes the first eight bytes as separate arguments. A null array or one with fewer than
        /// eight elements throws, extra elements are ignored, and there is no bridge check or
        /// exception handling here.
        /// </summary>
        public void WriteGPIOLine(byte[] gpioLine)
        {
                device.Usb.WriteGPIOlines(gpioLine[0],
                         gpioLine[1],
                         gpioLine[2],
                         gpioLine[3],
                         gpioLine[4],
                         gpioLine[5],
                         gpioLine[6],
                         gpioLine[7]                         );
        }
    }
}
