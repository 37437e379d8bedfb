/*
 * Builds a window with one row per chip register and hands its controls to a presenter. The
 * controls are created by the property initializers, which run before the constructor body, so
 * InitializeComponent only places them, in rows made by AddRow, Caption and Pair. The constructor
 * then creates the FormPresenter with this form and runs its set-up steps, with the device read
 * last. The WLED_CTRL2 track bar is a plain TrackBar and the one control wired here rather than by
 * the presenter: its handler turns slider moves into changes of the register's low seven bits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.Objects;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;
using TPS65070.Presenters;

namespace TPS65070
{
    /// <summary>
    /// The main window: one row per register with its name, its Register control and the controls
    /// bound to its fields. The FormPresenter fills and wires the controls.
    /// </summary>
    public class MainForm : Form, IFormView, IEVM
    {
        private readonly FormPresenter presenter;
        private FlowLayoutPanel registerRows;
        private StatusStrip statusStrip1;

        /// <summary>
        /// Declared for IEVM; this window has no Write-All control, so nothing raises it.
        /// </summary>
        public event Register.WriteAllEventHandler OnWriteAll;

        public MainForm()
        {
            // Runs before the presenter is created, so every row and its controls are on the form
            // when the presenter's calls begin.
            InitializeComponent();

            // The form is passed for both arguments; it implements both IFormView and IEVM.
            presenter = new FormPresenter(this, this);
            // These calls run in the written order, and the device read that fills the controls
            // comes last.
            presenter.SetEVMVersion();
            presenter.SetRegisterName();
            presenter.AddValuesToComboBox();
            presenter.SetUpRegisterReadOnlyBits();
            presenter.SubscribeControls();
            presenter.SetWriteButtonInvisible();
            presenter.SetUSBLabel();
            presenter.ReadBytesFromDeviceAndInitializeControls();
        }

        #region IFormView Members

        public string FormText
        {
            // Write-only, so the view interface lets the presenter set the window title without
            // reading it.
            set { Text = value; }
        }

        /// <summary>
        /// Each property is read-only and holds its control from the start, so the instance the
        /// presenter gets through IFormView is the one placed in the window.
        /// </summary>
        public Register Register_PPATH1 { get; } = new Register();
        public EVMComboBox RegPPATH1_USBInput_ComboBox { get; } = new EVMComboBox();
        public EVMComboBox RegPPATH1_ACInput_ComboBox { get; } = new EVMComboBox();

        public Register Register_INT { get; } = new Register();
        public EVMInvertedRadioButton RegINT_USBInterrupt_RdoButton { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegINT_USBPin_RdoButton { get; } = new EVMRadioButton();
        public EVMInvertedRadioButton RegINT_TSCInterrupt_RdoButton { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegINT_TSCPin_RdoButton { get; } = new EVMRadioButton();
        public EVMInvertedRadioButton RegINT_PBINInterrupt_RdoButton { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegINT_PBINPin_RdoButton { get; } = new EVMRadioButton();

        /// <summary>
        /// CHGCONFIG0 has no field controls; its row shows only the Register control, as do
        /// ADRESULT1 and ADRESULT2.
        /// </summary>
        public Register Register_CHGCONFIG0 { get; } = new Register();

        public Register Register_CHGCONFIG1 { get; } = new Register();
        public EVMComboBox RegCONFIG1_ChargeSafetyTimer_ComboBox { get; } = new EVMComboBox();
        public EVMComboBox RegCONFIG1_SensorType_ComboBox { get; } = new EVMComboBox();

        public Register Register_CHGCONFIG2 { get; } = new Register();
        public EVMComboBox RegCHGCONFIG2_ChargeVoltage_CboBox { get; } = new EVMComboBox();
        public EVMComboBox RegCHGCONFIG2_PreCharge_CboBox { get; } = new EVMComboBox();

        public Register Register_CHGCONFIG3 { get; } = new Register();
        public EVMComboBox RegCHGCONFIG3_CurrentFactor_CboBox { get; } = new EVMComboBox();
        public EVMComboBox RegCHGCONFIG3_PowerPath_CboBox { get; } = new EVMComboBox();
        public EVMComboBox RegCHGCONFIG3_Precharge_CboBox { get; } = new EVMComboBox();

        public Register Register_ADCONFIG { get; } = new Register();
        public EVMComboBox RegADCONFIG_Input_CboBox { get; } = new EVMComboBox();

        public Register Register_TSCMODE { get; } = new Register();
        public EVMComboBox RegTSCMODE_Mode_CboBox { get; } = new EVMComboBox();

        public Register Register_ADRESULT1 { get; } = new Register();
        public Register Register_ADRESULT2 { get; } = new Register();

        public Register Register_PGOODZ { get; } = new Register();
        public EVMComboBox RegPGOODZ_Delay_CboBox { get; } = new EVMComboBox();

        public Register Register_PGOODMASK { get; } = new Register();
        public EVMCheckBox RegPGOODMASK_Nominal_chkBox { get; } = new EVMCheckBox();

        public Register Register_CON_CTRL1 { get; } = new Register();
        public EVMComboBox RegCONCTRL1_DDCDC_CboBox { get; } = new EVMComboBox();

        public Register Register_CON_CTRL2 { get; } = new Register();
        public EVMComboBox RegCONCTRL2_Undervoltage_CboBox { get; } = new EVMComboBox();
        public EVMComboBox RegCONCTRL2_UndervoltageHysteresis_CboBox { get; } = new EVMComboBox();

        public Register Register_CON_CTRL3 { get; } = new Register();
        public EVMInvertedRadioButton RegCONCTRL3_DCDC1PFM_iRdoBtn { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegCONCTRL3_DCDC1PFMFrequency_RdoBtn { get; } = new EVMRadioButton();
        public EVMInvertedRadioButton RegCONCTRL3_DCDC2PFM_iRdoBtn { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegCONCTRL3_DCDC2PFMFrequency_RdoBtn { get; } = new EVMRadioButton();
        public EVMInvertedRadioButton RegCONCTRL3_DCDC3PFM_iRdoBtn { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegCONCTRL3_DCDC3PFMFrequency_RdoBtn { get; } = new EVMRadioButton();

        public Register Register_DEFDCDC1 { get; } = new Register();
        public Register Register_DEFDCDC2_Low { get; } = new Register();
        public Register Register_DEFDCDC2_High { get; } = new Register();
        public Register Register_DEFDCDC3_Low { get; } = new Register();
        public Register Register_DEFDCDC3_High { get; } = new Register();
        public Register Register_DEFSLEW { get; } = new Register();
        public EVMComboBox RegDEFDCDC1_OutputVoltage_cboBox { get; } = new EVMComboBox();
        public EVMComboBox RegDEFDCDC2Low_OutputVoltage_cboBox { get; } = new EVMComboBox();
        public EVMComboBox RegDEFDCDC2High_OutputVoltage_cboBox { get; } = new EVMComboBox();
        public EVMComboBox RegDEFDCDC3Low_OutputVoltage_cboBox { get; } = new EVMComboBox();
        public EVMComboBox RegDEFDCDC3High_OutputVoltage_cboBox { get; } = new EVMComboBox();
        public EVMComboBox RegDEFDCDC_DEFSLEW_cboBox { get; } = new EVMComboBox();

        public Register Register_DEFLDO2 { get; } = new Register();
        public EVMInvertedRadioButton RegDEFLDO2_TrackingLDO2_iRdoBtn { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegDEFLDO2_TrackingDCDC3_RdoBtn { get; } = new EVMRadioButton();
        public EVMComboBox RegDEFLDO2_DEFLDO2_Voltage_cboBox { get; } = new EVMComboBox();

        public Register Register_LDO_CTRL1 { get; } = new Register();
        public EVMComboBox RegLDOCTRL1_Sequence_cboBox { get; } = new EVMComboBox();
        public EVMComboBox RegLDOCTRL1_Voltage_cboBox { get; } = new EVMComboBox();

        public Register Register_WLED_CTRL1 { get; } = new Register();
        public EVMRadioButton RegWLED_CTRL1_ISinkOn_rdoBtn { get; } = new EVMRadioButton();
        public EVMInvertedRadioButton RegWLED_CTRL1_ISinkOff_iRdoBtn { get; } = new EVMInvertedRadioButton();
        public EVMComboBox RegWLED_CTRL1_Frequency_cboBox { get; } = new EVMComboBox();

        public Register Register_WLED_CTRL2 { get; } = new Register();
        /// <summary>
        /// A plain TrackBar, not an EVM control, so the form's own ValueChanged handler links it to
        /// Register_WLED_CTRL2; LblTrackBar shows its value.
        /// </summary>
        public TrackBar RegWLED_CTRL2_TrackBar { get; } = new TrackBar();
        public EVMInvertedRadioButton RegWLEDCTRL2_Low_iRdoBtn { get; } = new EVMInvertedRadioButton();
        public EVMRadioButton RegWLEDCTRL2_High_rdoBtn { get; } = new EVMRadioButton();
        public Label LblTrackBar { get; } = new Label();

        public ToolStripStatusLabel ToolStripStatusLabel1 { get; } = new ToolStripStatusLabel();

        #endregion

        /// <summary>
        /// A move of the track bar sets WLED_CTRL2's bits 0-6 to its value minus one, the inverse
        /// of what the presenter shows on a read. A read sets the track bar to the bits the
        /// register already holds, which changes nothing.
        /// </summary>
        private void RegWLED_CTRL2_TrackBar_ValueChanged(object sender, EventArgs e)
        {
            // The label shows the slider value itself, 1 to 128, not the field value.
            LblTrackBar.Text = RegWLED_CTRL2_TrackBar.Value.ToString();
            // Minimum is 1, so the subtraction never goes below 0 before the cast; the range 1-128
            // maps to 0-127, the seven-bit field. For example the slider at 100 gives field 99.
            byte field = (byte)(RegWLED_CTRL2_TrackBar.Value - 1);
            // getBitValue(byte, 0, 7) takes seven bits from bit 0, so bit 7 is left out of the
            // comparison; for example register 0x85 and slider 6 give 5 on both sides and no
            // change is sent.
            if (EVMGenericUtils.getBitValue(Register_WLED_CTRL2.MyByteValue, 0, 7) != field)
            {
                // Lists bits 0 to 6 with the new field value, the same bits the comparison reads,
                // so bit 7 is not part of the change.
                Register_WLED_CTRL2.Control_OnChange(sender, new EVMControlEventArgs(new byte[] { 0, 1, 2, 3, 4, 5, 6 }, field));
            }
        }

        /// <summary>
        /// Rows are added in the order of the register addresses in Items. SuspendLayout and
        /// ResumeLayout hold layout while the rows are built. The track bar's range is set before
        /// its handler is subscribed, so any Value change from setting Minimum and Maximum doesn't
        /// reach the register. The fill panel is added before the status strip; WinForms docks the
        /// last-added control first, so the strip takes the bottom edge and the panel the rest.
        /// </summary>
        private void InitializeComponent()
        {
            registerRows = new FlowLayoutPanel();
            statusStrip1 = new StatusStrip();
            SuspendLayout();

            registerRows.Dock = DockStyle.Fill;
            registerRows.AutoScroll = true;
            registerRows.FlowDirection = FlowDirection.TopDown;
            registerRows.WrapContents = false;

            AddRow("PPATH1", Register_PPATH1,
                Caption("USB input", RegPPATH1_USBInput_ComboBox), Caption("AC input", RegPPATH1_ACInput_ComboBox));
            AddRow("INT", Register_INT,
                Pair("USB", RegINT_USBInterrupt_RdoButton, "Interrupt", RegINT_USBPin_RdoButton, "Pin"),
                Pair("TSC", RegINT_TSCInterrupt_RdoButton, "Interrupt", RegINT_TSCPin_RdoButton, "Pin"),
                Pair("PBIN", RegINT_PBINInterrupt_RdoButton, "Interrupt", RegINT_PBINPin_RdoButton, "Pin"));
            AddRow("CHGCONFIG0", Register_CHGCONFIG0);
            AddRow("CHGCONFIG1", Register_CHGCONFIG1,
                Caption("Safety timer", RegCONFIG1_ChargeSafetyTimer_ComboBox), Caption("Sensor type", RegCONFIG1_SensorType_ComboBox));
            AddRow("CHGCONFIG2", Register_CHGCONFIG2,
                Caption("Charge voltage", RegCHGCONFIG2_ChargeVoltage_CboBox), Caption("Precharge", RegCHGCONFIG2_PreCharge_CboBox));
            AddRow("CHGCONFIG3", Register_CHGCONFIG3,
                Caption("Current factor", RegCHGCONFIG3_CurrentFactor_CboBox), Caption("Power path", RegCHGCONFIG3_PowerPath_CboBox),
                Caption("Precharge", RegCHGCONFIG3_Precharge_CboBox));
            AddRow("ADCONFIG", Register_ADCONFIG, Caption("Input", RegADCONFIG_Input_CboBox));
            AddRow("TSCMODE", Register_TSCMODE, Caption("Mode", RegTSCMODE_Mode_CboBox));
            AddRow("ADRESULT1", Register_ADRESULT1);
            AddRow("ADRESULT2", Register_ADRESULT2);
            AddRow("PGOODZ", Register_PGOODZ, Caption("Delay", RegPGOODZ_Delay_CboBox));
            RegPGOODMASK_Nominal_chkBox.Text = "Nominal";
            AddRow("PGOODMASK", Register_PGOODMASK, RegPGOODMASK_Nominal_chkBox);
            AddRow("CON_CTRL1", Register_CON_CTRL1, Caption("DCDC", RegCONCTRL1_DDCDC_CboBox));
            AddRow("CON_CTRL2", Register_CON_CTRL2,
                Caption("Undervoltage", RegCONCTRL2_Undervoltage_CboBox), Caption("Hysteresis", RegCONCTRL2_UndervoltageHysteresis_CboBox));
            AddRow("CON_CTRL3", Register_CON_CTRL3,
                Pair("DCDC1", RegCONCTRL3_DCDC1PFM_iRdoBtn, "PFM", RegCONCTRL3_DCDC1PFMFrequency_RdoBtn, "PFM frequency"),
                Pair("DCDC2", RegCONCTRL3_DCDC2PFM_iRdoBtn, "PFM", RegCONCTRL3_DCDC2PFMFrequency_RdoBtn, "PFM frequency"),
                Pair("DCDC3", RegCONCTRL3_DCDC3PFM_iRdoBtn, "PFM", RegCONCTRL3_DCDC3PFMFrequency_RdoBtn, "PFM frequency"));
            AddRow("DEFDCDC1", Register_DEFDCDC1, Caption("Output voltage", RegDEFDCDC1_OutputVoltage_cboBox));
            AddRow("DEFDCDC2_Low", Register_DEFDCDC2_Low, Caption("Output voltage", RegDEFDCDC2Low_OutputVoltage_cboBox));
            AddRow("DEFDCDC2_High", Register_DEFDCDC2_High, Caption("Output voltage", RegDEFDCDC2High_OutputVoltage_cboBox));
            AddRow("DEFDCDC3_Low", Register_DEFDCDC3_Low, Caption("Output voltage", RegDEFDCDC3Low_OutputVoltage_cboBox));
            AddRow("DEFDCDC3_High", Register_DEFDCDC3_High, Caption("Output voltage", RegDEFDCDC3High_OutputVoltage_cboBox));
            AddRow("DEFSLEW", Register_DEFSLEW, Caption("Slew rate", RegDEFDCDC_DEFSLEW_cboBox));
            AddRow("LDO_CTRL1", Register_LDO_CTRL1,
                Caption("Sequence", RegLDOCTRL1_Sequence_cboBox), Caption("Voltage", RegLDOCTRL1_Voltage_cboBox));
            AddRow("DEFLDO2", Register_DEFLDO2,
                Pair("Tracking", RegDEFLDO2_TrackingLDO2_iRdoBtn, "LDO2", RegDEFLDO2_TrackingDCDC3_RdoBtn, "DCDC3"),
                Caption("Voltage", RegDEFLDO2_DEFLDO2_Voltage_cboBox));
            AddRow("WLED_CTRL1", Register_WLED_CTRL1,
                Pair("ISink", RegWLED_CTRL1_ISinkOff_iRdoBtn, "Off", RegWLED_CTRL1_ISinkOn_rdoBtn, "On"),
                Caption("Frequency", RegWLED_CTRL1_Frequency_cboBox));

            RegWLED_CTRL2_TrackBar.Minimum = 1;
            RegWLED_CTRL2_TrackBar.Maximum = 128;
            RegWLED_CTRL2_TrackBar.TickFrequency = 8;
            RegWLED_CTRL2_TrackBar.Width = 260;
            RegWLED_CTRL2_TrackBar.ValueChanged += RegWLED_CTRL2_TrackBar_ValueChanged;
            LblTrackBar.AutoSize = true;
            LblTrackBar.Text = RegWLED_CTRL2_TrackBar.Value.ToString();
            AddRow("WLED_CTRL2", Register_WLED_CTRL2,
                Pair("Current", RegWLEDCTRL2_Low_iRdoBtn, "Low", RegWLEDCTRL2_High_rdoBtn, "High"),
                Caption("Duty cycle", RegWLED_CTRL2_TrackBar), LblTrackBar);

            statusStrip1.Items.Add(ToolStripStatusLabel1);

            Controls.Add(registerRows);
            Controls.Add(statusStrip1);
            ClientSize = new Size(1240, 720);
            Text = "TPS65070";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>Adds one register's row: its name, its Register control and its field controls.</summary>
        private void AddRow(string name, Register register, params Control[] fields)
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.AutoSize = true;
            // WrapContents false keeps a register's controls on one line and AutoSize widens the
            // row to fit them; the outer panel's AutoScroll scrolls rows too wide for the window.
            row.WrapContents = false;
            Label label = new Label();
            label.Text = name;
            label.Width = 100;
            label.TextAlign = ContentAlignment.MiddleLeft;
            // The name label takes the register control's height so its text, centred vertically,
            // lines up with the bits.
            label.Height = register.Height;
            row.Controls.Add(label);
            row.Controls.Add(register);
            // Setting the width lays the bits out again once the register has been scaled to
            // the window's font.
            register.Width = 430;
            // With no field controls, as for CHGCONFIG0, the row holds only the name and the
            // register.
            row.Controls.AddRange(fields);
            registerRows.Controls.Add(row);
        }

        /// <summary>A field control under its short caption.</summary>
        private static Control Caption(string text, Control field)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.AutoSize = true;
            // TopDown puts the caption label above the field control.
            panel.FlowDirection = FlowDirection.TopDown;
            panel.WrapContents = false;
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            panel.Controls.Add(label);
            panel.Controls.Add(field);
            return panel;
        }

        /// <summary>
        /// A radio-button pair on one bit, in a GroupBox of its own, since radio buttons in one
        /// container uncheck each other.
        /// </summary>
        private static Control Pair(string text, RadioButton first, string firstText, RadioButton second, string secondText)
        {
            GroupBox group = new GroupBox();
            group.Text = text;
            // Both buttons fit inside the 215-pixel group: the first spans x 8 to 93 and the
            // second 95 to 210.
            group.Size = new Size(215, 53);
            first.Text = firstText;
            first.Bounds = new Rectangle(8, 20, 85, 24);
            second.Text = secondText;
            second.Bounds = new Rectangle(95, 20, 115, 24);
            group.Controls.Add(first);
            group.Controls.Add(second);
            return group;
        }
    }
}
