using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.Objects;

namespace EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl
{
    /// <summary>
    /// Radio button that mirrors one register bit and reports user clicks as changes to that bit.
    /// </summary>
    public class EVMRadioButton : RadioButton, IEVMControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// To determine whether the change is real or the set to register value on interface.
        /// </summary>
        private bool _isChanging = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public EVMRadioButton()
            :base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.CheckedChanged += new EventHandler(this.ControlChanged);
        }

        #region ISupportMutipleRegisters member

        /// <summary>
        /// Method to subscibe the conmtro with the register by which it can be notifed for any register changes
        /// </summary>
        /// <param name="register">Register to be subscribed</param>
        /// <param name="bits">bits of the register which is related to this label control</param>
        public void SubscribeControlToRegister(Register register, byte[]  bits)
        {
            // The handler is never removed here, so the register keeps this control alive until
            // the register itself is released.
            register.OnBitChangedEvent += new BitChangedEventHandler(registerBitChanged);
            // Tag holds the list of registers this control is bound to; every other member reads
            // it back from there.
            setRelatedRegister(register, bits);
        }

        /// <summary>
        /// Only reacts when the changed offset belongs to one of the bound bit sets, so changes to
        /// unrelated bits leave the display alone.
        /// </summary>
        void registerBitChanged(object sender, BitEventArgs e)
        {
            // Throws if no register was subscribed first, because Tag is still null then.
            List<RelatedRegister> allRegister = (List<RelatedRegister>)this.Tag;

            foreach (RelatedRegister relatedRegister in allRegister)
            {
                bool isOffSetFound = false;
                for (int i = 0; i < relatedRegister.bitArray.Length; i++)
                {
                    if (relatedRegister.bitArray[i] == e.offset)
                    {
                        isOffSetFound = true;
                        break;
                    }
                }

                if (isOffSetFound && relatedRegister.register.Contains((Control)sender))
                {
                    // Reads the whole field starting at its first listed bit. The button is
                    // checked only when the field value is exactly 1, so a two-bit field holding 3
                    // shows unchecked.
                    int bitValue = EVMGenericUtils.getBitValue(e.registerValue, relatedRegister.bitArray[0], relatedRegister.bitArray.Length);
                    // The flag keeps the CheckedChanged raised by this assignment from being
                    // reported back as a user change.
                    _isChanging = true;
                    this.Checked = bitValue == 1;
                    _isChanging = false;
                }
            }
        }

        /// <summary>
        /// Appends rather than replaces, so subscribing twice to the same register gives two
        /// entries and two notifications per change.
        /// </summary>
        private void setRelatedRegister(Register register, byte[]  bits)
        {
            if (this.Tag == null)
            {
                this.Tag = new List<RelatedRegister>();
            }
            RelatedRegister obj = new RelatedRegister();
            obj.register = register;
            obj.bitArray = bits;
            ((List<RelatedRegister>)this.Tag).Add(obj);
        }
        #endregion

        #region IEVMControl member

        #region Event Declaration

        /// <summary>
        /// Event to let any listener know that the value of the control is changed because of user interaction.
        /// </summary>
        public event ControlChangedEventHandler OnControlChangedEvent;
        #endregion Event Declaration


        /// <summary>
        /// This method notifies all Listners that the control value is changed..
        /// </summary>
        /// <param name="sender">RadioButton control whose value has changed</param>
        /// <param name="e">Event Parameter</param>
        public void ControlChanged(object sender, EventArgs e)
        {
            // Set while the control is being updated from a register value, so only user changes
            // reach listeners. A button unchecked because its sibling was checked reports nothing;
            // the checked sibling reports the bit.
            if (_isChanging || !this.Checked)
                return;

            if (OnControlChangedEvent != null)
            {
                // One event goes out per bound register, each carrying that register's bit list
                // and the same value.
                List<RelatedRegister> allRegister = (List<RelatedRegister>)this.Tag;
                // true becomes 1 and false becomes 0.
                byte value = Convert.ToByte(((RadioButton)sender).Checked);
                foreach (RelatedRegister item in allRegister)
                {
                    OnControlChangedEvent(sender, new EVMControlEventArgs(item.bitArray, value));
                }
            }
        }

        /// <summary>
        /// Method to notify this control to update its display value as per the given register value
        /// </summary>
        /// <param name="registerValue">Register value whose bits would be used to update the display of control</param>
        public void UpdateAsPerRegisterValue(byte registerValue)
        {
            // The whole field is read from its first listed bit, as on a bit change.
            List<RelatedRegister> allRegister = (List<RelatedRegister>)this.Tag;
            foreach (RelatedRegister item in allRegister)
            {
                for (int i = 0; i < item.bitArray.Length; i++)
                {
                    int bitValue = EVMGenericUtils.getBitValue(registerValue, item.bitArray[0], item.bitArray.Length);
                    _isChanging = true;
                    this.Checked = bitValue == 1;
                    _isChanging = false;
                }
            }
        }

        #endregion
    }
}
