/*
 * Drives an EasyScale target through the USB bridge object held in a shared Device record. The
 * constructor creates the device and its connector and splits the firmware version string into
 * three bytes. Bridge checks then read the connector's state, and each byte write goes through
 * easyScale_WriteByteToRegister_V2 with the stored address, bus speed and Ack flag.
 * IsEVMOperational and AreDeviceAndBridgeConnectedAndOperational write bytes to the target, so
 * reading them has side effects. The register-addressed read and write of IDeviceProtocol throw
 * here.
 */
using System;

namespace EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects
{
    public class EasyScaleProtocolWrapper:IDeviceProtocol
    {
        private IDevice device;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hardwareAddress">Hardware address of the device (7 bit)</param>
        /// <param name="requestedImage">Image requested in bytes</param>
        /// <param name="firmWareVersion">Image version in string (ex 63.15.1)</param>
        public EasyScaleProtocolWrapper(byte hardwareAddress, byte[] requestedImage, string firmWareVersion)
        {
            device = new Device();
            device.Usb = new xUSBProtocol.xUSBProtocol();
            device.requestedImage = requestedImage;
            device.hardwareAddress = hardwareAddress;
            device.firmwareVersion = firmWareVersion;
            // The string is split at its first two dots: "63.15.1" gives family 63, major 15 and
            // minor 1. Construction throws if the string has fewer than two dots (Substring), if a
            // part is above 255 (Convert.ToByte), or if the string is null (IndexOf).
            string versionTemp = firmWareVersion;
            int firstIndexOfDot = versionTemp.IndexOf(".");
            device.firmwareFamilyCode = Convert.ToByte(versionTemp.Substring(0, firstIndexOfDot));
            versionTemp = versionTemp.Remove(0, firstIndexOfDot + 1);
            firstIndexOfDot = versionTemp.IndexOf(".");
            device.firmwareMajorVersion = Convert.ToByte(versionTemp.Substring(0, firstIndexOfDot));
            versionTemp = versionTemp.Remove(0, firstIndexOfDot + 1);
            device.firmwareMinorVersion = Convert.ToByte(versionTemp);
            // EasyScale writes use normal speed until SetBusSpeed changes it.
            device.easyScaleBusSpeed = xUSBProtocol.xUSBProtocol.EasyScaleSpeed.EASYSCALE_NORMAL;
        }

        #region IDeviceProtocol Members

