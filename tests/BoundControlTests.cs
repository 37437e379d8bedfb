/*
 * Binds a register to one control of each kind and walks values both ways: a read through Read, a
 * user change on the control, and a click on a bit button. The tests that click host the register
 * and control on a shown form through Host, and use the Bits helpers to find bit buttons and check
 * their colours.
 */
using System;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;
using Xunit;
using static Tests.Bits;

namespace Tests
{
    /// <summary>
    /// Each bound control follows its bits on a bit click and on UpdateAsPerRegisterValue, and
    /// reports only a user change to its register.
    /// </summary>
    public class BoundControlTests
    {
        /// <summary>What the presenter does on a read: the controls follow, then the register.</summary>
        private static void Read(Register register, byte value, params Action<byte>[] controls)
        {
            foreach (Action<byte> control in controls)
            {
                control(value);
            }
            // After this call AnyUnsynced is false in each test that checks it, so a read leaves
            // no bit marked.
            register.UpdateByteValue(value, true);
        }

        [Fact]
        public void ComboBoxShowsAndSetsItsField()
        {
            Register register = new Register();
            EVMComboBox combo = new EVMComboBox();
            combo.Items.AddRange(new object[] { "00", "01", "10", "11" });
            combo.SubscribeControlToRegister(register, new byte[] { 2, 3 });
            register.SubscribeToComboBox(combo);
            using (new Host(register, combo))
            {
                // 0x88 is 1000 1000; bits 3 and 2 read 10, so the box selects entry 2.
                Read(register, 0x88, combo.UpdateAsPerRegisterValue);
                Assert.Equal(2, combo.SelectedIndex);
                Assert.False(AnyUnsynced(register));

                // Entry 3 sets bits 2 and 3: 0x88 becomes 0x8C, and those bits now show as
                // unsynced.
                combo.SelectedIndex = 3;
                Assert.Equal(0x8C, register.MyByteValue);
                Assert.True(AnyUnsynced(register));

                // Clicking bit 3 flips it: 0x8C becomes 0x84, bits 3-2 read 01, and the box
                // follows to entry 1.
                Bit(register, 3).PerformClick();
                Assert.Equal(1, combo.SelectedIndex);

                // A field value with no item throws, and the box still takes the user's choice.
                combo.Items.RemoveAt(3);
                // With three entries left, the click sets bits 3-2 back to 11, a value with no
                // entry, and the box throws.
                Assert.Throws<ArgumentOutOfRangeException>(() => Bit(register, 3).PerformClick());
                combo.SelectedIndex = 0;
                // Entry 0 clears bits 2 and 3, leaving 0x80.
                Assert.Equal(0x80, register.MyByteValue);
            }
        }

        [Fact]
        public void BitControlsOnATwoBitFieldReadItFromItsFirstBit()
        {
            EVMRadioButton on = new EVMRadioButton();
            EVMInvertedRadioButton off = new EVMInvertedRadioButton();
            EVMCheckBox check = new EVMCheckBox();
            on.SubscribeControlToRegister(new Register(), new byte[] { 0, 1 });
            off.SubscribeControlToRegister(new Register(), new byte[] { 0, 1 });
            check.SubscribeControlToRegister(new Register(), new byte[] { 0, 1 });

            // Bit 0 of 0x01 is set, so the plain button and check box show checked and the
            // inverted button unchecked; each has its own unhosted register.
            on.UpdateAsPerRegisterValue(0x01);
            off.UpdateAsPerRegisterValue(0x01);
            check.UpdateAsPerRegisterValue(0x01);

            Assert.True(on.Checked);
            Assert.False(off.Checked);
            Assert.True(check.Checked);
        }

        [Fact]
        public void CheckBoxShowsAndSetsItsBit()
        {
            Register register = new Register();
            EVMCheckBox check = new EVMCheckBox();
            check.SubscribeControlToRegister(register, new byte[] { 5 });
            register.SubscribeToCheckBox(check);
            using (new Host(register, check))
            {
                // 0x20 is bit 5 alone.
                Read(register, 0x20, check.UpdateAsPerRegisterValue);
                Assert.True(check.Checked);
                Assert.False(AnyUnsynced(register));

                check.Checked = false;
                Assert.Equal(0x00, register.MyByteValue);

                Bit(register, 5).PerformClick();
                Assert.True(check.Checked);
                Assert.Equal(0x20, register.MyByteValue);
            }
        }

        [Fact]
        public void RadioPairOnOneBitShowsAndSetsIt()
        {
            Register register = new Register();
            EVMInvertedRadioButton off = new EVMInvertedRadioButton();
            EVMRadioButton on = new EVMRadioButton();
            // The GroupBox keeps this pair apart from any other radio buttons on the host form.
            GroupBox pair = new GroupBox();
            pair.Controls.Add(off);
            pair.Controls.Add(on);
            off.SubscribeControlToRegister(register, new byte[] { 7 });
            on.SubscribeControlToRegister(register, new byte[] { 7 });
            register.SubscribeToInvertedRadioButton(off);
            register.SubscribeToRadioButton(on);
            using (new Host(register, pair))
            {
                // 0x80 sets bit 7, so the plain button is checked; 0x00 then checks the inverted
                // one instead.
                Read(register, 0x80, off.UpdateAsPerRegisterValue, on.UpdateAsPerRegisterValue);
                Assert.True(on.Checked);
                Read(register, 0x00, off.UpdateAsPerRegisterValue, on.UpdateAsPerRegisterValue);
                Assert.True(off.Checked);
                Assert.False(on.Checked);
                Assert.False(AnyUnsynced(register));

                // The plain button sets bit 7 and the inverted one clears it.
                on.PerformClick();
                Assert.Equal(0x80, register.MyByteValue);
                off.PerformClick();
                Assert.Equal(0x00, register.MyByteValue);

                Bit(register, 7).PerformClick();
                Assert.True(on.Checked);
                Assert.False(off.Checked);
            }
        }

        [Fact]
        public void TrackBarShowsAndSetsItsField()
        {
            Register register = new Register();
            EVMTrackBar track = new EVMTrackBar();
            // Maximum 7 matches the three-bit field, values 0 to 7.
            track.Maximum = 7;
            track.SubscribeControlToRegister(register, new byte[] { 0, 1, 2 });
            register.SubscribeToTrackBar(track);
            using (new Host(register, track))
            {
                // 0xF5 is 1111 0101; bits 2-0 read 101, so the track bar shows 5.
                Read(register, 0xF5, track.UpdateAsPerRegisterValue);
                Assert.Equal(5, track.Value);
                Assert.False(AnyUnsynced(register));

                // Value 3 rewrites only bits 0-2: 0xF5 becomes 0xF3, with bits 3-7 kept.
                track.Value = 3;
                Assert.Equal(0xF3, register.MyByteValue);

                // Clicking bit 2 on 0xF3 gives 0xF7, so the track bar shows 7.
                Bit(register, 2).PerformClick();
                Assert.Equal(7, track.Value);
            }
        }
    }
}
