/*
 * Binds a WinForms track bar to a bit field of a register, so that the slider position is the
 * field's numeric value. Unlike the check box, setRelatedRegister replaces the Tag list on each
 * subscription, leaving a single entry. A register bit change or UpdateAsPerRegisterValue sets
 * Value under _isChanging, which is released in finally. A user move raises OnControlChangedEvent
 * with the slider value as a byte.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.Objects;

namespace EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl
{
    public class EVMTrackBar : TrackBar, IEVMControl
    {
        public event ControlChangedEventHandler OnControlChangedEvent;
        /// <summary>
        /// Set while the control follows a register, so ControlChanged does not report that update
        /// back as a user change.
        /// </summary>
        private bool _isChanging = false;
        private System.ComponentModel.IContainer components = null;

        public EVMTrackBar()
            : base()
        {
            InitializeComponent();
        }

        public void SubscribeControlToRegister(Register register, byte[] bits)
        {
            // Subscribing again adds a handler to the new register, but setRelatedRegister drops
            // the earlier entry, so the earlier register's bit changes no longer move the slider.
            register.OnBitChangedEvent += new BitChangedEventHandler(registerBitChangedAction);
            setRelatedRegister(register, bits);
        }

        void registerBitChangedAction(object sender, BitEventArgs e)
        {
            List<RelatedRegister> relatedRegister = (List<RelatedRegister>)this.Tag;

            foreach (RelatedRegister item in relatedRegister)
            {
                foreach (byte bit in item.bitArray)
                {
                    // The field is read only when the changed offset is one of the entry's bits
                    // and the register Contains the sender. The inner loop does not break, so a
                    // bit listed twice sets Value twice, with the same result.
                    if (bit == e.offset && item.register.Contains((Control)sender))
                    {
                        int resultBitValue = EVMGenericUtils.getBitValue(e.registerValue, item.bitArray[0], item.bitArray.Length);
                        _isChanging = true;
                        try
                        {
                            // TrackBar throws ArgumentOutOfRangeException for a value outside
                            // Minimum to Maximum. The finally clears _isChanging even then, so
                            // later user moves are still reported.
                            Value = resultBitValue;
                        }
                        finally
                        {
                            _isChanging = false;
                        }
                    }
                }
            }
        }

        private void setRelatedRegister(Register register, byte[] bits)
        {
            // A fresh list is made every time, so Tag holds only the latest register and bits.
            this.Tag = new List<RelatedRegister>();

            RelatedRegister relatedRegister = new RelatedRegister();
            relatedRegister.register = register;
            relatedRegister.bitArray = bits;
            ((List<RelatedRegister>)this.Tag).Add(relatedRegister);
        }

        public void UpdateAsPerRegisterValue(byte registerValue)
        {
            List<RelatedRegister> relatedRegister = (List<RelatedRegister>)this.Tag;

            foreach (RelatedRegister item in relatedRegister)
            {
                int bitArrayLength = item.bitArray.Length;
                for (int i = 0; i < bitArrayLength; i++)
                {
                    // Every pass reads the same field from registerValue, so Value ends at that
                    // one result whatever the bit count.
                    int resultBitValue = EVMGenericUtils.getBitValue(registerValue, item.bitArray[0], bitArrayLength);
                    _isChanging = true;
                    try
                    {
                        Value = resultBitValue;
                    }
                    finally
                    {
                        _isChanging = false;
                    }
                }
            }
        }

        public void ControlChanged(Object sender, EventArgs e)
        {
            if (_isChanging)
                return;

            if (OnControlChangedEvent != null)
            {
                List<RelatedRegister> relatedRegister = (List<RelatedRegister>)this.Tag;
                // Convert.ToByte throws OverflowException for a slider value above 255 or below 0;
                // a value of 5 is sent as 5.
                byte selectedFlags = Convert.ToByte(((TrackBar)sender).Value);

                //Update all related registers
                foreach (RelatedRegister item in relatedRegister)
                {
                    OnControlChangedEvent(sender, new EVMControlEventArgs(item.bitArray, selectedFlags));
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

        /// <summary>
        /// Subscribes ControlChanged to ValueChanged, so both user moves and register-driven Value
        /// writes reach it; _isChanging tells the two apart.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ValueChanged += new EventHandler(ControlChanged);
        }

    }
}
