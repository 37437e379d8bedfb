using System;
using EVTARIX.ProFramework.EVMControlsLib.Objects;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;

namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// Event Arguments to push bits provoked in an EVM Control Event
    /// </summary>
    public class EVMControlEventArgs : EventArgs
    {
        /// <summary>
        /// The array is stored by reference, so changes made by the caller after construction show
        /// through Bits.
        /// </summary>
        private byte[] _bits;
        private Register _register;
        /// <summary>
        /// Initializes the bits as a byte array
        /// </summary>
        /// <param name="regis">The regisiter to which this set of bits belong</param>
        /// <param name="bits">The bit changed</param>
        public EVMControlEventArgs(Register regis, byte[] bits)
        {
            // Neither argument is checked, so a null register or array passes straight through to
            // handlers.
            this._bits = bits;
            this._register = regis;
        }

        /// <summary>
        /// Get the bits
        /// </summary>
        public byte[] Bits
        {
            get { return this._bits; }
        }

        /// <summary>
        /// Get the register to which this set belongs to.
        /// </summary>
        public Register MyRegister
        {
            get { return this._register; }
        }
    }


    /// <summary>
    /// Event Arguments to push bits provoked in a Bit Event
    /// </summary>
    public class BitEventArgs : EventArgs
    {
        #region Private variables
            /// <summary>
            /// Like EVMControlEventArgs, this holds the same BitInfo instance the caller passed.
            /// Handlers that change it change the shared bit state.
            /// </summary>
            private BitInfo _bit;
            private Register _register;
        #endregion
        #region Constructor
            /// <summary>
            /// Pass in the bit and register objects to the Bit event arguments
            /// </summary>
            /// <param name="bit">The bit that is changed</param>
            /// <param name="regis">The register to which this set of bits belong</param>
            public BitEventArgs(BitInfo bit, Register regis)
            {
                // No null check is made; handlers receive exactly what the raiser supplied.
                this._bit = bit;
                this._register = regis;
            }
        #endregion
        #region Public Properties
        /// <summary>
        /// Get the bits
        /// </summary>
        public BitInfo Bit
            {
                get { return this._bit; }
            }

            /// <summary>
            /// Get the register to which this set belongs to.
            /// </summary>
            public Register MyRegister
            {
                get { return this._register; }
            }
        
        #endregion    
    }


}
