using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;

namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// All the EVM Controls come together under a single EVM Container or an 
    /// EVM Control Factory. This interface is for them to get all the events
    /// like write all and read all events.
    /// </summary>
    public interface IEVM
    {
        /// <summary>
        /// When write all event is occuring, write all events occurs when the
        /// write all buttons are clicked.
        /// </summary>
        event Register.WriteAllEventHandler OnWriteAll;
    }
}
