namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// Shared bit helpers for the register-bound controls.
    /// </summary>
    public class EVMGenericUtils
    {
        /// <summary>
        /// Extracts count bits starting at offset. For example, b = 0b1011_0100, offset 2 and count
        /// 3 gives (b &gt;&gt; 2) &amp; 0b111 = 0b101 = 5.
        /// </summary>
        public static int getBitValue(byte b, int offset, int count)
        {
            int mask = (1 << count) - 1; //Create a "mask" of actual bits
            return (b >> offset) & mask;
        }
    }
}
