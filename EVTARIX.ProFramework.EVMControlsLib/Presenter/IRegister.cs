using EVTARIX.ProFramework.EVMControlsLib.Objects;
using System.Windows.Forms;
using System.Drawing;

namespace EVTARIX.ProFramework.EVMControlsLib.Presenter
{
    /// <summary>
    /// This interface is for all register related operations
    /// </summary>
    public interface IRegisterPresenter
    {
        /// <summary>
        /// Refresh view to reflect the dirty bit color
        /// </summary>
        void RefreshViewForColor();

        /// <summary>
        /// Initialize colors for the register
        /// </summary>
        void InitializeColors();

        /// <summary>
        /// Initialize the bits to set and clear
        /// </summary>
        void InitializeRegisterForBitValues();

        /// <summary>
        /// This method calculates bit masks and calculates new byte value
        /// on which the hardware bit values should be set
        /// </summary>
        void CalculateMaskAndGetNewByteValue();

        /// <summary>
        /// Set all dirty bits to false
        /// </summary>
        void SetAllDirtyBitsToFalse();

        /// <summary>
        /// Set all dirty bits to true
        /// </summary>
        void SetAllDirtyBitsToTrue();

        /// <summary>
        /// Convert byte value representation into HEX or DEC 
        /// </summary>
        void GetHexaDecimalValue();
    }

    /// <summary>
    /// All the registers and views would realize this interface
    /// </summary>
    public interface IRegisterView
    {
        /// <summary>
        /// Screen color scheme
        /// </summary>
        ButtonColor RegisterColors { get; set; }

        /// <summary>
        /// Has the register changed
        /// </summary>
        bool IsChanging { get; set; }

        /// <summary>
        /// Dec / Hex display
        /// </summary>
        bool DisplayAsHex { get; set; }

        /// <summary>
        /// Current Byte value of the register
        /// </summary>
        byte MyByteValue { get; set; }

        /// <summary>
        /// Current Read Only Bits Mask
        /// </summary>
        byte MyReadOnlyMask { get; set; }

        /// <summary>
        /// Set Back Color
        /// </summary>
        Color SetBackColor { get; set; }
        /// <summary>
        /// Set Fore Color
        /// </summary>
        Color SetForeColor { get; set; }

        /// <summary>
        /// A set of controls used in GUI bits
        /// </summary>
        Control.ControlCollection ControlSet { get; }

        /// <summary>
        /// Write Button
        /// </summary>
        Button Write { get; set; }

        /// <summary>
        /// Read Button
        /// </summary>
        Button Read { get; set; }

        /// <summary>
        /// Number of bits
        /// </summary>
        int Count { get; set; }

        /// <summary>
        /// Offset of the bits
        /// </summary>
        byte Offset { get; set; }

        /// <summary>
        /// Value of the selected bits set via GUI user interaction
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// New byte value of the register set via GUI user interaction
        /// </summary>
        byte NewByteValue { get; set; }

        /// <summary>
        /// Clear Back Color
        /// </summary>
        Color ClearBackColor { get; set; }

        /// <summary>
        /// Clear Fore Color
        /// </summary>
        Color ClearForeColor { get; set; }

        /// <summary>
        /// No Sync Set Background Color
        /// </summary>
        Color NoSyncSetBackColor { get; set; }
        /// <summary>
        /// No Sync Set Fore Color
        /// </summary>
        Color NoSyncSetForeColor { get; set; }

        /// <summary>
        /// No Sync Clear Back or Mask Color
        /// </summary>
        Color NoSyncClearBackColor { get; set; }
        /// <summary>
        /// No Sync Clear Fore or Mask Color
        /// </summary>
        Color NoSyncClearForeColor { get; set; }

        /// <summary>
        /// Read Only Set Back Color
        /// </summary>
        Color ReadOnlySetBackColor { get; set; }
        /// <summary>
        /// Read Only Set Fore Color
        /// </summary>
        Color ReadOnlySetForeColor { get; set; }

        /// <summary>
        /// Read Only Clear Back Color
        /// </summary>
        Color ReadOnlyClearBackColor { get; set; }
        /// <summary>
        /// Read Only Clear Fore Color
        /// </summary>
        Color ReadOnlyClearForeColor { get; set; }

        /// <summary>
        /// Register value as HEX or DEC text
        /// </summary>
        string HexadecimalValue { get; set; }


    }
}
