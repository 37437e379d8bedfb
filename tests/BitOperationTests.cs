/*
 * Checks the library's byte helpers, field extraction and error collector against worked values.
 */
using EVTARIX.ProFramework.EVMControlsLib.BitOperations;
using EVTARIX.ProFramework.EVMControlsLib.ErrorDetail;
using EVTARIX.ProFramework.EVMControlsLib.Objects;
using Xunit;

namespace Tests
{
    public class BitOperationTests
    {
        [Fact]
        public void ByteOperationsKeepTheLowEightBits()
        {
            BitWiseOperationService bits = new BitWiseOperationService();
            // 0xC0 shifted left by 1 is 0x180; keeping the low eight bits leaves 0x80.
            Assert.Equal(0x80, bits.ShiftLeft(0xC0, 1));
            Assert.Equal(0x30, bits.ShiftRight(0xC0, 2));
            Assert.Equal(0x00, bits.ShiftRight(0xC0, 8));
            // The inverse stays within one byte: 0x0F gives 0xF0.
            Assert.Equal(0xF0, bits.InverseOf(0x0F));
            Assert.Equal(0x04, bits.AndOf(0x0C, 0x06));
            Assert.Equal(0x0E, bits.OrOf(0x0C, 0x06));
            Assert.Equal(0x0A, bits.XOr(0x0C, 0x06));
        }

        [Fact]
        public void GetBitValueExtractsAField()
        {
            // 0xB4 is 1011 0100; three bits from bit 2 are 101, which is 5.
            Assert.Equal(5, EVMGenericUtils.getBitValue(0xB4, 2, 3));
            Assert.Equal(0x3F, EVMGenericUtils.getBitValue(0xFF, 0, 6));
        }

        [Fact]
        public void OperationErrorCollectsProtocolAndControlMessagesApart()
        {
            // OperationError is static, so messages can pile up across tests; the checks use
            // Contains and DoesNotContain rather than whole-string equality.
            OperationError.AddMessageForProtocol("bridge lost");
            OperationError.AddMessageForControl("no register");

            Assert.Contains("bridge lost" + System.Environment.NewLine, OperationError.ProtocolMessage.ToString());
            Assert.DoesNotContain("no register", OperationError.ProtocolMessage.ToString());
            Assert.Contains("no register", OperationError.ControlMessage.ToString());
        }
    }
}
