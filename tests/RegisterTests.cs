/*
 * Checks the Register control on its own: how it draws a byte as eight bit buttons with a hex or
 * decimal value, and how read-only masks, colours and hidden buttons change that drawing. It also
 * checks that clicks and field-control changes mark bits unsynced until a Read, a Write or an
 * EVM's WriteAll brings them back in sync. Tests that click buttons host the control first, and
 * the Evm stub raises WriteAll as an EVM would.
 */
using System;
using System.Drawing;
using EVTARIX.ProFramework.EVMControlsLib.Objects;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;
using Xunit;
using static Tests.Bits;

namespace Tests
{
    public class RegisterTests
    {
        /// <summary>
        /// Minimal IEVM whose WriteAll raises OnWriteAll at once. It needs a subscriber before
        /// WriteAll is called, since invoking an event with none throws NullReferenceException.
        /// </summary>
        private class Evm : IEVM
        {
            public event Register.WriteAllEventHandler OnWriteAll;

            public void WriteAll()
            {
                OnWriteAll(this, EventArgs.Empty);
            }
        }

        [Fact]
        public void ShowsTheByteAsBitsAndItsValueInHexOrDecimal()
        {
            Register register = new Register();
            // 0xA5 = 1010 0101, so bit 0 is set and drawn Gray while bit 1 is clear and drawn
            // LightGray. With DisplayAsHex false, the same byte shows as decimal 165.
            register.UpdateByteValue(0xA5, true);

            Assert.Equal("10100101", Shown(register));
            Assert.Equal("A5", register.HexadecimalValue);
            Assert.Equal(Color.Gray, Bit(register, 0).BackColor);
            Assert.Equal(Color.LightGray, Bit(register, 1).BackColor);
            register.DisplayAsHex = false;
            Assert.Equal("165", register.HexadecimalValue);
        }

        [Fact]
        public void ReadOnlyBitsAreDisabledInTheirOwnColours()
        {
            Register register = new Register();
            register.UpdateByteValue(0x21, true);
            // Mask 0xF0 makes bits 4 to 7 read-only. Set bit 5 and clear bit 4 are both disabled,
            // with bit 5 drawn DarkGray, while writable bit 0 stays enabled in Black.
            register.UpdateReadOnlyMaskValue(0xF0);

            Assert.False(Bit(register, 5).Enabled);
            Assert.Equal(Color.DarkGray, Bit(register, 5).ForeColor);
            Assert.False(Bit(register, 4).Enabled);
            Assert.True(Bit(register, 0).Enabled);
            Assert.Equal(Color.Black, Bit(register, 0).ForeColor);
        }

        [Fact]
        public void SetColorsAndBitLabelFormattingRestyleTheBits()
        {
            Register register = new Register();
            // SetColors takes set background, clear background, set foreground and clear
            // foreground in that order, as the colours of set bit 0 and clear bit 1 show.
            // BitLabelFormatting restyles the bit number labels such as lbl_Bit3.
            register.SetColors(Color.Lime, Color.Yellow, Color.Red, Color.Blue);
            register.BitLabelFormatting(Color.Green, 10);
            register.UpdateByteValue(0x01, true);

            Assert.Equal(Color.Lime, Bit(register, 0).BackColor);
            Assert.Equal(Color.Red, Bit(register, 0).ForeColor);
            Assert.Equal(Color.Yellow, Bit(register, 1).BackColor);
            Assert.Equal(Color.Blue, Bit(register, 1).ForeColor);
            Assert.Equal(Color.Green, register.Controls["lbl_Bit3"].ForeColor);
            Assert.Equal(10, register.Controls["lbl_Bit3"].Font.Size);
        }

