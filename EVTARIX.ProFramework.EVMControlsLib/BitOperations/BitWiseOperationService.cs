/*
 * Each method widens its byte operands to int, applies one C# bitwise operator and casts the
 * result back to byte, so only the low eight bits survive.
 */
namespace EVTARIX.ProFramework.EVMControlsLib.BitOperations
{
    public class BitWiseOperationService : IBitWiseOperationService
    {
        #region IBitWiseOperationService Members

        public byte ShiftLeft(byte value, byte leftShiftVal)
        {
            // Bits shifted past bit 7 are lost: ShiftLeft(0x81, 1) computes 0x102, which the cast
            // turns into 0x02.
            return (byte)(value << leftShiftVal);
        }

        public byte ShiftRight(byte value, byte rightShiftVal)
        {
            return (byte)(value >> rightShiftVal);
        }

        public byte AndOf(byte a, byte b)
        {
            return (byte)(a & b);
        }

        public byte OrOf(byte a, byte b)
        {
            return (byte)(a | b);
        }

        public byte InverseOf(byte a)
        {
            return (byte)~a;
        }


        public byte XOr(byte a, byte b)
        {
            return (byte)(a ^ b);
        }
        #endregion
    }
}
