/*
 * Connects a form's register widgets and option controls to a device reached over I2C through a
 * USB bridge, reading and writing one byte per register. Each register is identified by the string
 * set in SetRegisterName, and GetMemoryLocation turns that string into the device address used for
 * every read and write, so those names and the case labels in both switches must agree. A read
 * goes from the device through readFromRegister into the controls tied to that register and then
 * into the register's stored byte. A write goes from a register's write event straight to the
 * device, sending the register's current byte. SubscribeControls binds controls and registers to
 * each other by bit position, while SetUpRegisterReadOnlyBits and SetWriteButtonInvisible change
 * which bits and buttons each register offers.
 */
using System.Deployment.Application;
using System.Drawing;
using System.Reflection;
using EVTARIX.ProFramework.EVMControlsLib.Objects;
using EVTARIX.ProFramework.EVMControlsLib.ProtocolWrapperObjects;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;
using TPS65070.Resources;

namespace TPS65070.Presenters
{
    /// <summary>
    /// Works only through the view it is given and the one device protocol object it builds itself.
    /// Every control and register it touches is reached through the view, and every device access
    /// goes through that protocol object.
    /// </summary>
    public class FormPresenter : IFormPresenter
    {
        #region Private Variables
        /// <summary>
        /// Supplies every register widget, combo box, radio button, track bar and status label used
        /// below. The presenter never creates controls; it only fills, binds and updates the ones
        /// the view exposes.
        /// </summary>
        private readonly IFormView view;
        private readonly IEVM evm;
        /// <summary>
        /// Built once in the constructor and then shared by SetUSBLabel, the read path and the
        /// write handler, so all device traffic in this class passes through this one wrapper.
        /// </summary>
        private readonly IDeviceProtocol device;
        #endregion
        #region Constructor
        /// <summary>
        /// Stores the view, then builds the I2C wrapper from the device address in Items, a bridge
        /// resource and a version string. It sets all three bridge pull-up resistors to high while
        /// still constructing, which is before any other method of this class can open the bridge
        /// or read from the device.
        /// </summary>
        public FormPresenter(IFormView view,IEVM evm)
        {
            this.view = view;
            this.evm = evm;
            //Instantiate our Device Protocol variable.
            this.device = new I2CProtocolWrapper(Items.DeviceAddress, Resource1.v17_1_2, "17.1.2");
            device.MyDevice.Usb.setPullUps(xUSBProtocol.xUSBProtocol.ResistorValue.high, xUSBProtocol.xUSBProtocol.ResistorValue.high, xUSBProtocol.xUSBProtocol.ResistorValue.high);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Sets text on the form
        /// </summary>
        public void SetEVMVersion()
        {
            // ApplicationDeployment.CurrentDeployment is only valid for a network-deployed
            // (ClickOnce) application and throws otherwise. The check therefore picks the
            // deployment version when one exists, and falls back to the executing assembly's
            // version when running outside a deployment. Either way the title is the part number
            // from Items followed by " Control Software V." and the version.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                view.FormText = Items.DefaultDevicePN + " Control Software V." + ApplicationDeployment.CurrentDeployment.CurrentVersion;
            }
            else
            {
                view.FormText = Items.DefaultDevicePN + " Control Software V." + Assembly.GetExecutingAssembly().GetName().Version;
            }
        }
        /// <summary>
        /// Fills each selector's item list from the matching array in Items. No register value is
        /// involved here; the boxes only receive the choices that later reads and user edits select
        /// from.
        /// </summary>
        public void AddValuesToComboBox()
        {
            view.RegPPATH1_USBInput_ComboBox.Items.AddRange(Items.RegPPATH1_USBInput_Combobox);
            view.RegPPATH1_ACInput_ComboBox.Items.AddRange(Items.RegPPATH1_ACInput_Combobox);
            view.RegCONFIG1_ChargeSafetyTimer_ComboBox.Items.AddRange(Items.CHGCONFIG1_ChargeSafetyTimer);
            view.RegCONFIG1_SensorType_ComboBox.Items.AddRange(Items.CHGCONFIG1_SensorType);
            view.RegCHGCONFIG2_PreCharge_CboBox.Items.AddRange(Items.CHGCONFIG2_PreChg);
            view.RegCHGCONFIG2_ChargeVoltage_CboBox.Items.AddRange(Items.CHGCONFIG2_ChgVoltage);
            view.RegCHGCONFIG3_CurrentFactor_CboBox.Items.AddRange(Items.CHGCONFIG3_CurrentFactor);
            view.RegCHGCONFIG3_PowerPath_CboBox.Items.AddRange(Items.CHGCONFIG3_PowerPath);
            view.RegCHGCONFIG3_Precharge_CboBox.Items.AddRange(Items.CHGCONFIG3_PreCharge);
            view.RegADCONFIG_Input_CboBox.Items.AddRange(Items.ADCONFIGInput);
            view.RegTSCMODE_Mode_CboBox.Items.AddRange(Items.TSCMODE_Mode);
            view.RegPGOODZ_Delay_CboBox.Items.AddRange(Items.PGOODZ_Delay);
            view.RegCONCTRL1_DDCDC_CboBox.Items.AddRange(Items.CONCTRL1_DCDC);
            view.RegCONCTRL2_Undervoltage_CboBox.Items.AddRange(Items.CONCTRL2_Undervoltage);
            view.RegCONCTRL2_UndervoltageHysteresis_CboBox.Items.AddRange(Items.CONCTRL2_UndervoltageHysteresis);
            // Six selectors share the Items.RegDEFDCDC array: the five DEFDCDC output-voltage
            // boxes and the DEFLDO2 voltage box further down. A change to that array therefore
            // changes all six lists at once.
            view.RegDEFDCDC1_OutputVoltage_cboBox.Items.AddRange(Items.RegDEFDCDC);
            view.RegDEFDCDC2Low_OutputVoltage_cboBox.Items.AddRange(Items.RegDEFDCDC);
            view.RegDEFDCDC2High_OutputVoltage_cboBox.Items.AddRange(Items.RegDEFDCDC);
            view.RegDEFDCDC3Low_OutputVoltage_cboBox.Items.AddRange(Items.RegDEFDCDC);
            view.RegDEFDCDC3High_OutputVoltage_cboBox.Items.AddRange(Items.RegDEFDCDC);
            view.RegDEFDCDC_DEFSLEW_cboBox.Items.AddRange(Items.RegDEFSLEW_OptVoltage);
            view.RegLDOCTRL1_Sequence_cboBox.Items.AddRange(Items.RegLDO_CTRL1_Seq);
            view.RegLDOCTRL1_Voltage_cboBox.Items.AddRange(Items.RegLDO_CTRL1_OptVoltage);
            view.RegWLED_CTRL1_Frequency_cboBox.Items.AddRange(Items.RegWLED_CTRL1_Frequency);
            view.RegDEFLDO2_DEFLDO2_Voltage_cboBox.Items.AddRange(Items.RegDEFDCDC);
        }
        /// <summary>
        /// Reads all 25 registers one after another, with one device read each, and pushes every
        /// value into that register's controls and its stored byte. CHGCONFIG0, ADRESULT1 and
        /// ADRESULT2 have no case in readFromRegister's switch, so only their stored byte is
        /// refreshed. WLED_CTRL2 also takes the plain path here, which means its track bar is not
        /// updated by this method.
        /// </summary>
        public void ReadBytesFromDeviceAndInitializeControls()
        {
            readFromRegister(view.Register_PPATH1);
            readFromRegister(view.Register_INT);
            readFromRegister(view.Register_CHGCONFIG0);
            readFromRegister(view.Register_CHGCONFIG1);
            readFromRegister(view.Register_CHGCONFIG2);
            readFromRegister(view.Register_CHGCONFIG3);
            readFromRegister(view.Register_ADCONFIG);
            readFromRegister(view.Register_TSCMODE);
            readFromRegister(view.Register_ADRESULT1);
            readFromRegister(view.Register_ADRESULT2);
            readFromRegister(view.Register_PGOODZ);
            readFromRegister(view.Register_PGOODMASK);
            readFromRegister(view.Register_CON_CTRL1);
            readFromRegister(view.Register_CON_CTRL2);
            readFromRegister(view.Register_CON_CTRL3);
            readFromRegister(view.Register_DEFDCDC1);
            readFromRegister(view.Register_DEFDCDC2_Low);
            readFromRegister(view.Register_DEFDCDC2_High);
            readFromRegister(view.Register_DEFDCDC3_Low);
            readFromRegister(view.Register_DEFDCDC3_High);
            readFromRegister(view.Register_DEFSLEW);
            readFromRegister(view.Register_LDO_CTRL1);
            readFromRegister(view.Register_DEFLDO2);
            readFromRegister(view.Register_WLED_CTRL1);
            readFromRegister(view.Register_WLED_CTRL2);
        }

