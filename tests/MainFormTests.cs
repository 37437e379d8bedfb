using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using EVTARIX.ProFramework.EVMControlsLib.Objects;
using EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;
using TPS65070;
using TPS65070.Presenters;
using Xunit;
using static Tests.Bits;
using Usb = xUSBProtocol.xUSBProtocol;

namespace Tests
{
    /// <summary>The main window over the bridge stand-in, driven as a user would.</summary>
    public class MainFormTests
    {
        /// <summary>The registers in the order of their addresses, 0x01 to 0x19.</summary>
        private static readonly string[] RegistersByAddress =
        {
            "PPATH1", "INT", "CHGCONFIG0", "CHGCONFIG1", "CHGCONFIG2", "CHGCONFIG3", "ADCONFIG", "TSCMODE",
            "ADRESULT1", "ADRESULT2", "PGOODZ", "PGOODMASK", "CON_CTRL1", "CON_CTRL2", "CON_CTRL3", "DEFDCDC1",
            "DEFDCDC2_Low", "DEFDCDC2_High", "DEFDCDC3_Low", "DEFDCDC3_High", "DEFSLEW", "LDO_CTRL1", "DEFLDO2",
            "WLED_CTRL1", "WLED_CTRL2"
        };

        /// <summary>
        /// Index i of the result is the register at address 0x01 + i, because RegistersByAddress
        /// lists the names in address order. A name with no matching Register_ property makes
        /// GetProperty return null, and the GetValue call then throws.
        /// </summary>
        private static Register[] Registers(MainForm form)
        {
            return RegistersByAddress.Select(name => (Register)typeof(MainForm).GetProperty("Register_" + name).GetValue(form)).ToArray();
        }

        /// <summary>The bridge connection the window's presenter opened.</summary>
        private static Usb Board(MainForm form)
        {
            // The presenter and its device are private, so both are read through non-public
            // instance fields. The result is the connection the form itself uses, so bytes seeded
            // here are what the form's Read sees.
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            object presenter = typeof(MainForm).GetField("presenter", flags).GetValue(form);
            return ((IDeviceProtocol)typeof(FormPresenter).GetField("device", flags).GetValue(presenter)).MyDevice.Usb;
        }

        /// <summary>
        /// value starts at 0 and is filled by reference from the board register at this address.
        /// Reading past the form lets a test check what a Write really sent.
        /// </summary>
        private static byte OnBoard(MainForm form, byte address)
        {
            byte value = 0;
            Board(form).i2cReadByteFromRegister(0x48, address, ref value);
            return value;
        }

