using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.BitOperations;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;

namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// This entity is used to associate bit provoted values with the register
    /// </summary>
    public class BitInfo
    {
        #region Public Members
        /// <summary>
        /// Value which needs to be set for this bit
        /// </summary>
        public bool BitValue { get; set; }

        /// <summary>
        /// Offset of this bit with respect to the position in the register
        /// </summary>
        public byte Offset { get; set; }

        /// <summary>
        /// Has the user changed the bit but did not push the register back
        /// to Bridge + Device
        /// </summary>
        public bool IsDirty { get; set; }
        #endregion
    }
}
