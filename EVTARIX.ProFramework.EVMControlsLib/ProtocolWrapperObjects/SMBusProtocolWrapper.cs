/*
 * Implements IDeviceProtocol for SMBus with no working members: the constructor stores nothing,
 * and every property getter and setter and every method throws NotImplementedException. An
 * instance can be created, but any member call on it then fails. This differs from the I2C and
 * EasyScale wrappers, which query a shared Device record.
 */
using System;

namespace EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects
{
    public class SMBusProtocolWrapper : IDeviceProtocol
    {
        #region IDeviceProtocol Members

        /// <summary>
        /// Creates no Device or connector, so there is no state for the members below to use.
        /// </summary>
        public SMBusProtocolWrapper()
        {
        }
        /// <summary>
        /// User wants to use USB Bridge
        /// </summary>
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

        /// <summary>
        /// Unlike the other wrappers, these bridge checks cannot be read: reading any of these
        /// properties throws rather than returning false.
        /// </summary>
        public bool IsBridgeAttached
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

        public bool IsBridgeVersionOkay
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

        public string BridgeVersionNeeded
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

        public bool AreDeviceAndBridgeConnectedAndOperational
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
        /// <summary>
        /// Ack and BridgeVersion throw on both get and set, just as the I2C wrapper's versions do.
        /// </summary>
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

        /// <summary>
        /// MyDevice throws, so callers cannot reach a Device through this wrapper.
        /// </summary>
        public IDevice MyDevice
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

        /// <summary>
        /// The read and both write overloads throw, so no data can pass through this wrapper.
        /// </summary>
        public byte ReadByteFromDevice(byte regAddress)
        {
            throw new NotImplementedException();
        }

        public bool WriteByteToDevice(byte regAddress, byte byteValue)
        {
            throw new NotImplementedException();
        }

        public bool WriteByteToDevice(byte byteValue,ref bool returnAck)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Opening the bridge, the operational check, the mode pin and connector replacement all
        /// throw as well.
        /// </summary>
        public void Open_USB_Bridge()
        {
            throw new NotImplementedException();
        }

        public bool IsEVMOperational()
        {
            throw new NotImplementedException();
        }

        public bool WriteModeToDevice(bool enabled)
        {
            throw new NotImplementedException();
        }

        public void CreatNewConnector()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
