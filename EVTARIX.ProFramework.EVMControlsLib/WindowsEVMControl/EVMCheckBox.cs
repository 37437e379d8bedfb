/*
 * Binds a WinForms check box to one or more bit fields of Register objects, in both directions.
 * SubscribeControlToRegister hooks the register's bit-change event and appends the register and
 * its bit list to a List<RelatedRegister> kept in Tag, which every other method reads back. A
 * register change sets Checked while _isChanging is raised, so CheckedChanged does not echo it. A
 * user change raises OnControlChangedEvent once per recorded entry, with the new state as 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.Objects;

namespace EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl
{
    public class EVMCheckBox : CheckBox, IEVMControl
    {
        public event ControlChangedEventHandler OnControlChangedEvent;
        /// <summary>
        /// Set while the control follows a register, so ControlChanged does not report that update
        /// back as a user change.
        /// </summary>
        private bool _isChanging = false;
        private System.ComponentModel.IContainer components = null;

        public EVMCheckBox() : base()
        {
            InitializeComponent();
        }

        public void SubscribeControlToRegister(Register register, byte[] bits)
        {
            // Entries are appended, so the box can follow several registers. Subscribing must
            // happen before register events or UpdateAsPerRegisterValue, since both read the list
            // from Tag.
            register.OnBitChangedEvent += new BitChangedEventHandler(registerBitChanged);

            setRelatedRegister(register, bits);
        }

        private void registerBitChanged(object sender, BitEventArgs e)
        {
            List<RelatedRegister> relatedRegister = (List<RelatedRegister>)this.Tag;

            foreach (RelatedRegister item in relatedRegister)
            {
                bool bitFound = false;
                for (int i = 0; i < item.bitArray.Length; i++)
                {
                    if (item.bitArray[i] == e.offset)
                    {
                        bitFound = true;
                        break;
                    }
                }

                // The change counts only if its offset is one of this entry's bits and the entry's
                // register Contains the sender, so a box bound to two registers ignores a change
                // reported by the other one.
                if (bitFound && item.register.Contains((Control)sender))
                {
                    // The whole field is read from its first listed bit, as the radio button does.
                    int resultBitValue = EVMGenericUtils.getBitValue(e.registerValue, item.bitArray[0], item.bitArray.Length);
                    _isChanging = true;
                    // Only a field value of exactly 1 checks the box: for a two-bit field, the
                    // values 0, 2 and 3 all leave it unchecked.
                    Checked = resultBitValue == 1;
                    _isChanging = false;
                }
            }
        }

        private void setRelatedRegister(Register register, byte[] bits)
        {
            if (Tag == null)
                Tag = new List<RelatedRegister>();

            RelatedRegister relatedRegister= new RelatedRegister();
            relatedRegister.register = register;
            relatedRegister.bitArray = bits;
            ((List<RelatedRegister>)Tag).Add(relatedRegister);
        }

        public void ControlChanged(Object sender, EventArgs e)
        {
            if (_isChanging)
                return;

            if (OnControlChangedEvent != null)
            {
                List<RelatedRegister> relatedRegister = (List<RelatedRegister>)this.Tag;
                // Convert.ToByte on a bool gives 1 for checked and 0 for unchecked.
                byte selectedFlags = Convert.ToByte(((CheckBox)sender).Checked);

                //Update all related registers
                foreach (RelatedRegister item in relatedRegister)
                {
                    // Each entry gets its own event carrying that entry's bit list, so one click
                    // sends the same value to every bound field.
                    OnControlChangedEvent(sender, new EVMControlEventArgs(item.bitArray, selectedFlags));
                }
            }
        }

        public void UpdateAsPerRegisterValue(byte registerValue)
        {
            List<RelatedRegister> relatedRegister = (List<RelatedRegister>)this.Tag;

            foreach (RelatedRegister item in relatedRegister)
            {
                for (int i = 0; i < item.bitArray.Length; i++)
                {
                    // Every pass computes the same value from registerValue, so the box ends up
                    // checked only when that field equals 1.
                    int resultBitValue = EVMGenericUtils.getBitValue(registerValue, item.bitArray[0], item.bitArray.Length);
                    _isChanging = true;
                    Checked = resultBitValue == 1;
                    _isChanging = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.CheckedChanged += new EventHandler(ControlChanged);
        }

    }
}

namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// Pairs a register with the bit positions a control shows from it; the check box, radio button
    /// and track bar keep lists of these in Tag.
    /// </summary>
    public class RelatedRegister
    {
        public WindowsEVMControl.Register register;
        public byte[] bitArray;
    }
}