        /// <summary>
        /// Reads one byte from the address that GetMemoryLocation finds for reg.Name and hands that
        /// whole byte, not just its own bits, to every control tied to the register. It then stores
        /// the byte in the register itself. When the name has no case in the switch, the read still
        /// happens and only the register's byte is updated.
        /// </summary>
        private void readFromRegister(Register reg)
        {
            var value = ReadByteFromDevice(GetMemoryLocation(reg.Name));
            
            // These case labels must match the strings set in SetRegisterName exactly. The
            // LDO_CTRL1 register is named "LDOCTRL1", without the underscore, and that is the
            // spelling used here.
            switch (reg.Name)
            {
                case "PPATH1":
                    view.RegPPATH1_ACInput_ComboBox.UpdateAsPerRegisterValue(value);
                    view.RegPPATH1_USBInput_ComboBox.UpdateAsPerRegisterValue(value);
                    break;
                // Each interrupt source has a pair of radio buttons on a single bit: USB on bit 7,
                // TSC on bit 6 and PBIN on bit 5 (see SubscribeControlsToRegister). Both buttons
                // of each pair receive the byte.
                case "INT":
                    view.RegINT_USBInterrupt_RdoButton.UpdateAsPerRegisterValue(value);
                    view.RegINT_USBPin_RdoButton.UpdateAsPerRegisterValue(value);
                    view.RegINT_TSCInterrupt_RdoButton.UpdateAsPerRegisterValue(value);
                    view.RegINT_TSCPin_RdoButton.UpdateAsPerRegisterValue(value);
                    view.RegINT_PBINInterrupt_RdoButton.UpdateAsPerRegisterValue(value);
                    view.RegINT_PBINPin_RdoButton.UpdateAsPerRegisterValue(value);
                    break;
                case "CHGCONFIG1":
                    view.RegCONFIG1_ChargeSafetyTimer_ComboBox.UpdateAsPerRegisterValue(value);
                    view.RegCONFIG1_SensorType_ComboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "CHGCONFIG2":
                    view.RegCHGCONFIG2_PreCharge_CboBox.UpdateAsPerRegisterValue(value);
                    view.RegCHGCONFIG2_ChargeVoltage_CboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "CHGCONFIG3":
                    view.RegCHGCONFIG3_CurrentFactor_CboBox.UpdateAsPerRegisterValue(value);
                    view.RegCHGCONFIG3_PowerPath_CboBox.UpdateAsPerRegisterValue(value);
                    view.RegCHGCONFIG3_Precharge_CboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "ADCONFIG":
                    view.RegADCONFIG_Input_CboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "TSCMODE":
                    view.RegTSCMODE_Mode_CboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "PGOODZ":
                    view.RegPGOODZ_Delay_CboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "PGOODMASK":
                    view.RegPGOODMASK_Nominal_chkBox.UpdateAsPerRegisterValue(value);
                    break;
                case "CON_CTRL1":
                    view.RegCONCTRL1_DDCDC_CboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "CON_CTRL2":
                    view.RegCONCTRL2_UndervoltageHysteresis_CboBox.UpdateAsPerRegisterValue(value);
                    view.RegCONCTRL2_Undervoltage_CboBox.UpdateAsPerRegisterValue(value);
                    break;
                // The three converter pairs share one bit each: DCDC1 on bit 7, DCDC2 on bit 6 and
                // DCDC3 on bit 5. In each pair the iRdoBtn button is the one bound as inverted.
                case "CON_CTRL3":
                    view.RegCONCTRL3_DCDC1PFM_iRdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegCONCTRL3_DCDC1PFMFrequency_RdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegCONCTRL3_DCDC2PFM_iRdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegCONCTRL3_DCDC2PFMFrequency_RdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegCONCTRL3_DCDC3PFM_iRdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegCONCTRL3_DCDC3PFMFrequency_RdoBtn.UpdateAsPerRegisterValue(value);
                    break;
                case "DEFDCDC1":
                    view.RegDEFDCDC1_OutputVoltage_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "DEFDCDC2_Low":
                    view.RegDEFDCDC2Low_OutputVoltage_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "DEFDCDC2_High":
                    view.RegDEFDCDC2High_OutputVoltage_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "DEFDCDC3_Low":
                    view.RegDEFDCDC3Low_OutputVoltage_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "DEFDCDC3_High":
                    view.RegDEFDCDC3High_OutputVoltage_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "DEFSLEW":
                    view.RegDEFDCDC_DEFSLEW_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                // Bit 6 holds the tracking radio pair and bits 0 to 5 hold the voltage field, so
                // one byte feeds both kinds of control.
                case "DEFLDO2":
                    view.RegDEFLDO2_TrackingLDO2_iRdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegDEFLDO2_TrackingDCDC3_RdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegDEFLDO2_DEFLDO2_Voltage_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "LDOCTRL1":
                    view.RegLDOCTRL1_Sequence_cboBox.UpdateAsPerRegisterValue(value);
                    view.RegLDOCTRL1_Voltage_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                case "WLED_CTRL1":
                    view.RegWLED_CTRL1_ISinkOff_iRdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegWLED_CTRL1_ISinkOn_rdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegWLED_CTRL1_Frequency_cboBox.UpdateAsPerRegisterValue(value);
                    break;
                // Only the bit-7 Low/High pair is updated here. The track bar that shows bits 0 to
                // 6 is refreshed only by WLED_CTRL2RegisterRead_OnClick.
                case "WLED_CTRL2":
                    view.RegWLEDCTRL2_Low_iRdoBtn.UpdateAsPerRegisterValue(value);
                    view.RegWLEDCTRL2_High_rdoBtn.UpdateAsPerRegisterValue(value);
                    break;
            }

            // Runs for every register name, including the ones with no case above, so CHGCONFIG0,
            // ADRESULT1 and ADRESULT2 still have their stored byte refreshed on each read.
            reg.UpdateByteValue(value, true);
        }

