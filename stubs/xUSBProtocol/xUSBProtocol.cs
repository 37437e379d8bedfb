// Stand-in for the USB bridge driver library and the board behind the bridge. The real driver,
// bridge and board can't be had here, so this keeps only the members the program calls: a
// connection that opens when ReInitialize is called (unless NO_USB_BRIDGE is set, which stands
// for an unplugged bridge) and a board holding 256 register bytes per 7-bit I2C address.
using System;

namespace xUSBProtocol
{
    public class xUSBProtocol
    {
        public enum Status
        {
            NO_ERROR,
            ERROR_USB
        }

        public enum BusSpeed
        {
            FULL_SPEED
        }

        public enum EasyScaleSpeed
        {
            EASYSCALE_NORMAL
        }

        public enum ResistorValue
        {
            high
        }

        /// <summary>
        /// Register bytes of the board, by 7-bit address and register; all 0 on a new connection.
        /// </summary>
        private readonly byte[,] board = new byte[128, 256];
        private bool isOpen = false;
        private string protocolVersion = "";

        public bool IsBridgeAttached
        {
            get { return isOpen; }
        }

        public bool IsVersionOk
        {
            get { return isOpen; }
        }

        public string ProtocolVersion
        {
            get { return protocolVersion; }
        }

        public bool DoesUserWantToUpdateUSBBridge
        {
            get { return isOpen; }
        }

        public bool targetAttached()
        {
            return isOpen;
        }

        /// <summary>
        /// Opens the connection when the bridge is plugged in; the bridge then runs the given image.
        /// </summary>
        public void ReInitialize(byte[] image, string version)
        {
            if (Environment.GetEnvironmentVariable("NO_USB_BRIDGE") != null)
            {
                return;
            }
            isOpen = true;
            protocolVersion = version;
        }

        public Status setPullUps(ResistorValue sda, ResistorValue scl, ResistorValue easyScale)
        {
            return isOpen ? Status.NO_ERROR : Status.ERROR_USB;
        }

        public Status WriteGPIOlines(byte line0, byte line1, byte line2, byte line3,
            byte line4, byte line5, byte line6, byte line7)
        {
            return isOpen ? Status.NO_ERROR : Status.ERROR_USB;
        }

        public Status i2cReadByteFromRegister(byte address, byte register, ref byte value)
        {
            if (!isOpen)
            {
                return Status.ERROR_USB;
            }
            value = board[address, register];
            return Status.NO_ERROR;
        }

        public Status i2cWriteByteToRegister(byte address, byte register, byte value)
        {
            if (!isOpen)
            {
                return Status.ERROR_USB;
            }
            board[address, register] = value;
            return Status.NO_ERROR;
        }

        public Status easyScale_WriteByteToRegister_V2(byte address, byte value, EasyScaleSpeed speed,
            bool ackRequired, bool verify, ref bool ack)
        {
            if (!isOpen)
            {
                return Status.ERROR_USB;
            }
            ack = true;
            return Status.NO_ERROR;
        }

        public Status easyScale_ChangeModePin(bool enabled)
        {
            return isOpen ? Status.NO_ERROR : Status.ERROR_USB;
        }
    }
}
