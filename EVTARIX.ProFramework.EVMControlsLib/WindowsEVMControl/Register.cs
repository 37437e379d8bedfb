using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using EVTARIX.ProFramework.EVMControlsLib.Objects;
using EVTARIX.ProFramework.EVMControlsLib.Presenter;

namespace EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl
{
	/// <summary>
	/// <para>Used to allow direct control of a byte sized device register on an
	/// external device.  The UI control shows the value of the register organized
	/// by bit, starting with bit 7 and ending at bit 0.  The user can set the register
	/// value by clicking on a specific bit or entering an equivalent decimal or
	/// hexadecimal value in the UI.</para>
	/// <para>
	/// This control has read and write buttons which transmit the
	/// data being in the VS2005 IDE views or downloads it to the EVM.
	/// Once a read or write occurrs, a newly defined event will
	/// contain the register and command data which can be used to generate the appropriate SPI commands.
	/// </para>
    /// <para>
    /// The control has two different modes of operation.  This control can operate with the SPIInterface or
    /// Jtag interface.  Wwith the SPI Interface, the control allows the user to control the data without
    /// affecting the device.  When either reg read or reg write buttons are pressed, the register value
    /// will be transmitted via SPI Commands.  The SPI Interface defaults to this mode after initialization.
    /// </para>
    /// <para>
    /// When the user calls GetRegIDataStructMode() on the SPIInterface control, the control object will be
    /// set to data struct mode.  With this mode, the control object will not have any interaction with the device
    /// after being clicked.  Instead the control will acquire the new register values into memory and store them
    /// in a structure ready to convert the data into a properly formatted SPI commands.  This way the SPI CMD structure
    /// can include accompanying SPI headers and commands if needed by the device.
    /// </para>
	/// </summary>
    public class Register : UserControl, IRegisterView
    {
        #region fields

        /// <summary>The register read event</summary>
        private RegisterReadEventHandler registerRead;
        /// <summary>The register write event</summary>
        private RegisterWriteEventHandler registerWrite;
        /// <summary>The event for an interaction with a sub-control</summary>
        private ControlChangedEventHandler controlChanged;
        /// <summary>The event for a bit change</summary>
        private BitChangedEventHandler bitChanged;

        /// <summary>Holds the colors in a construct</summary>
        private ButtonColor registerColors;
        /// <summary>The MVP for this control</summary>
        private IRegisterPresenter Presenter;

        /// <summary>Number of bits affected by the last sub-control change</summary>
        private int count;
        /// <summary>Bit offset of the last sub-control change</summary>
        private byte offset;
        /// <summary>Bit value of the last sub-control change</summary>
        private int index;
        /// <summary>New byte value of the register</summary>
        private byte newByteValue;

        internal System.Windows.Forms.Button btnBit7;
        internal System.Windows.Forms.Button btnRegWrite;
        internal System.Windows.Forms.Button btnBit0;
        internal System.Windows.Forms.Button btnBit1;
        internal System.Windows.Forms.Button btnBit2;
        internal System.Windows.Forms.Button btnBit3;
        internal System.Windows.Forms.Button btnBit4;
        internal System.Windows.Forms.Button btnBit5;
        internal System.Windows.Forms.Button btnBit6;
        internal System.Windows.Forms.Button btnRegRead;
        private System.Windows.Forms.Label lbl_Read1;
        private System.Windows.Forms.Label lbl_Write;
        private System.Windows.Forms.Label lbl_Bit7;
        private System.Windows.Forms.Label lbl_Bit6;
        private System.Windows.Forms.Label lbl_Bit5;
        private System.Windows.Forms.Label lbl_Bit4;
        private System.Windows.Forms.Label lbl_Bit3;
        private System.Windows.Forms.Label lbl_Bit2;
        private System.Windows.Forms.Label lbl_Bit1;
        private System.Windows.Forms.Label lbl_Bit0;
        public System.Windows.Forms.Label lblRegValue;

        #endregion

        #region properties - custom

        #region Events

        /// <summary>
        /// Register Read Event.  Acquire updated Register value 
        /// before calling the event.
        /// </summary>
        public event RegisterReadEventHandler OnRegisterReadEvent
        {
            // Synchronized on an instance accessor locks on this control, so adds and removes from
            // several threads do not lose handlers. Raising the event is not done under this lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.registerRead += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.registerRead -= value;
            }
        }