        /// <summary>
        /// A pass-through to the protocol wrapper. Every device read in this class goes through it,
        /// including the second read made in WLED_CTRL2RegisterRead_OnClick.
        /// </summary>
        private byte ReadByteFromDevice(byte memoryLocation)
        {
            return this.device.ReadByteFromDevice(memoryLocation);
        }
        /// <summary>
        /// Gives 20 of the 25 registers a mask through UpdateReadOnlyMaskValue, one mask bit per
        /// register bit. For example, 0xC0 marks bits 6 and 7, 0x1F marks bits 0 to 4, and 0xFF
        /// marks all eight. CHGCONFIG1, CON_CTRL1, CON_CTRL2, CON_CTRL3 and WLED_CTRL2 get no call
        /// here.
        /// </summary>
        public void SetUpRegisterReadOnlyBits()
        {
            // PPATH1's controls are bound to bits 0 to 3 while 0xC0 covers bits 6 and 7, so bits 4
            // and 5 fall in neither. Compare TSCMODE below, where the mode box holds bits 0 to 2
            // and 0xF8 covers bits 3 to 7, so the two together span the whole byte.
            view.Register_PPATH1.UpdateReadOnlyMaskValue(0xC0);
            view.Register_INT.UpdateReadOnlyMaskValue(0x1F);
            // CHGCONFIG0, ADRESULT1 and ADRESULT2 get 0xFF, every bit. These are the same three
            // registers whose write buttons SetWriteButtonInvisible hides.
            view.Register_CHGCONFIG0.UpdateReadOnlyMaskValue(0xFF);
            view.Register_CHGCONFIG2.UpdateReadOnlyMaskValue(0xF);
            view.Register_CHGCONFIG3.UpdateReadOnlyMaskValue(0x2);
            view.Register_ADCONFIG.UpdateReadOnlyMaskValue(0x20);
            view.Register_TSCMODE.UpdateReadOnlyMaskValue(0xF8);
            view.Register_ADRESULT1.UpdateReadOnlyMaskValue(0xFF);
            view.Register_ADRESULT2.UpdateReadOnlyMaskValue(0xFF);
            // 0x9F marks bits 0 to 4 and bit 7, which leaves exactly bits 5 and 6, the two bits
            // the PGOODZ delay box is bound to.
            view.Register_PGOODZ.UpdateReadOnlyMaskValue(0x9F);
            view.Register_PGOODMASK.UpdateReadOnlyMaskValue(0xC0);
            view.Register_DEFDCDC1.UpdateReadOnlyMaskValue(0x40);
            view.Register_DEFDCDC2_Low.UpdateReadOnlyMaskValue(0xC0);
            view.Register_DEFDCDC2_High.UpdateReadOnlyMaskValue(0x40);
            view.Register_DEFDCDC3_Low.UpdateReadOnlyMaskValue(0x40);
            view.Register_DEFDCDC3_High.UpdateReadOnlyMaskValue(0x40);
            view.Register_DEFSLEW.UpdateReadOnlyMaskValue(0xF8);
            view.Register_LDO_CTRL1.UpdateReadOnlyMaskValue(0x10);
            view.Register_DEFLDO2.UpdateReadOnlyMaskValue(0x80);
            // 0x4F marks bits 0 to 3 and bit 6. The WLED_CTRL1 controls are bound to bits 4, 5 and
            // 7, so the mask and the controls together cover the byte with no overlap.
            view.Register_WLED_CTRL1.UpdateReadOnlyMaskValue(0x4F);
        }
      
