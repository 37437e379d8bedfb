namespace EVTARIX.ProFramework.EVMControlsLib.BitOperations
{
    /// <summary>
    /// Bit wise operations service interface
    /// </summary>
    public interface IBitWiseOperationService
    {
        /// <summary>
        /// Left Shift Value
        /// </summary>
        /// <param name="value">Value to be left shifted</param>
        /// <param name="leftShiftVal">How much to left shift</param>
        /// <returns>Returns left shifted value</returns>
        byte ShiftLeft(byte value, byte leftShiftVal);
        /// <summary>
        /// Right Shift Value
        /// </summary>
        /// <param name="value">Value to be right Shifted</param>
        /// <param name="rightShiftVal">How much to right shift</param>
        /// <returns>Returns right shifted value</returns>
        byte ShiftRight(byte value, byte rightShiftVal);
        /// <summary>
        /// AND 2 bytes together
        /// </summary>
        /// <param name="a">Byte1</param>
        /// <param name="b">Byte2</param>
        /// <returns>Returns result of the AND operation</returns>
        byte AndOf(byte a, byte b);
        /// <summary>
        /// OR 2 bytes together
        /// </summary>
        /// <param name="a">Byte1</param>
        /// <param name="b">Byte2</param>
        /// <returns>Returns result of the OR operation</returns>
        byte OrOf(byte a, byte b);
        /// <summary>
        /// Inverse of a single byte
        /// </summary>
        /// <param name="a">Byte 1</param>
        /// <returns>Returns NOT of byte1</returns>
        byte InverseOf(byte a);
        /// <summary>
        /// XOR 2 bytes together
        /// </summary>
        /// <param name="a">Byte1</param>
        /// <param name="b">Byte2</param>
        /// <returns>Returns the result of the XOR operation.</returns>
        byte XOr(byte a, byte b);
    }
}
