/*
 * Collects error text in two static buffers, one for protocol errors and one for control errors,
 * and each Add call appends the message plus a line break. Nothing here clears them, so text
 * accumulates. The properties return the live StringBuilder, which callers can read or clear.
 */
using System.Text;

namespace EVTARIX.ProFramework.EVMControlsLib.ErrorDetail
{
    public static class OperationError
    {
        static OperationError()
        {
            protocolMessage = new StringBuilder();
            controlMessage = new StringBuilder();
        }
        public static StringBuilder ProtocolMessage 
        {
            get { return protocolMessage; }
        }
        public static StringBuilder ControlMessage
        {
            get { return controlMessage; }

        }
        public static void AddMessageForProtocol(string message)
        {
            protocolMessage.AppendLine(message);
        }
        public static void AddMessageForControl(string message)
        {
            controlMessage.AppendLine(message);
        }
        private static StringBuilder protocolMessage;
        private static StringBuilder controlMessage;
    }
}
