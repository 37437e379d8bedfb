namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// State of one register bit: its position, its value and whether it has been changed locally.
    /// </summary>
    public class BitInfo
    {
        /// <summary>
        /// Register Bit Address
        /// </summary>
        private byte offset;
        public byte Offset
        {
            get{return offset;}
            set{offset = value;}
        }
        private bool bitValue;
        /// <summary>
        /// Value which needs to be set for this bit
        /// </summary>
        public bool BitValue
        {
            get{return bitValue;}
            set{bitValue = value;}
        }
        /// <summary>
        /// A value indicating whether this bit's value is in new and untouched state.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Starts false. Nothing in this class sets it, so callers are responsible for raising and
        /// clearing it.
        /// </summary>
        public bool IsDirty
        {
            get{return isDirty;}
            set{isDirty = value;}
        }
    }
}
