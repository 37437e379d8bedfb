/*
 * Declares presenter operations for setting up a register form: reading device bytes, filling and
 * subscribing controls, and setting labels.
 */
namespace TPS65070.Presenters
{
    public interface IFormPresenter
    {
        void SetEVMVersion();

        void SetRegisterName();

        void ReadBytesFromDeviceAndInitializeControls();

        void AddValuesToComboBox();

        void SetUpRegisterReadOnlyBits();

        void SubscribeControls();

        void SetWriteButtonInvisible();

        void SetUSBLabel();
    }
}