        [Fact]
        public void StartShowsEveryRegisterAsTheBoardHoldsIt()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The title carries the assembly version, and the status line reports bridge
                // version 17.1.2 as operational.
                Assert.Equal("TPS65070 Control Software V." + typeof(MainForm).Assembly.GetName().Version, form.Text);
                Assert.Equal(" Bridge Version: 17.1.2. USB Bridge is Operational.", form.ToolStripStatusLabel1.Text);
                // Every combo box the view interface exposes offers one item per value of its
                // field: a 2-bit field gives 1 << 2 = 4 items.
                foreach (PropertyInfo property in typeof(IFormView).GetProperties().Where(p => p.PropertyType == typeof(EVMComboBox)))
                {
                    EVMComboBox combo = (EVMComboBox)property.GetValue(form);
                    Assert.Equal(1 << ((List<RelatedRegister>)combo.Tag)[0].bitArray.Length, combo.Items.Count);
                    Assert.Equal(0, combo.SelectedIndex);
                }
                // On a fresh board every register shows zero and is in sync. Only CHGCONFIG0,
                // ADRESULT1 and ADRESULT2 hide their Write button.
                foreach (Register register in Registers(form))
                {
                    Assert.Equal("00000000", Shown(register));
                    Assert.Equal("0", register.HexadecimalValue);
                    Assert.False(AnyUnsynced(register));
                    Assert.Equal(register.Name != "CHGCONFIG0" && register.Name != "ADRESULT1" && register.Name != "ADRESULT2",
                        register.Write.Visible);
                }
                // Bit 7 of PPATH1 is read-only and disabled while bit 0 can be clicked. The INT
                // and PGOODMASK controls follow the zero bytes, so the USB interrupt radio is the
                // checked one.
                Assert.False(Bit(form.Register_PPATH1, 7).Enabled);
                Assert.True(Bit(form.Register_PPATH1, 0).Enabled);
                Assert.True(form.RegINT_USBInterrupt_RdoButton.Checked);
                Assert.False(form.RegINT_USBPin_RdoButton.Checked);
                Assert.False(form.RegPGOODMASK_Nominal_chkBox.Checked);
            }
        }

        [Fact]
        public void ReadShowsTheByteAtTheRegistersAddress()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Register[] registers = Registers(form);
                // Seeds the register at address 0x01 + i with 0xA0 + i, so each register holds a
                // distinct byte. WLED_CTRL2, the last at 0x19, gets 0xB8.
                for (int i = 0; i < registers.Length; i++)
                {
                    Board(form).i2cWriteByteToRegister(0x48, (byte)(0x01 + i), (byte)(0xA0 + i));
                }

                // Each Read replaces the shown byte with the board's byte and updates the field
                // controls bound to it.
                foreach (Register register in registers)
                {
                    register.Read.PerformClick();
                }

                for (int i = 0; i < registers.Length; i++)
                {
                    Assert.Equal((0xA0 + i).ToString("X"), registers[i].HexadecimalValue);
                    Assert.False(AnyUnsynced(registers[i]));
                }
                // INT reads 0xA1, which selects the USB pin radio. PGOODMASK reads 0xAB with bit 5
                // set, which checks Nominal.
                Assert.True(form.RegINT_USBPin_RdoButton.Checked);
                Assert.True(form.RegPGOODMASK_Nominal_chkBox.Checked);
                // DEFDCDC1 reads 0xAF, and its low six bits give index 0x2F. WLED_CTRL2 reads 0xB8
                // = 1011 1000: its low six bits are 56, shown as track bar 57, and bit 7 selects
                // High.
                Assert.Equal(0x2F, form.RegDEFDCDC1_OutputVoltage_cboBox.SelectedIndex);
                Assert.Equal(0x39, form.RegWLED_CTRL2_TrackBar.Value);
                Assert.Equal("57", form.LblTrackBar.Text);
                Assert.True(form.RegWLEDCTRL2_High_rdoBtn.Checked);

                // 0x05 clears bit 7 and leaves low bits 5, so the track bar shows 5 + 1 = 6 and
                // the Low radio is chosen.
                Board(form).i2cWriteByteToRegister(0x48, 0x19, 0x05);
                form.Register_WLED_CTRL2.Read.PerformClick();
                Assert.True(form.RegWLEDCTRL2_Low_iRdoBtn.Checked);
                Assert.Equal(6, form.RegWLED_CTRL2_TrackBar.Value);
                Assert.False(AnyUnsynced(form.Register_WLED_CTRL2));

                // The local flip shows 0xA1 unsynced. Read drops it and restores the board's 0xA0,
                // whose clear low bits put USBInput back at index 0.
                Bit(form.Register_PPATH1, 0).PerformClick();
                form.Register_PPATH1.Read.PerformClick();
                Assert.Equal("A0", form.Register_PPATH1.HexadecimalValue);
                Assert.Equal(0, form.RegPPATH1_USBInput_ComboBox.SelectedIndex);
                Assert.False(AnyUnsynced(form.Register_PPATH1));
            }
        }

        [Fact]
        public void WriteSendsTheShownByteToTheRegistersAddress()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Writing bit 6 of LDO_CTRL1 (address 0x16) leaves 0x40 on the board. The later
                // flip of bit 0 is never written, so Read brings back 0x40, which the sequence
                // combo box shows as index 2.
                Bit(form.Register_LDO_CTRL1, 6).PerformClick();
                form.Register_LDO_CTRL1.Write.PerformClick();
                Assert.Equal(0x40, OnBoard(form, 0x16));

                Bit(form.Register_LDO_CTRL1, 0).PerformClick();
                form.Register_LDO_CTRL1.Read.PerformClick();
                Assert.Equal("40", form.Register_LDO_CTRL1.HexadecimalValue);
                Assert.Equal(2, form.RegLDOCTRL1_Sequence_cboBox.SelectedIndex);
            }
        }

        [Fact]
        public void BitButtonFlipsTheBitAndTheFieldControlsFollow()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Flipping bit 0 changes only the display. The bit turns Fuchsia, Write turns Blue
                // to mark an unwritten change, USBInput follows to index 1, and the board's PPATH1
                // stays 0.
                Bit(form.Register_PPATH1, 0).PerformClick();

                Assert.Equal("00000001", Shown(form.Register_PPATH1));
                Assert.Equal("1", form.Register_PPATH1.HexadecimalValue);
                Assert.Equal(Color.Fuchsia, Bit(form.Register_PPATH1, 0).BackColor);
                Assert.Equal(Color.Blue, form.Register_PPATH1.Write.BackColor);
                Assert.Equal(1, form.RegPPATH1_USBInput_ComboBox.SelectedIndex);
                Assert.Equal(0, OnBoard(form, 0x01));
            }
        }

        [Fact]
        public void FieldControlsSetTheirBitsAndWriteSendsThem()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Each field control sets only its own bits, and nothing reaches the board until
                // that register's Write. AC input index 2 lands as 0x08 in PPATH1, the TSC pin
                // radio as 0x40 in INT, and the nominal check box as 0x20 in PGOODMASK. Track bar
                // 100 lands as byte 99, one less than the bar, matching the +1 seen on reading.
                form.RegPPATH1_ACInput_ComboBox.SelectedIndex = 2;
                form.RegINT_TSCPin_RdoButton.PerformClick();
                form.RegPGOODMASK_Nominal_chkBox.Checked = true;
                form.RegWLED_CTRL2_TrackBar.Value = 100;

                Assert.Equal("100", form.LblTrackBar.Text);
                Assert.True(AnyUnsynced(form.Register_WLED_CTRL2));
                form.Register_PPATH1.Write.PerformClick();
                form.Register_INT.Write.PerformClick();
                form.Register_PGOODMASK.Write.PerformClick();
                form.Register_WLED_CTRL2.Write.PerformClick();
                Assert.Equal(0x08, OnBoard(form, 0x01));
                Assert.Equal(0x40, OnBoard(form, 0x02));
                Assert.Equal(0x20, OnBoard(form, 0x0C));
                Assert.Equal(99, OnBoard(form, 0x19));
            }
        }

        [Fact]
        public void UnpluggedBridgeIsReportedAndWritesNothing()
        {
            Environment.SetEnvironmentVariable("NO_USB_BRIDGE", "1");
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Assert.Equal(" USB Bridge is not attached. USB Bridge is NOT Operational.", form.ToolStripStatusLabel1.Text);
                    Assert.Equal(Color.Red, form.ToolStripStatusLabel1.ForeColor);
                    Assert.All(Registers(form), register => Assert.Equal("0", register.HexadecimalValue));

                    // A write while unplugged must not reach the board. After the variable is
                    // cleared, reinitialising the same connection lets the board be read, and
                    // PPATH1 still holds 0.
                    Bit(form.Register_PPATH1, 0).PerformClick();
                    form.Register_PPATH1.Write.PerformClick();

                    Environment.SetEnvironmentVariable("NO_USB_BRIDGE", null);
                    Board(form).ReInitialize(new byte[0], "17.1.2");
                    Assert.Equal(0, OnBoard(form, 0x01));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("NO_USB_BRIDGE", null);
            }
        }
    }
}