        /// <summary>
        /// Register Write Event.  Acquire updated Register value 
        /// before calling the event.
        /// </summary>
        public event RegisterWriteEventHandler OnRegisterWriteEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.registerWrite += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.registerWrite -= value;
            }
        }

        /// <summary>
        /// Event that occurs when a sub-control is written to.
        /// </summary>
        public event ControlChangedEventHandler OnControlChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.controlChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.controlChanged -= value;
            }
        }


       
        /// <summary>
        /// Bit Changed Event.  Event is triggered when a bit changes within 
        /// the register.
        /// </summary>
        public event BitChangedEventHandler OnBitChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.bitChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.bitChanged -= value;
            }
        }
        #endregion


        /// <summary>True if to have the Read button appear on screen.  False if not to.</summary>
        private bool _displayRead = true;
        /// <summary>True if to have the Write button appear on screen.  False if not to.</summary>
        private bool _displayWrite = true;
        /// <summary>True if a sub-control is in the process of change, false if not.</summary>
        private bool _isChanging = false;
        /// <summary>The byte value of the register in decimal</summary>
        private byte myByteValue = 0;
        /// <summary>Holds the byte value for a bit mask</summary>
        private byte myReadOnlyMask = 0;
        /// <summary>True if to display as hex, false otherwise</summary>
        private bool _displayAsHex = true;
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// This is a casting issue with the IRegisterView and Users where the
        /// user is required to pass an argument with type of 
        /// Register.WriteAllEventHandler.  The purpose of this structure
        /// is to allow the user and VS to have an object which can be
        /// passed in so the compiler knows what data type the user is
        /// copying from.
        /// </summary>
        public delegate void WriteAllEventHandler(object sender, EventArgs e);
        #endregion

        #region constructor

        /// <summary>
        /// For the Register control, this is the default constructor.
        /// The constructor initializes the Presenter and insures the
        /// colors are properly initialized.
        /// 
        /// The control will also default to display the reg reader and
        /// reg writing buttons.
        /// </summary>
        public Register()
        {
            // The child controls must exist before the Display*Button setters below use them.
            InitializeComponent();

            // The presenter is given this view, and it is created before any property that calls
            // it. DisplayAsHex would throw if it were set before this line.
            Presenter = new RegisterPresenter(this);
            Presenter.InitializeColors();
            Presenter.InitializeRegisterForBitValues();

            // Setting these properties syncs the button and label visibility with the backing
            // fields.
            DisplayWriteButton = true;
            DisplayReadButton = true;
        }
        #endregion


        #region properties - interface


        /// <summary>Register colors can be set using this property.</summary>
        /// <returns>The color of the object buttons</returns>
        [Description("Register button colors can be set using this property")]
        public ButtonColor RegisterColors
        {
            // The color properties below forward to this object, so they need it to be assigned
            // first; the constructor calls the presenter's InitializeColors for that.
            get { return registerColors; }
            set { registerColors = value; }
        }

        public bool IsChanging
        {
            get { return _isChanging; }
            set { _isChanging = value; }
        }


        /// <summary>
        /// When set, causes register to display value in hex
        /// </summary>
        [Description("Setting this property to True will display register" +
            " value in Hexadecimal untis. Other wise, in decimal.")]
        public bool DisplayAsHex
        {
            get { return _displayAsHex; }
            set
            {
                _displayAsHex = value;
                // Redraws the value text immediately, so the format change takes effect without
                // waiting for the next value change.
                Presenter.GetHexaDecimalValue();
            }
        }

        /// <summary>Register value can be set on UI using this property.</summary>
        /// <returns>The register value can be set from UI.</returns>
        public byte MyByteValue
        {
            get { return myByteValue; }
            // Setting this directly does not refresh the bits or the text. UpdateByteValue does
            // both.
            set { myByteValue = value; }
        }

        /// <summary>Register read only value</summary>
        public byte MyReadOnlyMask
        {
            get
            {
                return myReadOnlyMask;
            }
            set
            {
                myReadOnlyMask = value;
            }
        }

        /// <summary>Back-color for set bits.</summary>
        /// <returns>The back-color of the register bit that is  set.</returns>
        /// <remark>This property holds the back color for bits set to 1.</remark>
        /// <remark>Back-color for set bits.</remark>
        [Description("This property holds the back color for bits set to 1.")]
        public Color SetBackColor
        {
            get { return RegisterColors.SetBackColor; }
            set { RegisterColors.SetBackColor = value; }
        }

        /// <summary>Text Color for set bits.</summary>
        /// <returns>The text color of the register bit that is set.</returns>
        /// <remark>This property holds the text color for bits set to 1.</remark>
        /// <remark>Text Color for set bits.</remark>
        [Description("This property holds the text color for bits set to 1.")]
        public Color SetForeColor
        {
            get { return RegisterColors.SetForeColor; }
            set { RegisterColors.SetForeColor = value; }
        }


        /// <summary>The set of UI controls contained in this control.</summary>
        public Control.ControlCollection ControlSet
        {
            get { return Controls; }
        }


        /// <summary>Write button for the register UI.  Used to download register value to EVM.</summary>
        public Button Write
        {
            get { return btnRegWrite; }
            set { btnRegWrite = value; }
        }


        /// <summary>Read button for the register UI.  Used to upload register value from EVM.</summary>
        public Button Read
        {
            get { return btnRegRead; }
            set { btnRegRead = value; }
        }


        /// <summary>Number of bits affected by the last sub-control change.</summary>
        /// <returns>The number of bits affected by the last change.</returns>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }


        /// <summary>Bit offset readable from event arguments.</summary>
        /// <returns>The bit offset of the bit which just changed.</returns>
        public byte Offset
        {
            get { return offset; }
            set { offset = value; }
        }


        /// <summary>Bit value readable from event arguments.</summary>
        /// <returns>The new bit value of the bit which just changed.</returns>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }


        /// <summary>New byte value of the register.</summary>
        /// <returns>The new byte value of the register.</returns>
        public byte NewByteValue
        {
            get { return newByteValue; }
            set { newByteValue = value; }
        }

        /// <summary>Back-color for cleared bits.</summary>
        /// <returns>The back-color of the register bit that is not set.</returns>
        /// <remark>This property holds the back color for bits set to 0.</remark>
        /// <remark>Back-color for cleared bits.</remark>
        [Description("This property holds the back color for bits set to 0.")]
        public Color ClearBackColor
        {
            get { return RegisterColors.ClearBackColor; }
            set { RegisterColors.ClearBackColor = value; }
        }

        /// <summary>Text Color for cleared bits.</summary>
        /// <returns>The text color of the register bit that is not set.</returns>
        /// <remark>This property holds the text color for bits set to 0.</remark>
        /// <remark>Text Color for cleared bits.</remark>
        [Description("This property holds the text color for bits set to 0.")]
        public Color ClearForeColor
        {
            get { return RegisterColors.ClearForeColor; }
            set { RegisterColors.ClearForeColor = value; }
        }



        /// <summary>No Sync Back-color for set bits.</summary>
        /// <returns>The back-color of the register bit that is  set but not yet written to.</returns>
        /// <remark>This property holds the back color for bits set to 0 and not yet written.</remark>
        /// <remark>No Sync Back-color for set bits.</remark>
        [Description("This property holds the back color for bits set to 0 and not yet written.")]
        public Color NoSyncSetBackColor
        {
            get { return RegisterColors.NoSyncSetBackColor; }
            set { RegisterColors.NoSyncSetBackColor = value; }
        }

        /// <summary>No Sync Text Color for set bits.</summary>
        /// <returns>The text color of the register bit that is set but not yet written.</returns>
        /// <remark>This property holds the text color for bits set to 1 and not yet written.</remark>
        /// <remark>No Sync Text Color for set bits.</remark>
        [Description("This property holds the text color for bits set to 1 and not yet written.")]
        public Color NoSyncSetForeColor
        {
            get { return RegisterColors.NoSyncSetForeColor; }
            set { RegisterColors.NoSyncSetForeColor = value; }
        }

        /// <summary>No Sync Back-color for cleared bits.</summary>
        /// <returns>The backcolor of the register bit that is not set but not yet written to.</returns>
        /// <remark>This property holds the backcolor for bits set to 0 and not yet written.</remark>
        /// <remark>No Sync Back-color for cleared bits.</remark>
        [Description("This property holds the backcolor for bits set to 0 and not yet written.")]
        public Color NoSyncClearBackColor
        {
            get { return RegisterColors.NoSyncClearBackColor; }
            set { RegisterColors.NoSyncClearBackColor = value; }
        }

        /// <summary>No Sync Text Color for cleared bits.</summary>
        /// <returns>The text color of the register bit that is not set but not yet written to.</returns>
        /// <remark>This property holds the text color for bits set to 1 and not yet written.</remark>
        /// <remark>No Sync Text Color for cleared bits.</remark>
        [Description("This property holds the text color for bits set to 1 and not yet written.")]
        public Color NoSyncClearForeColor
        {
            get { return RegisterColors.NoSyncClearForeColor; }
            set { RegisterColors.NoSyncClearForeColor = value; }
        }


        /// <summary>Read Only Back-color for set bits.</summary>
        /// <returns>The Read Only back-color of the register bit that is  set.</returns>
        /// <remark>This property holds the back color for readonly bits set to 0.</remark>
        /// <remark>Read Only Back-color for set bits.</remark>
        [Description("This property holds the back color for readonly bits set to 0.")]
        public Color ReadOnlySetBackColor
        {
            get { return RegisterColors.ReadOnlySetBackColor; }
            set { RegisterColors.ReadOnlySetBackColor = value; }
        }

        /// <summary>Read Only Text Color for set bits.</summary>
        /// <returns>The Read Only text color of the register bit that is set.</returns>
        /// <remark>This property holds the text color for readonly bits set to 1.</remark>
        /// <remark>Read Only Text Color for set bits.</remark>
        [Description("This property holds the text color for readonly bits set to 1.")]
        public Color ReadOnlySetForeColor
        {
            get { return RegisterColors.ReadOnlySetForeColor; }
            set { RegisterColors.ReadOnlySetForeColor = value; }
        }

        /// <summary>Read Only Back-color for cleared bits.</summary>
        /// <returns>The Read Only back-color of the register bit that is not set.</returns>
        /// <remark>This property holds the backcolor for readonly bits set to 0.</remark>
        /// <remark>Read Only Back-color for cleared bits.</remark>
        [Description("This property holds the backcolor for readonly bits set to 0.")]
        public Color ReadOnlyClearBackColor
        {
            get { return RegisterColors.ReadOnlyClearBackColor; }
            set { RegisterColors.ReadOnlyClearBackColor = value; }
        }

        /// <summary>Read Only Text Color for cleared bits.</summary>
        /// <returns>The Read Only text color of the register bit that is not set.</returns>
        /// <remark>This property holds the text color for readonly bits set to 1.</remark>
        /// <remark>Read Only Text Color for cleared bits.</remark>
        [Description("This property holds the text color for readonly bits set to 1.")]
        public Color ReadOnlyClearForeColor
        {
            get { return RegisterColors.ReadOnlyClearForeColor; }
            set { RegisterColors.ReadOnlyClearForeColor = value; }
        }

        /// <summary>Gets/Sets the hecadecimal value of the register.</summary>
        /// <returns>Hexadecimal string value of the register.</returns>
        public string HexadecimalValue
        {
            // Returns the label text as shown, so it holds a decimal string when DisplayAsHex is
            // false.
            get { return lblRegValue.Text; }
            set { lblRegValue.Text = value; }
        }

        /// <summary>Set to True if you want Write Button to appear on screen else set to False.</summary>
        /// <returns>True, if the Write button is to be refreshed.</returns>
        /// <remark>This property describes if the 'Write' button is visible.</remark>
        [Description("This property describes if the 'Write' button is visible.")]
        public bool DisplayWriteButton
        {
            get { return _displayWrite; }
            set
            {
                _displayWrite = value;
                // The label is hidden together with the button. The layout in Register_Resize
                // reads the backing field, not Visible.
                btnRegWrite.Visible = _displayWrite;
                lbl_Write.Visible = _displayWrite;
            }
        }


        /// <summary>Set to True if you want Read Button to appear on screen else set to False.</summary>
        /// <returns>True, if the Read button is to be refreshed.</returns>
        /// <remark>This property describes if the 'Read' button is visible.</remark>
        [Description("This property describes if the 'Read' button is visible.")]
        public bool DisplayReadButton
        {
            get { return _displayRead; }
            set
            {
                _displayRead = value;
                // Same pairing as the Write button. A hidden Read button takes no space in the
                // next resize.
                btnRegRead.Visible = _displayRead;
                lbl_Read1.Visible = _displayRead;
            }
        }

        #endregion

        #region methods - interface

        /// <summary>Changes the back color and text color of labels for each binary digit of the register.</summary>
        /// <param name="color">Color for text.</param>
        /// <param name="size">Font size for text.</param>
        /// <remark>
        /// <para>This method Changes the back color and text color of labels for each binary digit of the register.</para>
        /// <para>Example: BitLabelFormatting(Color.Yellow, 10);</para>
        /// </remark>
        public void BitLabelFormatting(Color color, int size)
        {
            lbl_Bit0.ForeColor = color;
            lbl_Bit1.ForeColor = color;
            lbl_Bit2.ForeColor = color;
            lbl_Bit3.ForeColor = color;
            lbl_Bit4.ForeColor = color;
            lbl_Bit5.ForeColor = color;
            lbl_Bit6.ForeColor = color;
            lbl_Bit7.ForeColor = color;

            // A new Font object is created for each label. The size is in points because the
            // constructor that takes a family name and a size uses points.
            lbl_Bit0.Font = new System.Drawing.Font("Times New Roman", size);
            lbl_Bit1.Font = new System.Drawing.Font("Times New Roman", size);
            lbl_Bit2.Font = new System.Drawing.Font("Times New Roman", size);
            lbl_Bit3.Font = new System.Drawing.Font("Times New Roman", size);
            lbl_Bit4.Font = new System.Drawing.Font("Times New Roman", size);
            lbl_Bit5.Font = new System.Drawing.Font("Times New Roman", size);
            lbl_Bit6.Font = new System.Drawing.Font("Times New Roman", size);
            lbl_Bit7.Font = new System.Drawing.Font("Times New Roman", size);
        }


        /// <summary>Allows the Register Control to subscrite to ComboBox Inputs.</summary>
        /// <param name="cbo">ComboBox Object</param>
        /// <remark>
        /// <para>Subscribes the Register Event with the ComboBox Events.</para>
        /// </remark>
        public void SubscribeToComboBox(EVMComboBox cbo)
        {
            // Each call adds another handler, so linking the same control twice applies each
            // change twice. None of these methods removes a handler.
            cbo.OnControlChangedEvent += new
                ControlChangedEventHandler(Control_OnChange);
        }

        /// <summary>Allows the Register Control to subscrite to CheckBox Inputs.</summary>
        /// <param name="chk">Checkbox Object</param>
        /// <remark>
        /// <para>Subscribes the Register Event with the CheckBox Events.</para>
        /// </remark>
        public void SubscribeToCheckBox(EVMCheckBox chk)
        {
            chk.OnControlChangedEvent += new
                ControlChangedEventHandler(Control_OnChange);

        }

        /// <summary>Allows the Register Control to subscrite to RadioButton Inputs.</summary>
        /// <param name="rdo">RadioButton Object</param>
        /// <remark>
        /// <para>Subscribes the Register Event with the EVMRadioButton.</para>
        /// </remark>
        public void SubscribeToRadioButton(EVMRadioButton rdo)
        {
            rdo.OnControlChangedEvent += new
                ControlChangedEventHandler(Control_OnChange);

        }

        /// <summary>Allows the Register Control to subscrite to Inverted RadioButton Inputs.</summary>
        /// <param name="rdo">Inverted RadioButton Object</param>
        /// <remark>
        /// <para>Subscribes the Register Event with the EVMInvertedRadioButton.</para>
        /// </remark>
        public void SubscribeToInvertedRadioButton(EVMInvertedRadioButton rdo)
        {
            rdo.OnControlChangedEvent +=
               new ControlChangedEventHandler(Control_OnChange);

        }

        /// <summary>Allows subscribing to TrackBar Inputs.</summary>
        /// <param name="trkBar">TrackBar Object</param>
        /// <remark>
        /// <para>Subscribes the Register Event with the TrackBar Events.</para>
        /// </remark>
        public void SubscribeToTrackBar(EVMTrackBar trkBar)
        {
            trkBar.OnControlChangedEvent += new
                ControlChangedEventHandler(Control_OnChange);
        }

        /// <summary>Allows subscribing to an EVM's inputs.</summary>
        /// <param name="evm">IEVM Object</param>
        /// <remark>
        /// <para>Subscribes the Register Event with the OnWriteAll Event of the IEVM.</para>
        /// </remark>
        public void SubscribeToEVM(IEVM evm)
        {
            // The EVM's OnWriteAll ends the editing state for this register in the same way a Read
            // or Write click does.
            evm.OnWriteAll += new WriteAllEventHandler(changeComplete);    
        }

        /// <summary>
        /// This method updates the Register UI with new ByteValue and refreshes the UI. This is the method
        /// used to change the UI when ReadReg is actually performed with the EVM's memory. When we perform
        /// ReadReg, the event will be called and the register value will be passed. This event is then subscribed
        /// by the GUI. This method takes the byte value which is retrieved via ReadReg, and then updates the 
        /// UI for register value, bits and hex values.
        /// </summary>
        /// <param name="newValue">New byte value retrieved from the EVM via ReadReg.</param>
        /// <param name="changeComplete">True if there are no sub-controls being edited, false otherwise.</param>
        public void UpdateByteValue(byte newValue, bool changeComplete)
        {
            MyByteValue = newValue;
            // The flag is the inverse of the argument. Passing false keeps the register marked as
            // still being edited after a device read.
            IsChanging = !changeComplete;
            // Colors are refreshed before the text, matching the order used in Control_OnChange.
            Presenter.RefreshViewForColor();
            Presenter.GetHexaDecimalValue();
        }


        /// <summary>
        /// This function sets the readonly value based in a mask.  When a bit value
        /// is set in the readonly the UI readonly's control value will change colors.
        /// This can be used to indicate to the user which bits are read only, read-write.
        /// </summary>
        /// <param name="newValue">The new readonly mask value.</param>
        public void UpdateReadOnlyMaskValue(byte newValue)
        {
            MyReadOnlyMask = newValue;
            // Only the colors depend on the mask, so the displayed value is left as it is.
            Presenter.RefreshViewForColor();
        }


        /// <summary>Sets colors of register control.</summary>
        /// <param name="activeBackColor">Active Back color.</param>
        /// <param name="inactiveBackColor">Inactive Back color.</param>
        /// <param name="activeForeColor">Active Fore color.</param>
        /// <param name="inactiveForeColor">Inactive Fore color.</param>
        /// <remark>
        /// <para>This method allows the user to set the colors on the register button.</para>
        /// <para>Example: SetColors(Color.Lime, Color.Yellow, Color.Black, Color.Black);</para>
        /// <para>SetColors(activeBackColor, inactiveBackColor, activeForeColor, inactiveForeColor);</para>
        /// </remark>
        public void SetColors(Color activeBackColor, Color inactiveBackColor,
            Color activeForeColor, Color inactiveForeColor)
        {
            // Only the four normal colors are replaced; the no-sync and read-only colors keep
            // their values. No refresh happens here, so the new colors appear on the next redraw.
            RegisterColors.SetBackColor = activeBackColor;
            RegisterColors.ClearBackColor = inactiveBackColor;
            RegisterColors.SetForeColor = activeForeColor;
            RegisterColors.ClearForeColor = inactiveForeColor;
        }


        /// <summary>Sets the register bit based on button click.</summary>
        /// <param name="sender">button object.</param>
        /// <param name="e">EventArgs</param>
        /// <remark>
        /// <para>This method Sets the register bit based on button click.</para>
        /// <para>Normally invoked when EVM's Bits are change using a Button.</para>
        /// </remark>
        public void btnBit_Click(object sender, EventArgs e)
        {
            // The Tag must already hold a BitInfo, not the empty string the designer assigns, so
            // the presenter's bit setup in the constructor has to run before any bit button can be
            // clicked; otherwise this cast throws.
            BitInfo bit = (BitInfo)((Button)sender).Tag;
            //Gets the Associated Bit of That Button.

            setRegisterBitValue(bit, ((Button)sender).Text);
            //Sets the Bit Value (to 0 or 1).
            // A button click is reported as a one-bit change, so Control_OnChange gets a single
            // offset and Count becomes 1, the same path the linked input controls use.
            EVMControlEventArgs ce = new EVMControlEventArgs(new byte[] { bit.Offset }, System.Convert.ToByte(bit.BitValue));
            Control_OnChange(sender, ce);

            // Built after Control_OnChange so the event carries the byte value the presenter has
            // just recalculated, not the value from before the click.
            BitEventArgs be = new BitEventArgs(bit.Offset, MyByteValue);

            // This event's sender is the clicked button, unlike the read and write events, which
            // pass the control.
            if (bitChanged != null) bitChanged(sender, be);
            Presenter.GetHexaDecimalValue();
        }

        /// <summary>
        /// Any caption other than "1", including "0" or the designer's bit number, sets the bit to
        /// true; only "1" clears it.
        /// </summary>
        private void setRegisterBitValue(BitInfo bit, string bitText)
        {
            if (bitText == "1")
            {
                bit.BitValue = false;
            }
            else
            {
                bit.BitValue = true;
            }
        }


        /// <summary>Using this function, any textbox value change will be updated in register UI.</summary>
        /// <param name="sender">Object is TextBox.</param>
        /// <param name="e">Arguments to invoke control.</param>
        /// <remark>
        /// <para>This allows changes to be performed on the UI.</para>
        /// </remark>
        public void Control_OnChange(object sender, EVMControlEventArgs e)
        {
            // These fields are the only inputs to the presenter calls below, which take no
            // arguments, so they must be set first. An empty bits array throws here before any
            // state changes.
            Offset = e.bits[0];
            Count = e.bits.Length;
            Index = e.bitsValue;
            // A change from a linked control marks the register as differing from the device until
            // changeComplete clears it on read, write or the EVM's OnWriteAll.
            Presenter.SetAllDirtyBitsToTrue();
            IsChanging = true;

            // The new byte must be computed before the colors and the hex or decimal text are
            // refreshed, or both would show the old value.
            Presenter.CalculateMaskAndGetNewByteValue();
            Presenter.RefreshViewForColor();
            Presenter.GetHexaDecimalValue();


        }


        /// <summary>Dynamically arranges the control components when control is re-sized.</summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Register_Resize(object sender, EventArgs e)
        {
            // Update width
            int width;              // Entire control must fit into this width
            int leftMargin = 4;     //First control is not at position "0"
            int bitMargin = 4;      // Margin between read/write/label/bits
            int length;
            int labelWidth = lblRegValue.Width;
            int bitBoxMargin = 4;

            // Calculate left margin for the bits
            length = leftMargin;
            // The widths of the Read and Write buttons are only counted when they are shown, so
            // hiding one gives its space to the bits.
            if (_displayWrite) length += Write.Width + bitMargin;
            if (_displayRead) length += Read.Width + bitMargin;
            length += bitMargin + labelWidth + bitMargin;

            // How wide do we have to make each bit to fill up the remaining
            width = (Width - length) / 8;

            // Update all bit widths
            foreach (Control ctl in ControlSet)
            {
                // We don't want to touch read, write, or label controls
                if (!ReadWriteBits(ctl))
                {
                    // All eight bit buttons get the same width, which is also the step used to
                    // place them below.
                    ctl.Width = width;
                }
            }

            // Now update positions
            length = leftMargin;
            // Read always comes first and Write follows it, which is the reverse of the order the
            // widths were summed in above. The total is the same either way.
            if (_displayRead)
            {
                Read.Left = leftMargin;
                length += Read.Width + bitMargin;
            }

            if (_displayWrite)
            {
                // check if the read was set visable, we need the write to be right after it
                if (!_displayRead)
                {
                    Write.Left = leftMargin;
                }
                // we need to make a new spot for the write object
                else
                {
                    Write.Left = Read.Left + Read.Width + bitMargin;
                }
                length += Write.Width + bitMargin;
            }

            // Now we can position our bits
            btnBit7.Left = length;

            btnBit6.Left = btnBit7.Left + width;
            btnBit5.Left = btnBit6.Left + width;
            btnBit4.Left = btnBit5.Left + width;
            btnBit3.Left = btnBit4.Left + width;
            btnBit2.Left = btnBit3.Left + width;
            btnBit1.Left = btnBit2.Left + width;
            btnBit0.Left = btnBit1.Left + width;

            // Each label sits 1 pixel inside its button. The button one position to its left plus
            // width gives the same Left value as its own button.
            lbl_Bit7.Left = length + 1;
            lbl_Bit6.Left = btnBit7.Left + width + 1;
            lbl_Bit5.Left = btnBit6.Left + width + 1;
            lbl_Bit4.Left = btnBit5.Left + width + 1;
            lbl_Bit3.Left = btnBit4.Left + width + 1;
            lbl_Bit2.Left = btnBit3.Left + width + 1;
            lbl_Bit1.Left = btnBit2.Left + width + 1;
            lbl_Bit0.Left = btnBit1.Left + width + 1;

            // Label Location
            lblRegValue.Left = btnBit0.Left + width + bitBoxMargin;
        }


        /// <summary>This signals that this register is done.</summary>
        /// <param name="sender">Is Register object.</param>
        /// <param name="e">EventArgs.</param>
        private void changeComplete(object sender, EventArgs e)
        {
            // Clears the editing flag and all dirty bits before the colors are redrawn, so the
            // bits show as in sync.
            IsChanging = false;
            Presenter.SetAllDirtyBitsToFalse();
            Presenter.RefreshViewForColor();
        }


        /// <summary>A functions that determines which controls are not bit buttons</summary>
        /// <param name="ctl">Control to examine</param>
        /// <returns>True for the Read and Write buttons and for non-button controls, False for the bit buttons</returns>
        private bool ReadWriteBits(Control ctl)
        {
            // Every Button other than the current Read and Write buttons counts as a bit button.
            // Labels are never resized here, and replacing Read or Write through their setters
            // changes which buttons are excluded.
            if (ctl is Button && ctl != Write && ctl != this.Read) return false;
            return true;
        }



        /// <summary>The button to Download register value to EVM.</summary>
        /// <param name="sender">The button control.</param>
        /// <param name="e">EventArgs</param>
        /// <remarks>
        /// <para>External Event : btnRegWrite_Click</para>
        /// <para> Normally invoked when register is to be downloaded.</para>
        /// </remarks>
        public void btnRegWrite_Click(object sender, EventArgs e)
        {
            // The dirty state is cleared before handlers run, so a write handler sees IsChanging
            // as false.
            changeComplete(sender, e);
            // The control itself is the sender, not the clicked button, so handlers can read the
            // register value from it.
            if (registerWrite != null) registerWrite(this, e);
        }


        /// <summary>The button to Upload register value from EVM.</summary>
        /// <param name="sender">The button control.</param>
        /// <param name="e">EventArgs</param>
        /// <remarks>
        /// <para>External Event : btnRegRead_Click</para>
        /// <para>Normally invoked when register is to be uploaded.</para>
        /// </remarks>
        public void btnRegRead_Click(object sender, EventArgs e)
        {
            // As with write, the dirty state is cleared first. The host is expected to bring the
            // device value back in through UpdateByteValue.
            changeComplete(sender, e);
            if (registerRead != null) registerRead(this, e);
        }


        /// <summary>Updates Tag value of buttons.</summary>
        /// <param name="offset">Bit offset</param>
        /// <param name="bitValue">Actual Bit value</param>
        /// <remarks>
        /// <para>External Event : UpdateTag</para>
        /// </remarks>
        public void UpdateTag(int offset, bool bitValue)
        {
            // Every bit button's Tag must hold a BitInfo, or the cast below throws. If several
            // buttons carry the same offset, all of them are updated.
            foreach (Control ctl in ControlSet)
            {
                if (!ReadWriteBits(ctl))
                {
                    Button button = (Button)ctl;
                    BitInfo bit = (BitInfo)button.Tag;

                    if (bit.Offset == offset)
                    {
                        bit.BitValue = bitValue;
                    }
                }
            }
        }

        #endregion

        #region methods - custom
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">has it been disposed or not</param>
        protected override void
        Dispose(bool disposing)
        {
            // Only managed components are released here, and only when called from Dispose rather
            // than from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>Required Microsoft Function.</summary>
        private void InitializeComponent()
        {
            this.btnBit7 = new System.Windows.Forms.Button();
            this.btnRegWrite = new System.Windows.Forms.Button();
            this.lblRegValue = new System.Windows.Forms.Label();
            this.btnBit0 = new System.Windows.Forms.Button();
            this.btnBit1 = new System.Windows.Forms.Button();
            this.btnBit2 = new System.Windows.Forms.Button();
            this.btnBit3 = new System.Windows.Forms.Button();
            this.btnBit4 = new System.Windows.Forms.Button();
            this.btnBit5 = new System.Windows.Forms.Button();
            this.btnBit6 = new System.Windows.Forms.Button();
            this.btnRegRead = new System.Windows.Forms.Button();
            this.lbl_Read1 = new System.Windows.Forms.Label();
            this.lbl_Write = new System.Windows.Forms.Label();
            this.lbl_Bit7 = new System.Windows.Forms.Label();
            this.lbl_Bit6 = new System.Windows.Forms.Label();
            this.lbl_Bit5 = new System.Windows.Forms.Label();
            this.lbl_Bit4 = new System.Windows.Forms.Label();
            this.lbl_Bit3 = new System.Windows.Forms.Label();
            this.lbl_Bit2 = new System.Windows.Forms.Label();
            this.lbl_Bit1 = new System.Windows.Forms.Label();
            this.lbl_Bit0 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnBit7
            // 
            this.btnBit7.Location = new System.Drawing.Point(61, 22);
            this.btnBit7.Name = "btnBit7";
            this.btnBit7.Size = new System.Drawing.Size(32, 28);
            this.btnBit7.TabIndex = 151;
            this.btnBit7.Tag = "";
            this.btnBit7.Text = "7";
            this.btnBit7.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnRegWrite
            // 
            this.btnRegWrite.Location = new System.Drawing.Point(30, 22);
            this.btnRegWrite.Name = "btnRegWrite";
            this.btnRegWrite.Size = new System.Drawing.Size(25, 28);
            this.btnRegWrite.TabIndex = 150;
            this.btnRegWrite.Text = "W";
            this.btnRegWrite.Click += new System.EventHandler(this.btnRegWrite_Click);
            // 
            // lblRegValue
            // 
            this.lblRegValue.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRegValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRegValue.Location = new System.Drawing.Point(321, 25);
            this.lblRegValue.Name = "lblRegValue";
            this.lblRegValue.Size = new System.Drawing.Size(29, 24);
            this.lblRegValue.TabIndex = 151;
            this.lblRegValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBit0
            // 
            this.btnBit0.Location = new System.Drawing.Point(285, 22);
            this.btnBit0.Name = "btnBit0";
            this.btnBit0.Size = new System.Drawing.Size(32, 28);
            this.btnBit0.TabIndex = 158;
            this.btnBit0.Tag = "";
            this.btnBit0.Text = "0";
            this.btnBit0.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnBit1
            // 
            this.btnBit1.Location = new System.Drawing.Point(253, 22);
            this.btnBit1.Name = "btnBit1";
            this.btnBit1.Size = new System.Drawing.Size(32, 28);
            this.btnBit1.TabIndex = 157;
            this.btnBit1.Tag = "";
            this.btnBit1.Text = "1";
            this.btnBit1.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnBit2
            // 
            this.btnBit2.Location = new System.Drawing.Point(221, 22);
            this.btnBit2.Name = "btnBit2";
            this.btnBit2.Size = new System.Drawing.Size(32, 28);
            this.btnBit2.TabIndex = 156;
            this.btnBit2.Tag = "";
            this.btnBit2.Text = "2";
            this.btnBit2.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnBit3
            // 
            this.btnBit3.Location = new System.Drawing.Point(189, 22);
            this.btnBit3.Name = "btnBit3";
            this.btnBit3.Size = new System.Drawing.Size(32, 28);
            this.btnBit3.TabIndex = 155;
            this.btnBit3.Tag = "";
            this.btnBit3.Text = "3";
            this.btnBit3.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnBit4
            // 
            this.btnBit4.Location = new System.Drawing.Point(157, 22);
            this.btnBit4.Name = "btnBit4";
            this.btnBit4.Size = new System.Drawing.Size(32, 28);
            this.btnBit4.TabIndex = 154;
            this.btnBit4.Tag = "";
            this.btnBit4.Text = "4";
            this.btnBit4.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnBit5
            // 
            this.btnBit5.Location = new System.Drawing.Point(125, 22);
            this.btnBit5.Name = "btnBit5";
            this.btnBit5.Size = new System.Drawing.Size(32, 28);
            this.btnBit5.TabIndex = 153;
            this.btnBit5.Tag = "";
            this.btnBit5.Text = "5";
            this.btnBit5.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnBit6
            // 
            this.btnBit6.Location = new System.Drawing.Point(93, 22);
            this.btnBit6.Name = "btnBit6";
            this.btnBit6.Size = new System.Drawing.Size(32, 28);
            this.btnBit6.TabIndex = 152;
            this.btnBit6.Tag = "";
            this.btnBit6.Text = "6";
            this.btnBit6.Click += new System.EventHandler(this.btnBit_Click);
            // 
            // btnRegRead
            // 
            this.btnRegRead.Location = new System.Drawing.Point(3, 22);
            this.btnRegRead.Name = "btnRegRead";
            this.btnRegRead.Size = new System.Drawing.Size(25, 28);
            this.btnRegRead.TabIndex = 149;
            this.btnRegRead.Text = "R";
            this.btnRegRead.Click += new System.EventHandler(this.btnRegRead_Click);
            // 
            // lbl_Read1
            // 
            this.lbl_Read1.AutoSize = true;
            this.lbl_Read1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Read1.Location = new System.Drawing.Point(0, 6);
            this.lbl_Read1.Name = "lbl_Read1";
            this.lbl_Read1.Size = new System.Drawing.Size(29, 14);
            this.lbl_Read1.TabIndex = 160;
            this.lbl_Read1.Text = "read";
            // 
            // lbl_Write
            // 
            this.lbl_Write.AutoSize = true;
            this.lbl_Write.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Write.Location = new System.Drawing.Point(27, 6);
            this.lbl_Write.Name = "lbl_Write";
            this.lbl_Write.Size = new System.Drawing.Size(32, 14);
            this.lbl_Write.TabIndex = 161;
            this.lbl_Write.Text = "write";
            // 
            // lbl_Bit7
            // 
            this.lbl_Bit7.AutoSize = true;
            this.lbl_Bit7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Bit7.Location = new System.Drawing.Point(62, 6);
            this.lbl_Bit7.Name = "lbl_Bit7";
            this.lbl_Bit7.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit7.TabIndex = 162;
            this.lbl_Bit7.Text = "Bit7";
            // 
            // lbl_Bit6
            // 
            this.lbl_Bit6.AutoSize = true;
            this.lbl_Bit6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Bit6.Location = new System.Drawing.Point(100, 6);
            this.lbl_Bit6.Name = "lbl_Bit6";
            this.lbl_Bit6.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit6.TabIndex = 163;
            this.lbl_Bit6.Text = "Bit6";
            // 
            // lbl_Bit5
            // 
            this.lbl_Bit5.AutoSize = true;
            this.lbl_Bit5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Bit5.Location = new System.Drawing.Point(132, 6);
            this.lbl_Bit5.Name = "lbl_Bit5";
            this.lbl_Bit5.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit5.TabIndex = 164;
            this.lbl_Bit5.Text = "Bit5";
            // 
            // lbl_Bit4
            // 
            this.lbl_Bit4.AutoSize = true;
            this.lbl_Bit4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Bit4.Location = new System.Drawing.Point(164, 6);
            this.lbl_Bit4.Name = "lbl_Bit4";
            this.lbl_Bit4.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit4.TabIndex = 165;
            this.lbl_Bit4.Text = "Bit4";
            // 
            // lbl_Bit3
            // 
            this.lbl_Bit3.AutoSize = true;
            this.lbl_Bit3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Bit3.Location = new System.Drawing.Point(196, 6);
            this.lbl_Bit3.Name = "lbl_Bit3";
            this.lbl_Bit3.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit3.TabIndex = 166;
            this.lbl_Bit3.Text = "Bit3";
            // 
            // lbl_Bit2
            // 
            this.lbl_Bit2.AutoSize = true;
            this.lbl_Bit2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Bit2.Location = new System.Drawing.Point(228, 6);
            this.lbl_Bit2.Name = "lbl_Bit2";
            this.lbl_Bit2.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit2.TabIndex = 167;
            this.lbl_Bit2.Text = "Bit2";
            // 
            // lbl_Bit1
            // 
            this.lbl_Bit1.AutoSize = true;
            this.lbl_Bit1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Bit1.Location = new System.Drawing.Point(260, 6);
            this.lbl_Bit1.Name = "lbl_Bit1";
            this.lbl_Bit1.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit1.TabIndex = 168;
            this.lbl_Bit1.Text = "Bit1";
            // 
            // lbl_Bit0
            // 
            this.lbl_Bit0.AutoSize = true;
            this.lbl_Bit0.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_Bit0.Location = new System.Drawing.Point(292, 6);
            this.lbl_Bit0.Name = "lbl_Bit0";
            this.lbl_Bit0.Size = new System.Drawing.Size(25, 14);
            this.lbl_Bit0.TabIndex = 169;
            this.lbl_Bit0.Text = "Bit0";
            // 
            // Register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.btnBit0);
            this.Controls.Add(this.lbl_Bit0);
            this.Controls.Add(this.lbl_Bit1);
            this.Controls.Add(this.lbl_Bit2);
            this.Controls.Add(this.lbl_Bit3);
            this.Controls.Add(this.lbl_Bit4);
            this.Controls.Add(this.lbl_Bit5);
            this.Controls.Add(this.lbl_Bit6);
            this.Controls.Add(this.lbl_Bit7);
            this.Controls.Add(this.lbl_Write);
            this.Controls.Add(this.lbl_Read1);
            this.Controls.Add(this.btnRegRead);
            this.Controls.Add(this.btnBit1);
            this.Controls.Add(this.btnBit2);
            this.Controls.Add(this.btnBit3);
            this.Controls.Add(this.btnBit4);
            this.Controls.Add(this.btnBit5);
            this.Controls.Add(this.btnBit6);
            this.Controls.Add(this.lblRegValue);
            this.Controls.Add(this.btnRegWrite);
            this.Controls.Add(this.btnBit7);
            this.Name = "Register";
            this.Size = new System.Drawing.Size(354, 53);
            this.Resize += new System.EventHandler(this.Register_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
