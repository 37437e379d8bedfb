using System.Drawing;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.Objects;
using EVTARIX.ProFramework.EVMControlsLib.BitOperations;


namespace EVTARIX.ProFramework.EVMControlsLib.Presenter
{
    /// <summary>
    /// This presenter take cares of all the register related operations
    /// </summary>
    public class RegisterPresenter : IRegisterPresenter
    {
        /// <summary>
        /// The view to which this presenter will work upon
        /// </summary>
        private readonly IRegisterView view;

        /// <summary>
        /// This service will calcualte what the hardware bit values should be
        /// </summary>
        private readonly IBitWiseOperationService bitWiseOperation ;

        /// <summary>
        /// Initialize public variables
        /// </summary>
        /// <param name="view">Register view on which this presenter will work</param>
        public RegisterPresenter(IRegisterView view)
        {
            // Only the view is supplied from outside; the bit service is always created here, so
            // every presenter uses BitWiseOperationService.
            this.view = view;
            this.bitWiseOperation = new BitWiseOperationService();
        }

        /// <summary>
        /// Refresh the view to mark the dirty bits and also refreh the WRITE button dirty notification.
        /// </summary>
        public void RefreshViewForColor()
        {
            bool isBitSet;
            bool isBitReadOnly;

            // Bit buttons need a BitInfo in Tag, so InitializeRegisterForBitValues must run first;
            // otherwise the cast gives null and reading Offset throws.
            foreach (Control ctl in this.view.ControlSet)
            {
                isBitSet = false;
                isBitReadOnly = false;
                // Write and Read are plain buttons too, so they are excluded by reference; every
                // other Button counts as a bit.
                if ((ctl is Button) && (ctl != this.view.Write) && (ctl != this.view.Read))
                {
                    //Try to find out if this bit can be set and the 
                    //mark the letter as readonly cos its color changes

                    Button btnBit = (Button)ctl;
                    // The bit's position is decided by how far it is shifted down to bit 0. For
                    // example, value 0x55 (01010101) at Offset 2 shifts to 00010101, which ANDs
                    // with 1 to 1, so the bit is set.
                    BitInfo theBit = (BitInfo)btnBit.Tag;

                    //Check if this bit is set or clear
                    byte value = this.bitWiseOperation.ShiftRight(this.view.MyByteValue, theBit.Offset);
                                        
                    //Find bit set or clear
                    if (this.bitWiseOperation.AndOf(value, 1) == 1)
                    {
                        isBitSet = true;
                    }

                    //I need to do this to check whether the bit is read only or not
                    byte tempMask = this.bitWiseOperation.ShiftLeft(1, theBit.Offset);

                    //check read only mask
                    if (this.bitWiseOperation.AndOf(this.view.MyReadOnlyMask, tempMask) >= 1)
                    {
                        // A mask such as 1 << 3 = 00001000 is non-zero against the read-only mask
                        // only when that bit is listed as read-only.
                        isBitReadOnly = true;
                    }
                    //Set color of this bit letter
                    SetIndividualBitColors(btnBit, isBitSet, isBitReadOnly);
                }
            }

            // The Write button is highlighted while the register has changes not yet written.
            if (this.view.IsChanging)
            {
                this.view.Write.BackColor = Color.Blue;
                this.view.Write.ForeColor = Color.White;
            }
            else
            {
                this.view.Write.BackColor = SystemColors.Control;
                this.view.Write.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Checks if the control is a Read/Write button or some other kind of control
        /// </summary>
        /// <param name="ctl">Control that need to be checked</param>
        /// <returns>False if the control is a bit button else true</returns>
        public bool isReadWriteBits(Control ctl)
        {
            if ((ctl is Button) 
                    && 
                    (ctl != this.view.Write) 
                    && 
                    (ctl != this.view.Read))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Set individual bit colors
        /// </summary>
        /// <param name="btn">Button that need to be colored</param>
        /// <param name="on">Color as per bit set</param>
        /// <param name="readOnly">Color for readonly bits</param>
        private void SetIndividualBitColors(Button btn, bool on, bool readOnly)
        {
            // The read-only state is checked before the dirty state, so a read-only bit never
            // shows the no-sync colours.
            Color backColor;
            Color foreColor;

            BitInfo theBit = (BitInfo)btn.Tag;
            //Check if bit is set or clear
            if(on)
            {
                btn.Text = "1"; 
                if (readOnly)
                {
                    backColor = this.view.ReadOnlySetBackColor;
                    foreColor = this.view.ReadOnlySetForeColor;
                }
                else
                {
                    if (theBit.IsDirty)
                    {
                        backColor = this.view.NoSyncSetBackColor;
                        foreColor = this.view.NoSyncSetForeColor;
                    }
                    else
                    {
                        backColor = this.view.SetBackColor;
                        foreColor = this.view.SetForeColor;
                    }
                }
            }
            else
            {
                btn.Text = "0";
                
                //readonly 
                if (readOnly)
                {
                    backColor = this.view.ReadOnlyClearBackColor;
                    foreColor = this.view.ReadOnlyClearForeColor;
                }
                else
                {

                    if (theBit.IsDirty)
                    {
                        backColor = this.view.NoSyncClearBackColor;
                        foreColor = this.view.NoSyncClearForeColor;
                    }
                    else
                    {
                        backColor = this.view.ClearBackColor;
                        foreColor = this.view.ClearForeColor;
                    }
                }
            }

            btn.BackColor = backColor;
            btn.ForeColor = foreColor;

            //readonly bits cannot be changed
            btn.Enabled = !readOnly;
        }

        /// <summary>
        /// Initialize all colors
        /// </summary>
        public void InitializeColors()
        {
            // The read-only back colours match the normal set and clear ones. Only the dark gray
            // fore colour tells them apart.
            this.view.RegisterColors = new ButtonColor();
            this.view.SetBackColor = Color.Gray;
            this.view.SetForeColor = Color.Black;
            this.view.ClearBackColor = Color.LightGray;
            this.view.ClearForeColor = Color.Black;
            this.view.NoSyncSetBackColor = Color.Fuchsia;
            this.view.NoSyncSetForeColor = Color.Black;
            this.view.NoSyncClearBackColor = Color.Yellow;
            this.view.NoSyncClearForeColor = Color.Black;
            this.view.ReadOnlySetBackColor = Color.Gray;
            this.view.ReadOnlySetForeColor = Color.DarkGray;
            this.view.ReadOnlyClearBackColor = Color.LightGray;
            this.view.ReadOnlyClearForeColor = Color.DarkGray;
        }

        /// <summary>
        /// Initialize register with bit info
        /// </summary>
        public void InitializeRegisterForBitValues()
        {
            // Offsets follow the order of the bit buttons in ControlSet: the first bit button gets
            // offset 0. Reordering the controls remaps the bits.
            int count = 0;
            foreach (Control ctl in this.view.ControlSet)
            {
                if ((ctl is Button) && (ctl != this.view.Write) && (ctl != this.view.Read))
                {
                    Button button = (Button)ctl;
                    BitInfo bitObj = new BitInfo();
                    // Bits start clean and clear, whatever the register currently holds.
                    bitObj.Offset = (byte)count;
                    bitObj.IsDirty = false;
                    bitObj.BitValue = false;

                    button.Tag = bitObj;
                    count++;
                }
            }
        }

        /// <summary>
        /// Set all dirty bits property to false
        /// </summary>
        public void SetAllDirtyBitsToFalse()
        {
            foreach (Control ctl in this.view.ControlSet)
            {
                if ((ctl is Button) && (ctl != this.view.Write) && (ctl != this.view.Read))
                {
                    Button button = (Button)ctl;
                    BitInfo bitObj = (BitInfo)button.Tag;
                    bitObj.IsDirty = false;
                }
            }
        }

        /// <summary>
        /// Set all dirty bits to true
        /// </summary>
        public void SetAllDirtyBitsToTrue()
        {
            foreach (Control ctl in this.view.ControlSet)
            {
                if ((ctl is Button) && (ctl != this.view.Write) && (ctl != this.view.Read))
                {
                    Button button = (Button)ctl;
                    BitInfo bitObj = (BitInfo)button.Tag;
                    bitObj.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Convert byte value representation into HEX or DEC 
        /// </summary>
        public void GetHexaDecimalValue()
        {
            if (this.view.DisplayAsHex)
            {
                // "X" gives no zero padding, so 10 shows as "A" and 0x0F as "F".
                this.view.HexadecimalValue = this.view.MyByteValue.ToString("X");
            }
            else
            {
                this.view.HexadecimalValue = this.view.MyByteValue.ToString();
            }
        }

        /// <summary>
        /// This method calculates bit masks and calculates new byte value
        /// on which the hardware bit values should be set
        /// </summary>
        public void CalculateMaskAndGetNewByteValue()
        {
            //Create a string of 1s the length is equal to number of bits in the field using the bit count

            // Note tempMask has a complex way of calculating mask, this is because VS returns 0 when 2 << 7
            // is executed as against the byte being made completely into 1s.
            // for e.g in this particular case, the (1 << 7) is working fine but (1 << 8) is giving 0 as a result

            int tempMask = this.bitWiseOperation.ShiftLeft(1, (byte)this.view.Count) - 1;

            //Shift the string of 1s left by Offset
            //Illustration ==> 00000001 ShiftLeft Count then subtract 1 left aligned by offset

            tempMask = this.bitWiseOperation.ShiftLeft((byte)tempMask, this.view.Offset);
            
            //If the Mask is B00111000 then the inverse of the mask gives us the remaining bits i.e the unselected bits
            //Illustration ==> ~00111000 = 11000111

            byte inverseMask =  this.bitWiseOperation.InverseOf((byte)tempMask);

            //Now to get the new Hardware Register value we need to add the acted upon bits with the unacted upon bits.
            //So to get the unacted upon bits of the Hardware register we perform AND operation on InverseMask and 
            //the original value of the Hardware Register.
            //Illustration ==> 01010101 AND 11000111 = 01000101
            //where 01010101 is the original byte value and 11000111 is the inverse mask
            //this value is stored in the variable tempbyte.
            byte tempByte = this.bitWiseOperation.AndOf(this.view.MyByteValue, inverseMask);

            //This byte contains the acted upon bits of the new value for the Hardware register.
            //To get this we need to acted upon bits with the mask but we also need to left shift the value
            //1001 == 9 and offset is 2, then we will have to shift left 9 by 2, which will give us the final
            //value of the acted upon bits.
            byte actedUponBitValue = this.bitWiseOperation.ShiftLeft((byte)this.view.Index, this.view.Offset);

            //Now to get the final byte value, we need to add the actedUponBitValue and the TempByte
            //which is basically unacted upon Bits.
            //Illustration ==> 01010101 = 01000101 OR 00010000

            this.view.NewByteValue = this.bitWiseOperation.OrOf(tempByte, actedUponBitValue);

            //Since we have our own copy of the byte value, we need to update our copy as well.
            this.view.MyByteValue = this.view.NewByteValue;

        }

    }
}
