using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVTARIX.ProFramework.EVMControlsLib.WindowsEVMControl;
using Xunit;

// The window tests set NO_USB_BRIDGE and all tests drive WinForms controls: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A shown form holding the controls, so that their buttons can be clicked.</summary>
    internal sealed class Host : IDisposable
    {
        private readonly Form form = new Form();

        public Host(params Control[] controls)
        {
            form.Controls.AddRange(controls);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }
    }

    internal static class Bits
    {
        public static Button Bit(Register register, int offset)
        {
            return (Button)register.Controls["btnBit" + offset];
        }

        /// <summary>The bit buttons from bit 7 to bit 0, as their captions read.</summary>
        public static string Shown(Register register)
        {
            return string.Concat(Enumerable.Range(0, 8).Reverse().Select(n => Bit(register, n).Text));
        }

        public static bool AnyUnsynced(Register register)
        {
            return Enumerable.Range(0, 8).Any(n => Bit(register, n).BackColor == Color.Fuchsia
                || Bit(register, n).BackColor == Color.Yellow);
        }
    }
}