        /// <summary>
        /// Wires the read and write events first, then binds controls to register bits and
        /// registers to controls. Calling it more than once adds every event handler again, because
        /// += on an event does not replace an existing subscription. Each read or write click would
        /// then reach the device more than once.
        /// </summary>
        public void SubscribeControls()
        {
            SubscribeReadButtons();
            SubscribeWriteButtons();

            SubscribeControlsToRegister();
            SubscribeRegisterToControl();
        }
        /// <summary>
        /// Hides the write button of the three registers whose mask is 0xFF. Their write events are
        /// still subscribed in SubscribeWriteButtons; only the button display is turned off here.
        /// </summary>
        public void SetWriteButtonInvisible()
        {
            view.Register_CHGCONFIG0.DisplayWriteButton = false;
            view.Register_ADRESULT1.DisplayWriteButton = false;
            view.Register_ADRESULT2.DisplayWriteButton = false;
        }

        /// <summary>
        /// Opens the bridge before testing IsBridgeAttached, so the attached state reflects the
        /// open attempt. Text is added with +=, so whatever the label already shows is kept and a
        /// second call appends the messages again. The two if/else blocks are independent, so each
        /// call adds exactly two messages, one from each block.
        /// </summary>
        public void SetUSBLabel()
        {
            device.Open_USB_Bridge();

            if (device.IsBridgeAttached)
            {
                // Shows BridgeVersionNeeded as reported by the wrapper, and only when the bridge
                // is attached.
                view.ToolStripStatusLabel1.Text += " Bridge Version: " + device.BridgeVersionNeeded + ".";
            }
            else
            {
                view.ToolStripStatusLabel1.Text += " USB Bridge is not attached."; 
            }

            // The branches below append the bridge's state to that text, and red marks a bridge
            // that is not operational.
            if (device.AreDeviceAndBridgeConnectedAndOperational)
            {
                view.ToolStripStatusLabel1.Text += " USB Bridge is Operational.";
                view.ToolStripStatusLabel1.ForeColor = Color.Black;
            }
            else
            {
                view.ToolStripStatusLabel1.Text += " USB Bridge is NOT Operational.";
                view.ToolStripStatusLabel1.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// All 25 registers share RegisterWrite_OnClick, which tells them apart only by the
        /// sender's Name. LDO_CTRL1 is added last, separate from the rest, but it is handled the
        /// same way.
        /// </summary>
        public void SubscribeWriteButtons()
        {
            view.Register_PPATH1.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_INT.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_CHGCONFIG0.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_CHGCONFIG1.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_CHGCONFIG2.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_CHGCONFIG3.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_ADCONFIG.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_TSCMODE.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_ADRESULT1.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_ADRESULT2.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_PGOODZ.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_PGOODMASK.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_CON_CTRL1.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_CON_CTRL2.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_CON_CTRL3.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_DEFDCDC1.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_DEFDCDC2_Low.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_DEFDCDC2_High.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_DEFDCDC3_Low.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_DEFDCDC3_High.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_DEFSLEW.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_DEFLDO2.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_WLED_CTRL1.OnRegisterWriteEvent += RegisterWrite_OnClick;
            view.Register_WLED_CTRL2.OnRegisterWriteEvent += RegisterWrite_OnClick;

            view.Register_LDO_CTRL1.OnRegisterWriteEvent += RegisterWrite_OnClick;
        }
        /// <summary>
        /// Casts the sender to Register, so the event must be raised by the register object itself;
        /// any other sender throws InvalidCastException. It writes the register's current
        /// MyByteValue to the address found by name. Nothing is read back afterwards and no control
        /// is refreshed here.
        /// </summary>
        private void RegisterWrite_OnClick(object sender, System.EventArgs e)
        {
            Register register = (Register)sender;
            device.WriteByteToDevice(GetMemoryLocation(register.Name), register.MyByteValue);
        }

        /// <summary>
        /// Every register except WLED_CTRL2 uses the plain read handler. WLED_CTRL2 gets its own
        /// handler, which also fills the track bar and its label.
        /// </summary>
        public void SubscribeReadButtons()
        {
            view.Register_PPATH1.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_INT.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_CHGCONFIG0.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_CHGCONFIG1.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_CHGCONFIG2.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_CHGCONFIG3.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_ADCONFIG.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_TSCMODE.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_ADRESULT1.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_ADRESULT2.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_PGOODZ.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_PGOODMASK.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_CON_CTRL1.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_CON_CTRL2.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_CON_CTRL3.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_DEFDCDC1.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_DEFDCDC2_Low.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_DEFDCDC2_High.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_DEFDCDC3_Low.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_DEFDCDC3_High.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_DEFSLEW.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_DEFLDO2.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_WLED_CTRL1.OnRegisterReadEvent += RegisterRead_OnClick;
            view.Register_WLED_CTRL2.OnRegisterReadEvent += WLED_CTRL2RegisterRead_OnClick;

            view.Register_LDO_CTRL1.OnRegisterReadEvent += RegisterRead_OnClick;
        }

        /// <summary>
        /// Runs the normal read first, which updates the Low/High pair and the stored byte. It then
        /// reads the same address a second time to get the track-bar value. The track bar and the
        /// stored byte therefore come from two separate device reads.
        /// </summary>
        private void WLED_CTRL2RegisterRead_OnClick(object sender, System.EventArgs e)
        {
            readFromRegister((Register)sender);
            
            var regValue = ReadByteFromDevice(GetMemoryLocation(((Register)sender).Name));
            // The bit array is used only for its first entry (start bit 0) and its length (7), so
            // bits 0 to 6 are covered. Bit 7 is the bit tied to the Low/High radio buttons.
            var bits = new byte[] { 0, 1, 2, 3, 4, 5, 6};
            // Adding 1 moves the seven-bit field onto a scale that starts at 1. A field of 0 is
            // shown as 1, and the largest seven-bit field, 127, is shown as 128.
            var value = EVMGenericUtils.getBitValue(regValue, bits[0], bits.Length) + 1;
            view.RegWLED_CTRL2_TrackBar.Value = value;
            // The label gets the same number as the bar, so after a read the two always agree.
            view.LblTrackBar.Text = value.ToString();
        }

        /// <summary>
        /// The sender must be the Register whose read was requested, because its Name selects both
        /// the device address and the controls to update.
        /// </summary>
        private void RegisterRead_OnClick(object sender, System.EventArgs e)
        {
            readFromRegister((Register)sender);
        }
        /// <summary>
        /// Registers each control with its register, the reverse direction of
        /// SubscribeControlsToRegister. Radio buttons come in pairs on one bit, with one bound
        /// through SubscribeToInvertedRadioButton and the other through SubscribeToRadioButton. The
        /// single check box goes through SubscribeToCheckBox. WLED_CTRL2 has only its bit-7 pair
        /// here and no track bar.
        /// </summary>
        private void SubscribeRegisterToControl()
        {
            view.Register_PPATH1.SubscribeToComboBox(view.RegPPATH1_ACInput_ComboBox);
            view.Register_PPATH1.SubscribeToComboBox(view.RegPPATH1_USBInput_ComboBox);
            // For each interrupt source the Interrupt button is the inverted side and the Pin
            // button is the plain side. SubscribeControlsToRegister puts both buttons of a pair on
            // the same bit.
            view.Register_INT.SubscribeToInvertedRadioButton(view.RegINT_PBINInterrupt_RdoButton);
            view.Register_INT.SubscribeToRadioButton(view.RegINT_PBINPin_RdoButton);
            view.Register_INT.SubscribeToInvertedRadioButton(view.RegINT_TSCInterrupt_RdoButton);
            view.Register_INT.SubscribeToRadioButton(view.RegINT_TSCPin_RdoButton);
            view.Register_INT.SubscribeToInvertedRadioButton(view.RegINT_USBInterrupt_RdoButton);
            view.Register_INT.SubscribeToRadioButton(view.RegINT_USBPin_RdoButton);
            view.Register_CHGCONFIG1.SubscribeToComboBox(view.RegCONFIG1_ChargeSafetyTimer_ComboBox);
            view.Register_CHGCONFIG1.SubscribeToComboBox(view.RegCONFIG1_SensorType_ComboBox);
            view.Register_CHGCONFIG2.SubscribeToComboBox(view.RegCHGCONFIG2_ChargeVoltage_CboBox);
            view.Register_CHGCONFIG2.SubscribeToComboBox(view.RegCHGCONFIG2_PreCharge_CboBox);
            view.Register_CHGCONFIG3.SubscribeToComboBox(view.RegCHGCONFIG3_CurrentFactor_CboBox);
            view.Register_CHGCONFIG3.SubscribeToComboBox(view.RegCHGCONFIG3_PowerPath_CboBox);
            view.Register_CHGCONFIG3.SubscribeToComboBox(view.RegCHGCONFIG3_Precharge_CboBox);
            view.Register_ADCONFIG.SubscribeToComboBox(view.RegADCONFIG_Input_CboBox);
            view.Register_TSCMODE.SubscribeToComboBox(view.RegTSCMODE_Mode_CboBox);
            view.Register_PGOODZ.SubscribeToComboBox(view.RegPGOODZ_Delay_CboBox);
            view.Register_PGOODMASK.SubscribeToCheckBox(view.RegPGOODMASK_Nominal_chkBox);
            view.Register_CON_CTRL1.SubscribeToComboBox(view.RegCONCTRL1_DDCDC_CboBox);
            view.Register_CON_CTRL2.SubscribeToComboBox(view.RegCONCTRL2_Undervoltage_CboBox);
            view.Register_CON_CTRL2.SubscribeToComboBox(view.RegCONCTRL2_UndervoltageHysteresis_CboBox);
            // The PFM buttons (named iRdoBtn) are the inverted side of each pair and the
            // PFMFrequency buttons are the plain side.
            view.Register_CON_CTRL3.SubscribeToInvertedRadioButton(view.RegCONCTRL3_DCDC1PFM_iRdoBtn);
            view.Register_CON_CTRL3.SubscribeToRadioButton(view.RegCONCTRL3_DCDC1PFMFrequency_RdoBtn);
            view.Register_CON_CTRL3.SubscribeToInvertedRadioButton(view.RegCONCTRL3_DCDC2PFM_iRdoBtn);
            view.Register_CON_CTRL3.SubscribeToRadioButton(view.RegCONCTRL3_DCDC2PFMFrequency_RdoBtn);
            view.Register_CON_CTRL3.SubscribeToInvertedRadioButton(view.RegCONCTRL3_DCDC3PFM_iRdoBtn);
            view.Register_CON_CTRL3.SubscribeToRadioButton(view.RegCONCTRL3_DCDC3PFMFrequency_RdoBtn);
            view.Register_DEFDCDC1.SubscribeToComboBox(view.RegDEFDCDC1_OutputVoltage_cboBox);
            view.Register_DEFDCDC2_Low.SubscribeToComboBox(view.RegDEFDCDC2Low_OutputVoltage_cboBox);
            view.Register_DEFDCDC2_High.SubscribeToComboBox(view.RegDEFDCDC2High_OutputVoltage_cboBox);
            view.Register_DEFDCDC3_Low.SubscribeToComboBox(view.RegDEFDCDC3Low_OutputVoltage_cboBox);
            view.Register_DEFDCDC3_High.SubscribeToComboBox(view.RegDEFDCDC3High_OutputVoltage_cboBox);
            view.Register_DEFSLEW.SubscribeToComboBox(view.RegDEFDCDC_DEFSLEW_cboBox);
            view.Register_LDO_CTRL1.SubscribeToComboBox(view.RegLDOCTRL1_Sequence_cboBox);
            view.Register_LDO_CTRL1.SubscribeToComboBox(view.RegLDOCTRL1_Voltage_cboBox);
            // TrackingLDO2 is the inverted side and TrackingDCDC3 the plain side, both on bit 6.
            // The voltage box takes bits 0 to 5 of the same register.
            view.Register_DEFLDO2.SubscribeToInvertedRadioButton(view.RegDEFLDO2_TrackingLDO2_iRdoBtn);
            view.Register_DEFLDO2.SubscribeToRadioButton(view.RegDEFLDO2_TrackingDCDC3_RdoBtn);
            view.Register_DEFLDO2.SubscribeToComboBox(view.RegDEFLDO2_DEFLDO2_Voltage_cboBox);
            view.Register_WLED_CTRL1.SubscribeToComboBox(view.RegWLED_CTRL1_Frequency_cboBox);
            // ISinkOn is the plain side and ISinkOff the inverted side of the bit-7 pair. The
            // frequency box holds bits 4 and 5.
            view.Register_WLED_CTRL1.SubscribeToRadioButton(view.RegWLED_CTRL1_ISinkOn_rdoBtn);
            view.Register_WLED_CTRL1.SubscribeToInvertedRadioButton(view.RegWLED_CTRL1_ISinkOff_iRdoBtn);
            view.Register_WLED_CTRL2.SubscribeToInvertedRadioButton(view.RegWLEDCTRL2_Low_iRdoBtn);
            view.Register_WLED_CTRL2.SubscribeToRadioButton(view.RegWLEDCTRL2_High_rdoBtn);
        }
        /// <summary>
        /// Gives each control its register and the bit numbers (0 to 7) it owns. A multi-bit field
        /// lists every bit it spans; for example, { 5, 6, 7 } gives three bits and up to eight
        /// codes. Controls on one register never share bits, except radio pairs, where both buttons
        /// are bound to the same single bit.
        /// </summary>
        private void SubscribeControlsToRegister()
        {
            // The AC input uses bits 2 and 3 and the USB input uses bits 0 and 1. Two bits each
            // allow at most four codes per box.
            view.RegPPATH1_ACInput_ComboBox.SubscribeControlToRegister(view.Register_PPATH1, new byte[] { 2, 3 });
            view.RegPPATH1_USBInput_ComboBox.SubscribeControlToRegister(view.Register_PPATH1, new byte[] { 0, 1 });

            view.RegINT_USBInterrupt_RdoButton.SubscribeControlToRegister(view.Register_INT, new byte[] { 7 });
            view.RegINT_USBPin_RdoButton.SubscribeControlToRegister(view.Register_INT, new byte[] { 7 });
            view.RegINT_TSCInterrupt_RdoButton.SubscribeControlToRegister(view.Register_INT, new byte[] { 6 });
            view.RegINT_TSCPin_RdoButton.SubscribeControlToRegister(view.Register_INT, new byte[] { 6 });
            view.RegINT_PBINInterrupt_RdoButton.SubscribeControlToRegister(view.Register_INT, new byte[] { 5 });
            view.RegINT_PBINPin_RdoButton.SubscribeControlToRegister(view.Register_INT, new byte[] { 5 });

            // The safety timer spans bits 6 and 7 and the sensor type is bit 4, so bit 5 is not
            // tied to either box.
            view.RegCONFIG1_ChargeSafetyTimer_ComboBox.SubscribeControlToRegister(view.Register_CHGCONFIG1, new byte[] { 6, 7 });
            view.RegCONFIG1_SensorType_ComboBox.SubscribeControlToRegister(view.Register_CHGCONFIG1, new byte[] { 4 });
            view.RegCHGCONFIG2_ChargeVoltage_CboBox.SubscribeControlToRegister(view.Register_CHGCONFIG2, new byte[] { 4, 5 });
            view.RegCHGCONFIG2_PreCharge_CboBox.SubscribeControlToRegister(view.Register_CHGCONFIG2, new byte[] { 6 });
            view.RegCHGCONFIG3_CurrentFactor_CboBox.SubscribeControlToRegister(view.Register_CHGCONFIG3, new byte[] { 2, 3 });
            view.RegCHGCONFIG3_PowerPath_CboBox.SubscribeControlToRegister(view.Register_CHGCONFIG3, new byte[] { 5, 6 });
            view.RegCHGCONFIG3_Precharge_CboBox.SubscribeControlToRegister(view.Register_CHGCONFIG3, new byte[] { 4 });

            // Four bits, 0 to 3, allow up to 16 input codes. The mask set earlier covers bit 5.
            view.RegADCONFIG_Input_CboBox.SubscribeControlToRegister(view.Register_ADCONFIG, new byte[] { 0, 1, 2, 3 });

            view.RegTSCMODE_Mode_CboBox.SubscribeControlToRegister(view.Register_TSCMODE, new byte[] { 0, 1, 2 });

            view.RegPGOODZ_Delay_CboBox.SubscribeControlToRegister(view.Register_PGOODZ, new byte[] { 5, 6 });
            view.RegPGOODMASK_Nominal_chkBox.SubscribeControlToRegister(view.Register_PGOODMASK, new byte[] { 5 });
            // Bits 5 to 7 give up to eight codes for this one selector.
            view.RegCONCTRL1_DDCDC_CboBox.SubscribeControlToRegister(view.Register_CON_CTRL1, new byte[] { 5, 6, 7 });
            view.RegCONCTRL2_Undervoltage_CboBox.SubscribeControlToRegister(view.Register_CON_CTRL2, new byte[] { 0, 1 });
            view.RegCONCTRL2_UndervoltageHysteresis_CboBox.SubscribeControlToRegister(view.Register_CON_CTRL2, new byte[] { 2 });
            view.RegCONCTRL3_DCDC1PFM_iRdoBtn.SubscribeControlToRegister(view.Register_CON_CTRL3, new byte[] { 7 });
            view.RegCONCTRL3_DCDC1PFMFrequency_RdoBtn.SubscribeControlToRegister(view.Register_CON_CTRL3, new byte[] { 7 });
            view.RegCONCTRL3_DCDC2PFM_iRdoBtn.SubscribeControlToRegister(view.Register_CON_CTRL3, new byte[] { 6 });
            view.RegCONCTRL3_DCDC2PFMFrequency_RdoBtn.SubscribeControlToRegister(view.Register_CON_CTRL3, new byte[] { 6 });
            view.RegCONCTRL3_DCDC3PFM_iRdoBtn.SubscribeControlToRegister(view.Register_CON_CTRL3, new byte[] { 5 });
            view.RegCONCTRL3_DCDC3PFMFrequency_RdoBtn.SubscribeControlToRegister(view.Register_CON_CTRL3, new byte[] { 5 });

            // The sequence field spans bits 5 to 7 and the voltage field bits 0 to 3. The mask
            // 0x10 set earlier covers the remaining bit 4.
            view.RegLDOCTRL1_Sequence_cboBox.SubscribeControlToRegister(view.Register_LDO_CTRL1, new byte[] { 5, 6, 7 }); 
            view.RegLDOCTRL1_Voltage_cboBox.SubscribeControlToRegister(view.Register_LDO_CTRL1, new byte[] { 0, 1, 2, 3 }); 

            // Each of the five DEFDCDC voltage boxes takes bits 0 to 5, a six-bit field with up to
            // 64 codes, and all of them show the shared Items.RegDEFDCDC list.
            view.RegDEFDCDC1_OutputVoltage_cboBox.SubscribeControlToRegister(view.Register_DEFDCDC1, new byte[] { 0, 1, 2, 3, 4, 5 });
            view.RegDEFDCDC2Low_OutputVoltage_cboBox.SubscribeControlToRegister(view.Register_DEFDCDC2_Low, new byte[] { 0, 1, 2, 3, 4, 5 });
            view.RegDEFDCDC2High_OutputVoltage_cboBox.SubscribeControlToRegister(view.Register_DEFDCDC2_High, new byte[] { 0, 1, 2, 3, 4, 5 });
            view.RegDEFDCDC3Low_OutputVoltage_cboBox.SubscribeControlToRegister(view.Register_DEFDCDC3_Low, new byte[] { 0, 1, 2, 3, 4, 5 });
            view.RegDEFDCDC3High_OutputVoltage_cboBox.SubscribeControlToRegister(view.Register_DEFDCDC3_High, new byte[] { 0, 1, 2, 3, 4, 5 });

            view.RegDEFDCDC_DEFSLEW_cboBox.SubscribeControlToRegister(view.Register_DEFSLEW, new byte[] { 0, 1, 2 }); 

            view.RegDEFLDO2_TrackingLDO2_iRdoBtn.SubscribeControlToRegister(view.Register_DEFLDO2, new byte[] { 6 });
            view.RegDEFLDO2_TrackingDCDC3_RdoBtn.SubscribeControlToRegister(view.Register_DEFLDO2, new byte[] { 6 });
            // Uses the same six bits and the same item list as the DEFDCDC boxes. Bit 6 belongs to
            // the tracking pair above and bit 7 is covered by the 0x80 mask.
            view.RegDEFLDO2_DEFLDO2_Voltage_cboBox.SubscribeControlToRegister(view.Register_DEFLDO2, new byte[] {0, 1, 2, 3, 4, 5});

            view.RegWLED_CTRL1_Frequency_cboBox.SubscribeControlToRegister(view.Register_WLED_CTRL1, new byte[] { 4, 5 });
            view.RegWLED_CTRL1_ISinkOff_iRdoBtn.SubscribeControlToRegister(view.Register_WLED_CTRL1, new byte[] { 7 });
            view.RegWLED_CTRL1_ISinkOn_rdoBtn.SubscribeControlToRegister(view.Register_WLED_CTRL1, new byte[] { 7 });

            // Only bit 7 is bound for WLED_CTRL2. Bits 0 to 6 form the track-bar field, which is
            // filled by the dedicated read handler rather than through a binding.
            view.RegWLEDCTRL2_Low_iRdoBtn.SubscribeControlToRegister(view.Register_WLED_CTRL2, new byte[] { 7 });
            view.RegWLEDCTRL2_High_rdoBtn.SubscribeControlToRegister(view.Register_WLED_CTRL2, new byte[] { 7 });
        }
        /// <summary>
        /// Maps a register name to its device address from Items. A name with no case, whether null
        /// or misspelled, matches nothing and returns the initial 0. A read or write for that name
        /// then targets address 0 instead of failing.
        /// </summary>
        private byte GetMemoryLocation(string registerName)
        {
            byte memoryLocation = 0;
            switch (registerName)
            {
                case "PPATH1":
                    memoryLocation = Items.RegisterPPATH1_Address;
                    break;
                case "INT":
                    memoryLocation = Items.RegisterINT_Address;
                    break;
                // Some Items constant names differ from the register names: CHGCONFIG0 uses
                // RegisterCONFIG0_Address and CON_CTRL1 uses RegisterCON_CTR1_Address. Match by
                // the case string, not by how similar the names look.
                case "CHGCONFIG0":
                    memoryLocation = Items.RegisterCONFIG0_Address;
                    break;
                case "CHGCONFIG1":
                    memoryLocation = Items.RegisterCONFIG1_Address;
                    break;
                case "CHGCONFIG2":
                    memoryLocation = Items.RegisterCONFIG2_Address;
                    break;
                case "CHGCONFIG3":
                    memoryLocation = Items.RegisterCONFIG3_Address;
                    break;
                case "ADCONFIG":
                    memoryLocation = Items.RegisterADCONFIG_Address;
                    break;
                case "TSCMODE":       
                    memoryLocation = Items.RegisterTSCMODE_Address;
                    break;
                case "ADRESULT1":
                    memoryLocation = Items.RegisterADRESULT1_Address;
                    break;
                case "ADRESULT2":
                    memoryLocation = Items.RegisterADRESULT2_Address;
                    break;
                case "PGOODZ":
                    memoryLocation = Items.RegisterPGOODZ_Address;
                    break;
                case "PGOODMASK":
                    memoryLocation = Items.RegisterPGOODMASK_Address;
                    break;
                case "CON_CTRL1":
                    memoryLocation = Items.RegisterCON_CTR1_Address;
                    break;
                case "CON_CTRL2":
                    memoryLocation = Items.RegisterCON_CTR2_Address;
                    break;
                case "CON_CTRL3":      
                    memoryLocation = Items.RegisterCON_CTR3_Address;
                    break;
                case "DEFDCDC1":
                    memoryLocation = Items.RegisterDEFDCDC1_Address;
                    break;
                case "DEFDCDC2_Low":
                    memoryLocation = Items.RegisterDEFDCDC2_LOW_Address;
                    break;
                case "DEFDCDC2_High":
                    memoryLocation = Items.RegisterDEFDCDC2_HIGH_Address;
                    break;
                case "DEFDCDC3_Low":
                    memoryLocation = Items.RegisterDEFDCDC3_LOW_Address;
                    break;
                case "DEFDCDC3_High":
                    memoryLocation = Items.RegisterDEFDCDC3_HIGH_Address;
                    break;
                case "DEFSLEW":
                    memoryLocation = Items.RegisterDEFSLEW_Address;
                    break;
                // "LDOCTRL1" is the name SetRegisterName gives Register_LDO_CTRL1, and it is the
                // same spelling used in readFromRegister's switch.
                case "LDOCTRL1":
                    memoryLocation = Items.RegisterLDO_CTRL1_Address;
                    break;
                case "DEFLDO2":
                    memoryLocation = Items.RegisterDEFLDO2_Address;
                    break;
                case "WLED_CTRL1":
                    memoryLocation = Items.RegisterWLED_CTR1_Address;
                    break;
                case "WLED_CTRL2":
                    memoryLocation = Items.RegisterWLED_CTR2_Address;
                    break;
            }
            return memoryLocation;
        }
        /// <summary>
        /// Sets the Name strings that GetMemoryLocation and readFromRegister switch on. It has to
        /// run before any read or write event fires; otherwise those lookups see whatever Name held
        /// before. Changing a string here means changing the same label in both switches.
        /// </summary>
        public void SetRegisterName()
        {
            view.Register_PPATH1.Name = "PPATH1";
            view.Register_INT.Name = "INT";
            view.Register_CHGCONFIG0.Name = "CHGCONFIG0";
            view.Register_CHGCONFIG1.Name = "CHGCONFIG1";
            view.Register_CHGCONFIG2.Name = "CHGCONFIG2";
            view.Register_CHGCONFIG3.Name = "CHGCONFIG3";
            view.Register_ADCONFIG.Name = "ADCONFIG";
            view.Register_TSCMODE.Name = "TSCMODE";
            view.Register_ADRESULT1.Name = "ADRESULT1";
            view.Register_ADRESULT2.Name = "ADRESULT2";
            view.Register_PGOODZ.Name = "PGOODZ";
            view.Register_PGOODMASK.Name = "PGOODMASK";
            view.Register_CON_CTRL1.Name = "CON_CTRL1";
            view.Register_CON_CTRL2.Name = "CON_CTRL2";
            view.Register_CON_CTRL3.Name = "CON_CTRL3";
            view.Register_DEFDCDC1.Name = "DEFDCDC1";
            view.Register_DEFDCDC2_Low.Name = "DEFDCDC2_Low";
            view.Register_DEFDCDC2_High.Name = "DEFDCDC2_High";
            view.Register_DEFDCDC3_Low.Name = "DEFDCDC3_Low";
            view.Register_DEFDCDC3_High.Name = "DEFDCDC3_High";
            view.Register_DEFSLEW.Name = "DEFSLEW";
            // Named without the underscore that its view property has. Both switches expect this
            // spelling.
            view.Register_LDO_CTRL1.Name = "LDOCTRL1";
            view.Register_DEFLDO2.Name = "DEFLDO2";
            view.Register_WLED_CTRL1.Name = "WLED_CTRL1";
            view.Register_WLED_CTRL2.Name = "WLED_CTRL2";
        }
        #endregion
    }
}
