/*
 * Binds a WinForms radio button to register bit fields with inverted sense: the button is checked
 * when the field reads 0, and checking it reports 0. As with the check box,
 * SubscribeControlToRegister hooks the register's bit-change event and appends a RelatedRegister
 * to the list in Tag, which the other methods read. Register-driven updates set Checked under
 * _isChanging so CheckedChanged does not echo them. EVMControlEventArgs carries each reported bit
 * list and value to OnControlChangedEvent handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.Objects;

namespace EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl
{
    public class EVMInvertedRadioButton : RadioButton, IEVMControl
    {
        public event ControlChangedEventHandler OnControlChangedEvent;
        /// <summary>
        /// True only while Checked is being set from a register value, so ControlChanged ignores
        /// the CheckedChanged that this raises.
        /// </summary>
        bool _isChanging = false;
        private System.ComponentModel.IContainer components = null;

        public EVMInvertedRadioButton()
            : base()
        {
            InitializeComponent();
        }

        public void SubscribeControlToRegister(Register register, byte[] bits)
        {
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

                // Acts only when the changed offset is in this entry's bits and the entry's
                // register Contains the sender.
                if (bitFound && item.register.Contains((Control)sender))
                {
                    int resultBitValue = EVMGenericUtils.getBitValue(e.registerValue, item.bitArray[0], item.bitArray.Length);
                    _isChanging = true;
                    // Inverted: a field value of 0 checks the button, and 1 or any other value
                    // unchecks it.
                    this.Checked = resultBitValue == 0;
                    _isChanging = false;
                }
            }
        }

        private void setRelatedRegister(Register register, byte[] bits)
        {
            if (Tag == null)
                Tag = new List<RelatedRegister>();

            RelatedRegister relatedRegister = new RelatedRegister();
            relatedRegister.register = register;
            relatedRegister.bitArray = bits;
            ((List<RelatedRegister>)Tag).Add(relatedRegister);
        }

        public void ControlChanged(Object sender, EventArgs e)
        {
            // A button unchecked because its sibling was checked reports nothing; the checked
            // sibling reports the bit.
            if (_isChanging || !this.Checked)
                return;

            if (OnControlChangedEvent != null)
            {
                List<RelatedRegister> relatedRegister = (List<RelatedRegister>)this.Tag;
                // When this button's own CheckedChanged raises the handler, Checked is true here,
                // so the value is Convert.ToByte(false), which is 0: checking the inverted button
                // clears its bits.
                byte selectedFlags = Convert.ToByte(((RadioButton)sender).Checked == false);

                //Update all related registers
                foreach (RelatedRegister item in relatedRegister)
                {
                    // Raised once per related entry, each time with that entry's bit list.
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
                    // The whole field is read from its first listed bit, as on a bit change.
                    int resultBitValue = EVMGenericUtils.getBitValue(registerValue, item.bitArray[0], item.bitArray.Length);
                    _isChanging = true;
                    this.Checked = resultBitValue == 0;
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
    /// Payload of OnControlChangedEvent: the bit positions to write and the value the control now
    /// shows for them. The array is the one stored in the related entry, not a copy.
    /// </summary>
    public class EVMControlEventArgs : System.EventArgs
    {
        public readonly byte[] bits;
        public readonly byte bitsValue;

        public EVMControlEventArgs(byte[] bits, byte bitsValue)
        {
            this.bits = bits;
            this.bitsValue = bitsValue;
        }
    }
}
