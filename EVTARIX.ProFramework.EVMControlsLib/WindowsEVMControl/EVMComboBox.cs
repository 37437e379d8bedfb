using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.Objects;

namespace EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl
{
    /// <summary>
    /// Drop-down list that mirrors a multi-bit register field, with the selected index equal to the
    /// field value.
    /// </summary>
    public class EVMComboBox : ComboBox, IEVMControl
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
        public EVMComboBox()
            :base()
        {
            InitializeComponent();
            // DropDownList keeps the user from typing free text, so SelectedIndex always matches a
            // listed item.
            DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.SelectedIndexChanged += new EventHandler(this.ControlChanged);
        }

        #region ISupportMutipleRegisters member
        /// <summary>
        /// Method to subscribe the control with the register by which it can be notified for any register changes
        /// </summary>
        /// <param name="register">Register to be subscribed</param>
        /// <param name="bits">Can be multiple bit</param>
        public void SubscribeControlToRegister(Register register, byte[]  bits)
        {
            // The handler is never removed here, so the register holds a reference to this
            // control.
            register.OnBitChangedEvent += new BitChangedEventHandler(registerBitChangedAction);
            setRelatedRegister(register,bits);
        }

        /// <summary>
        /// Reacts once for each listed bit matching the changed offset. A duplicate offset in the
        /// list repeats the same assignment.
        /// </summary>
        private void registerBitChangedAction(object sender, BitEventArgs e)
        {
            List<RelatedRegister> allRegister = (List<RelatedRegister>)this.Tag;
            
            foreach (RelatedRegister relatedRegister in allRegister)
            {
                byte[] bits = relatedRegister.bitArray;
                foreach (byte bit in bits)
                {
                    if (bit == e.offset && relatedRegister.register.Contains((Control)sender))
                    {
                        // The field value becomes the index directly. For example, bits {4,5} with
                        // register 0b0010_0000 gives index 2, and a value at or beyond Items.Count
                        // throws ArgumentOutOfRangeException.
                        int bitValue = EVMGenericUtils.getBitValue(e.registerValue, bits[0], relatedRegister.bitArray.Length);
                        // Stops the SelectedIndexChanged raised by the assignment from being
                        // reported as a user change.
                        _isChanging = true;
                        try
                        {
                            SelectedIndex = bitValue; 
                        }
                        finally
                        {
                            _isChanging = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends rather than replaces, so subscribing twice gives duplicate entries and duplicate
        /// notifications.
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
        /// <param name="sender">ComboBox control whose value has changed</param>
        /// <param name="e">Event Parameter</param>
        public void ControlChanged(object sender, EventArgs e)
        {
            // Skips changes made while the display is being synchronised from a register.
            if (_isChanging)
                return;

            if (OnControlChangedEvent != null)
            {
                List<RelatedRegister> allRegister = (List<RelatedRegister>)this.Tag;
                // When nothing is selected the index is -1, and Convert.ToByte then throws
                // OverflowException.
                byte value = Convert.ToByte(((ComboBox)sender).SelectedIndex);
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
            // Throws if no register was subscribed, because Tag is still null.
            List<RelatedRegister> allRegister = (List<RelatedRegister>)this.Tag;

            foreach (RelatedRegister relatedRegister in allRegister)
            {
                // Every pass computes the same value from the first bit and the list length, so
                // the loop only repeats one assignment.
                for (int i = 0; i < relatedRegister.bitArray.Length; i++)
                {
                    int bitValue = EVMGenericUtils.getBitValue(registerValue, relatedRegister.bitArray[0], relatedRegister.bitArray.Length);
                    _isChanging = true;
                    try
                    {
                        SelectedIndex = bitValue;
                    }
                    finally
                    {
                        _isChanging = false;
                    }
                }
            }
        }
        #endregion
    }
}