        [Fact]
        public void HiddenReadAndWriteButtonsLeaveTheirSpaceToTheBits()
        {
            Register register = new Register();
            // Each check follows a width change. With Write hidden, bit 7 starts 4 pixels past
            // Read. With Read hidden too, bit 7 starts 4 pixels from the left, the bits sit edge
            // to edge from bit 7 to bit 0, and the value label follows bit 0 by 4 pixels.
            register.DisplayWriteButton = false;
            register.Width += 8;
            Assert.Equal(register.Read.Right + 4, Bit(register, 7).Left);

            register.DisplayReadButton = false;
            register.Width += 8;
            Assert.Equal(4, Bit(register, 7).Left);
            Assert.Equal(Bit(register, 7).Width, Bit(register, 6).Left - Bit(register, 7).Left);
            Assert.Equal(Bit(register, 0).Right + 4, register.lblRegValue.Left);
        }

        [Fact]
        public void BitClickFlipsTheBitShowsItUnsyncedAndRaisesBitChanged()
        {
            Register register = new Register();
            using (new Host(register))
            {
                BitEventArgs changed = null;
                register.OnBitChangedEvent += (sender, e) => changed = e;

                // Clicking bit 3 gives 0x08 and raises OnBitChangedEvent with offset 3 and the new
                // value. While the change is unwritten, the flipped bit is Fuchsia, an unchanged
                // clear bit is Yellow and Write is Blue. A second click restores 0.
                Bit(register, 3).PerformClick();

                Assert.Equal(0x08, register.MyByteValue);
                Assert.Equal("8", register.HexadecimalValue);
                Assert.Equal(3, changed.offset);
                Assert.Equal(0x08, changed.registerValue);
                Assert.Equal(Color.Fuchsia, Bit(register, 3).BackColor);
                Assert.Equal(Color.Yellow, Bit(register, 0).BackColor);
                Assert.Equal(Color.Blue, register.Write.BackColor);

                Bit(register, 3).PerformClick();
                Assert.Equal(0x00, register.MyByteValue);
            }
        }

        [Fact]
        public void ControlChangeSetsOnlyItsFieldBits()
        {
            Register register = new Register();
            register.UpdateByteValue(0xFF, true);

            // Offsets 2 and 3 with value 1 put the value's low bit at the first offset. On 0xFF,
            // bit 2 stays 1 and bit 3 becomes 0, giving 0xF7. The register is then IsChanging, and
            // even the untouched set bit 7 is drawn Fuchsia.
            register.Control_OnChange(this, new EVMControlEventArgs(new byte[] { 2, 3 }, 1));

            Assert.Equal(0xF7, register.MyByteValue);
            Assert.True(register.IsChanging);
            Assert.Equal(Color.Fuchsia, Bit(register, 7).BackColor);
        }

        [Fact]
        public void ReadAndWriteRaiseTheirEventsAndMarkTheBitsInSync()
        {
            Register register = new Register();
            using (new Host(register))
            {
                object read = null;
                object written = null;
                register.OnRegisterReadEvent += (sender, e) => read = sender;
                register.OnRegisterWriteEvent += (sender, e) => written = sender;

                // Write and Read each raise their event with the register as sender and mark every
                // bit in sync. After Write, the button returns to SystemColors.Control.
                Bit(register, 0).PerformClick();
                register.Write.PerformClick();
                Assert.Same(register, written);
                Assert.False(AnyUnsynced(register));
                Assert.Equal(SystemColors.Control, register.Write.BackColor);

                Bit(register, 0).PerformClick();
                register.Read.PerformClick();
                Assert.Same(register, read);
                Assert.False(AnyUnsynced(register));
            }
        }

        [Fact]
        public void AnEvmsWriteAllMarksTheBitsInSync()
        {
            Register register = new Register();
            Evm evm = new Evm();
            register.SubscribeToEVM(evm);
            // The field change leaves the register changing until the subscribed EVM's WriteAll,
            // which clears IsChanging and the unsynced marks.
            register.Control_OnChange(this, new EVMControlEventArgs(new byte[] { 0 }, 1));

            evm.WriteAll();

            Assert.False(register.IsChanging);
            Assert.False(AnyUnsynced(register));
        }
    }
}
