/*
 * Exposes a Windows Forms view to a presenter as properties, grouped by device register: each
 * Register property is followed by the controls that belong to it. Nearly every member is
 * get-only, so the presenter reads and drives the existing controls but cannot swap them out.
 * Controls come from EVTARIX.ProFramework's EVM control library, except a TrackBar, a Label and a
 * ToolStripStatusLabel from System.Windows.Forms.
 */
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;

namespace TPS65070.Presenters
{
    public interface IFormView
    {
        /// <summary>
        /// This property is write-only, so the presenter can set the window title but has no way to
        /// read it back through this interface.
        /// </summary>
        string FormText { set; }

        Register Register_PPATH1 { get; }
        EVMComboBox RegPPATH1_USBInput_ComboBox { get; }
        EVMComboBox RegPPATH1_ACInput_ComboBox { get; }

        Register Register_INT { get; }
        /// <summary>
        /// The INT register's controls come in pairs of one EVMInvertedRadioButton and one
        /// EVMRadioButton; the same pairing is repeated for CON_CTRL3, DEFLDO2 and the WLED
        /// registers.
        /// </summary>
        EVMInvertedRadioButton RegINT_USBInterrupt_RdoButton { get; }
        EVMRadioButton RegINT_USBPin_RdoButton { get; }
        EVMInvertedRadioButton RegINT_TSCInterrupt_RdoButton { get; }
        EVMRadioButton RegINT_TSCPin_RdoButton { get; }
        EVMInvertedRadioButton RegINT_PBINInterrupt_RdoButton { get; }
        EVMRadioButton RegINT_PBINPin_RdoButton { get; }

        /// <summary>
        /// No controls are listed for CHGCONFIG0, unlike the registers around it, so only the
        /// Register object is available for it.
        /// </summary>
        Register Register_CHGCONFIG0 { get; }

        Register Register_CHGCONFIG1 { get; }
        EVMComboBox RegCONFIG1_ChargeSafetyTimer_ComboBox { get; }
        EVMComboBox RegCONFIG1_SensorType_ComboBox { get; }

        Register Register_CHGCONFIG2 { get; }
        EVMComboBox RegCHGCONFIG2_ChargeVoltage_CboBox { get; }
        EVMComboBox RegCHGCONFIG2_PreCharge_CboBox { get; }
        
        Register Register_CHGCONFIG3 { get; }
        EVMComboBox RegCHGCONFIG3_CurrentFactor_CboBox { get; }
        EVMComboBox RegCHGCONFIG3_PowerPath_CboBox { get; }
        EVMComboBox RegCHGCONFIG3_Precharge_CboBox { get; }

        Register Register_ADCONFIG { get; }
        EVMComboBox RegADCONFIG_Input_CboBox { get; }
        

        Register Register_TSCMODE { get; }
        EVMComboBox RegTSCMODE_Mode_CboBox { get; }
        
        /// <summary>
        /// ADRESULT1 and ADRESULT2 also have no controls exposed here, only their Register objects.
        /// </summary>
        Register Register_ADRESULT1 { get; }
        Register Register_ADRESULT2 { get; }
        
        Register Register_PGOODZ { get; }
        EVMComboBox RegPGOODZ_Delay_CboBox { get; }

        Register Register_PGOODMASK { get; }
        EVMCheckBox RegPGOODMASK_Nominal_chkBox { get; }

        Register Register_CON_CTRL1 { get; }
        EVMComboBox RegCONCTRL1_DDCDC_CboBox { get; }

        Register Register_CON_CTRL2 { get; }
        EVMComboBox RegCONCTRL2_Undervoltage_CboBox { get; }
        EVMComboBox RegCONCTRL2_UndervoltageHysteresis_CboBox { get; }

        Register Register_CON_CTRL3 { get; }
        EVMInvertedRadioButton RegCONCTRL3_DCDC1PFM_iRdoBtn { get; }
        EVMRadioButton RegCONCTRL3_DCDC1PFMFrequency_RdoBtn { get; }
        EVMInvertedRadioButton RegCONCTRL3_DCDC2PFM_iRdoBtn { get; }
        EVMRadioButton RegCONCTRL3_DCDC2PFMFrequency_RdoBtn { get; }
        EVMInvertedRadioButton RegCONCTRL3_DCDC3PFM_iRdoBtn { get; }
        EVMRadioButton RegCONCTRL3_DCDC3PFMFrequency_RdoBtn { get; }

        /// <summary>
        /// The six DEF registers are listed first, then their six combo boxes in the same order.
        /// </summary>
        Register Register_DEFDCDC1 { get; }
        Register Register_DEFDCDC2_Low { get; }
        Register Register_DEFDCDC2_High { get; }
        Register Register_DEFDCDC3_Low { get; }
        Register Register_DEFDCDC3_High { get; }
        Register Register_DEFSLEW { get; }
        EVMComboBox RegDEFDCDC1_OutputVoltage_cboBox { get; }
        EVMComboBox RegDEFDCDC2Low_OutputVoltage_cboBox { get; }
        EVMComboBox RegDEFDCDC2High_OutputVoltage_cboBox { get; }
        EVMComboBox RegDEFDCDC3Low_OutputVoltage_cboBox { get; }
        EVMComboBox RegDEFDCDC3High_OutputVoltage_cboBox { get; }
        EVMComboBox RegDEFDCDC_DEFSLEW_cboBox { get; }

        Register Register_DEFLDO2 { get; }
        EVMInvertedRadioButton RegDEFLDO2_TrackingLDO2_iRdoBtn { get; }
        EVMRadioButton RegDEFLDO2_TrackingDCDC3_RdoBtn { get; }
        EVMComboBox RegDEFLDO2_DEFLDO2_Voltage_cboBox { get; }

        Register Register_LDO_CTRL1 { get; }
        EVMComboBox RegLDOCTRL1_Sequence_cboBox { get; }
        EVMComboBox RegLDOCTRL1_Voltage_cboBox { get; }

        Register Register_WLED_CTRL1 { get; }
        EVMRadioButton RegWLED_CTRL1_ISinkOn_rdoBtn { get; }
        EVMInvertedRadioButton RegWLED_CTRL1_ISinkOff_iRdoBtn { get; }
        EVMComboBox RegWLED_CTRL1_Frequency_cboBox { get; }

        Register Register_WLED_CTRL2 { get; }
        /// <summary>
        /// A plain WinForms TrackBar, not an EVM control, is exposed for WLED_CTRL2, together with
        /// a plain Label.
        /// </summary>
        TrackBar RegWLED_CTRL2_TrackBar { get; }
        EVMInvertedRadioButton RegWLEDCTRL2_Low_iRdoBtn { get; }
        EVMRadioButton RegWLEDCTRL2_High_rdoBtn { get; }
        Label LblTrackBar { get; }

        /// <summary>
        /// A status strip label that is not tied to any single register.
        /// </summary>
        ToolStripStatusLabel ToolStripStatusLabel1 { get; }
    }
}
