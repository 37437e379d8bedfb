using System;
using EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects;
using Xunit;
using Usb = xUSBProtocol.xUSBProtocol;

namespace Tests
{
    public class ProtocolWrapperTests
    {
        [Fact]
        public void I2CWrapperReadsAndWritesTheDeviceOnceTheBridgeIsOpen()
        {
            // Before Open_USB_Bridge the wrapper is not attached, and a write returns false
            // instead of throwing.
            I2CProtocolWrapper i2c = new I2CProtocolWrapper(0x48, new byte[0], "17.1.2");
            Assert.False(i2c.IsBridgeAttached);
            Assert.False(i2c.WriteByteToDevice(0x03, 0x5A));

            i2c.Open_USB_Bridge();

            Assert.True(i2c.IsBridgeAttached);
            Assert.True(i2c.IsBridgeVersionOkay);
            Assert.True(i2c.AreDeviceAndBridgeConnectedAndOperational);
            Assert.True(i2c.IsEVMOperational());
            // Once the bridge is open, a written byte reads back at the same register address, and
            // an unwritten register reads 0.
            Assert.True(i2c.WriteByteToDevice(0x03, 0x5A));
            Assert.Equal(0x5A, i2c.ReadByteFromDevice(0x03));
            Assert.Equal(0x00, i2c.ReadByteFromDevice(0x04));

            // The chosen bus speed is stored on MyDevice. WriteGPIOLine takes eight line values,
            // and a seven-entry array throws IndexOutOfRangeException.
            i2c.SetBusSpeed(Usb.BusSpeed.FULL_SPEED);
            Assert.Equal(Usb.BusSpeed.FULL_SPEED, i2c.MyDevice.busSpeed);
            i2c.WriteGPIOLine(new byte[] { 1, 0, 1, 0, 1, 0, 1, 0 });
            Assert.Throws<IndexOutOfRangeException>(() => i2c.WriteGPIOLine(new byte[7]));
        }

        [Fact]
        public void I2CWrapperReadsZeroAndFailsWritesWithoutAnOperationalBridge()
        {
            Environment.SetEnvironmentVariable("NO_USB_BRIDGE", "1");
            try
            {
                // With no bridge, the open leaves the wrapper detached: reads give 0 rather than
                // failing, and writes return false.
                I2CProtocolWrapper unplugged = new I2CProtocolWrapper(0x48, new byte[0], "17.1.2");
                unplugged.Open_USB_Bridge();
                Assert.False(unplugged.IsBridgeAttached);
                Assert.False(unplugged.IsEVMOperational());
                Assert.Equal(0x00, unplugged.ReadByteFromDevice(0x03));
                Assert.False(unplugged.WriteByteToDevice(0x03, 0x5A));
            }
            finally
            {
                Environment.SetEnvironmentVariable("NO_USB_BRIDGE", null);
            }

            // The bridge runs the version as written, which must match the rebuilt one exactly.
            I2CProtocolWrapper padded = new I2CProtocolWrapper(0x48, new byte[0], "17.01.2");
            // The bridge is attached, but the wrapper asked for "17.01.2" reports the needed
            // version as "17.1.2", rejects the bridge version and refuses the write.
            padded.Open_USB_Bridge();
            Assert.True(padded.IsBridgeAttached);
            Assert.Equal("17.1.2", padded.BridgeVersionNeeded);
            Assert.False(padded.IsBridgeVersionOkay);
            Assert.False(padded.WriteByteToDevice(0x03, 0x5A));
        }

        [Fact]
        public void EasyScaleWrapperWritesAcknowledgedBytesOnceTheBridgeIsOpen()
        {
            // Before the open, every EasyScale write returns false and leaves ack false.
            EasyScaleProtocolWrapper easyScale = new EasyScaleProtocolWrapper(0x48, new byte[0], "17.01.2");
            bool ack = false;
            Assert.False(easyScale.IsEVMOperational());
            Assert.False(easyScale.WriteModeToDevice(true));
            Assert.False(easyScale.WriteByteToDevice(0x42, ref ack));
            Assert.False(ack);

            easyScale.Open_USB_Bridge();
            easyScale.Ack = true;

            Assert.Equal("17.1.2", easyScale.BridgeVersion);
            Assert.True(easyScale.USB_Bridge_Status);
            Assert.True(easyScale.IsEVMOperational());
            Assert.True(easyScale.AreDeviceAndBridgeConnectedAndOperational);
            Assert.True(easyScale.WriteByteToDevice(0x42, ref ack));
            Assert.True(ack);
            Assert.True(easyScale.WriteModeToDevice(false));
            easyScale.SetBusSpeed(Usb.EasyScaleSpeed.EASYSCALE_NORMAL);
            Assert.Equal(Usb.EasyScaleSpeed.EASYSCALE_NORMAL, easyScale.MyDevice.easyScaleBusSpeed);
            // EasyScale has no read, so ReadByteFromDevice throws NotImplementedException.
            Assert.Throws<NotImplementedException>(() => easyScale.ReadByteFromDevice(0x03));

            // CreatNewConnector replaces the connection, and the wrapper then reports itself
            // detached and not operational.
            easyScale.CreatNewConnector();
            Assert.False(easyScale.IsBridgeAttached);
            Assert.False(easyScale.IsEVMOperational());
        }
    }
}
