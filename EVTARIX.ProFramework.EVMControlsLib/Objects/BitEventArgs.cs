using System;

namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// Carries which bit changed and the full register value after the change, so handlers can read
    /// multi-bit fields.
    /// </summary>
    public class BitEventArgs : EventArgs
    {
        /// <summary>
        /// Offset of the bit which has changed
        /// </summary>
        public readonly byte offset;

        /// <summary>
        /// Value of the register after the change
        /// </summary>
        public readonly byte registerValue;

        public BitEventArgs(byte offset, byte registerValue)
        {
            this.offset = offset;
            this.registerValue = registerValue;
        }
    }
}
