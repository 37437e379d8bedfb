using System;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;

namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    /// <summary>
    /// This is the interface that all EVM Custom Controls should implement.
    /// This interface is for them to get all the events
    /// like write all and read all events and value update events. Each EVM control
    /// is associated with a Register. 
    /// </summary>
    public interface IEVMControl
    {
        /// <summary>
        /// When control is changed the event to the control factory is thrown.
        /// This event is captured by the device test form which will callback with 
        /// a write all or a read all event.
        /// </summary>
        event ControlChangedEventHandler OnControlChangedEvent;

        /// <summary>
        /// Subscribes the control to a register. Registers are the I2C/SMBus registers
        /// to which a Windows control can be sinked
        /// </summary>
        /// <param name="register"></param>
        /// <param name="bits"></param>
        void SubscribeControlToRegister(Register register, byte[] bits);

        /// <summary>
        /// Update a single bit without pushing the the event to the control factory
        /// </summary>
        /// <param name="registerValue"></param>
        void UpdateAsPerRegisterValue(byte registerValue);
        
    }

    /// <summary>
    /// Populates a bit changed event to the register it belongs to.
    /// </summary>
    /// <param name="sender">The bit that has changed</param>
    /// <param name="e">The bit and the register it belongs to</param>
    public delegate void BitChangedEventHandler(object sender, BitEventArgs e);

    /// <summary>
    /// Populates a bit changed event to the control it has changed. This is going to cascase 
    /// a read all or a bit changed event to the control factory.
    /// </summary>
    /// <param name="sender">The bit that has changed</param>
    /// <param name="e">The control that this bit belongs to</param>
    public delegate void ControlChangedEventHandler(object sender, EVMControlEventArgs e);

    /// <summary>
    /// Raised when a register is read
    /// </summary>
    /// <param name="sender">The register that is read</param>
    /// <param name="e">Event arguments</param>
    public delegate void RegisterReadEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Raised when a register is written
    /// </summary>
    /// <param name="sender">The register that is written</param>
    /// <param name="e">Event arguments</param>
    public delegate void RegisterWriteEventHandler(object sender, EventArgs e);
}