        /// <summary>
        /// When true, writes ask the target for an acknowledge and IsEVMOperational requires one
        /// back; when false, no returned acknowledge is needed.
        /// </summary>
        private bool _ack = false;
        public bool Ack
        {
            get
            {
                return _ack;
            }
            set
            {
                _ack = value;
            }
        }
        /// <summary>
        /// Reports targetAttached from the connector, which is a separate check from
        /// IsBridgeAttached; assigning throws.
        /// </summary>
        public bool USB_Bridge_Status
        {
            get
            {
                return device.Usb.targetAttached();
            }
            set
            {
                throw new NotImplementedException();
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
        public string BridgeVersion
        {
            get
            {
                return device.Usb.ProtocolVersion;
            }
            set
            {
                throw new NotImplementedException();
            }
        }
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
        /// <summary>
        /// Rebuilt from the parsed bytes, so leading zeros are dropped: "063.15.01" comes back as
        /// "63.15.1".
        /// </summary>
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
                // The && chain stops at the first false, so no byte is written unless the bridge
                // is attached and its version is accepted.
                return this.IsBridgeAttached && this.IsBridgeVersionOkay && this.IsEVMOperational() && device.Usb.DoesUserWantToUpdateUSBBridge;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsEVMOperational()
        {
            #region Initialize Required Variables
            byte dataValue = 0;
            bool returnedAck = false;
            #endregion

            // Sets bit 7: 0 | 0x80 gives 128, the byte written below.
            dataValue = Convert.ToByte(dataValue | (1 << 7));

            //Do not Proceed if bridge is not attached to device or bridge version is not okay
            if (!this.IsBridgeAttached || !this.IsBridgeVersionOkay)
            {
                return false;
            }

            try
            {

                xUSBProtocol.xUSBProtocol.Status returnStatus = xUSBProtocol.xUSBProtocol.Status.ERROR_USB;
                // Makes at most two attempts; the loop stops at the first NO_ERROR, and otherwise
                // returnStatus keeps the last status.
                for (int i = 0; i < 2; i++)
                {
                    returnStatus = device.Usb.easyScale_WriteByteToRegister_V2(device.hardwareAddress,
                                                                           dataValue,
                                                                           device.easyScaleBusSpeed,
                                                                           _ack,
                                                                           true,
                                                                           ref returnedAck);
                    if (returnStatus == xUSBProtocol.xUSBProtocol.Status.NO_ERROR)
                    {
                        break;                        
                    }
                }

                // Success needs a clean status and, only when Ack is on, an acknowledge from the
                // target; with Ack off, any returnedAck passes.
                if (returnStatus == xUSBProtocol.xUSBProtocol.Status.NO_ERROR && (returnedAck || !_ack))
                {
                    this.WriteByteToDevice(dataValue, ref returnedAck); //Residual Ack so didn't matter, but let's crunch it
                    return true;
                }
                return false;
            }
            catch
            {
                // Any exception from the connector is reported as not operational.
                return false;
            }                
        }

        public bool WriteModeToDevice(bool enabled)
        {
            try{
                // Drives the EasyScale mode pin; a status other than NO_ERROR and any exception
                // both yield false.
                xUSBProtocol.xUSBProtocol.Status retStatus = device.Usb.easyScale_ChangeModePin(enabled);
                if (retStatus == xUSBProtocol.xUSBProtocol.Status.NO_ERROR) 
                    return true;
                else 
                    return false;
            }catch{
                return false;
            }
        }

        public bool WriteByteToDevice(byte byteValue,ref bool returnAck)
        {
            try
            {
                // With no bridge attached nothing is sent, and the method reports failure.
                if (this.device.Usb.IsBridgeAttached)
                {
                    // Returns true only on NO_ERROR; returnAck receives the acknowledge value
                    // passed back by the connector.
                    xUSBProtocol.xUSBProtocol.Status retStatus = device.Usb.easyScale_WriteByteToRegister_V2(device.hardwareAddress, byteValue, device.easyScaleBusSpeed, _ack,true, ref returnAck);
                    if (retStatus == xUSBProtocol.xUSBProtocol.Status.NO_ERROR)
                        return true;
                    else
                        return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        
        public void SetBusSpeed(xUSBProtocol.xUSBProtocol.EasyScaleSpeed speed)
        {
            device.easyScaleBusSpeed = speed;
        }

        /// <summary>
        /// Replaces the connector, so every later call on this wrapper goes through the new
        /// instance.
        /// </summary>
        public void CreatNewConnector()
        {
            device.Usb = new xUSBProtocol.xUSBProtocol();
        }
        public void Open_USB_Bridge()
        {
            // Passes the rebuilt string from BridgeVersionNeeded, not the raw constructor string
            // that the I2C wrapper uses.
            device.Usb.ReInitialize(device.requestedImage,this.BridgeVersionNeeded);
        }
        /// <summary>
        /// Register-addressed access is not supported for EasyScale; both overloads throw.
        /// </summary>
        public byte ReadByteFromDevice(byte regAddress)
        {
            throw new NotImplementedException();
        }

        public bool WriteByteToDevice(byte regAddress, byte byteValue)
        {
            throw new NotImplementedException();
        }

        public bool IsBridgeVersionOkay
        {
            get
            {
                // Taken from the connector's IsVersionOk flag rather than compared here against
                // BridgeVersionNeeded.
                return device.Usb.IsVersionOk;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
