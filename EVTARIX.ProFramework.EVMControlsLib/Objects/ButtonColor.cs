/*
 * Holds twelve display colours for a button: a back and a fore colour for the set state and for
 * the clear state, each in three variants (normal, no-sync and read-only). Every property is a
 * plain field accessor with no validation or change notification, so a colour that is never
 * assigned keeps the default Color value, Color.Empty.
 */
using System.Drawing;

namespace EVTARIX.ProFramework.EVMControlsLib.Objects
{
    public class ButtonColor
    {
        /// <summary>
        /// Normal colours for the set state; the next pair covers the clear state.
        /// </summary>
        public Color SetBackColor
        {
            get { return _setBackColor; }
            set { _setBackColor = value; }
        }
        public Color SetForeColor
        {
            get { return _setForeColor; }
            set { _setForeColor = value; }
        }
        public Color ClearBackColor
        {
            get { return _clearBackColor; }
            set { _clearBackColor = value; }
        }
        public Color ClearForeColor
        {
            get { return _clearForeColor; }
            set { _clearForeColor = value; }
        }
        /// <summary>
        /// No-sync variants of the same set and clear pairs, kept in fields separate from the
        /// normal ones.
        /// </summary>
        public Color NoSyncSetBackColor
        {
            get { return _noSyncSetBackColor; }
            set { _noSyncSetBackColor = value; }
        }
        public Color NoSyncSetForeColor
        {
            get { return _noSyncSetForeColor; }
            set { _noSyncSetForeColor = value; }
        }
        public Color NoSyncClearBackColor
        {
            get { return _noSyncClearBackColor; }
            set { _noSyncClearBackColor = value; }
        }
        public Color NoSyncClearForeColor
        {
            get { return _noSyncClearForeColor; }
            set { _noSyncClearForeColor = value; }
        }
        /// <summary>
        /// Read-only variants; like the others, they are independent values and are not derived
        /// from the normal pairs.
        /// </summary>
        public Color ReadOnlySetBackColor
        {
            get { return _readOnlySetBackColor; }
            set { _readOnlySetBackColor = value; }
        }
        public Color ReadOnlySetForeColor
        {
            get { return _readOnlySetForeColor; }
            set { _readOnlySetForeColor = value; }
        }
        public Color ReadOnlyClearBackColor
        {
            get { return _readOnlyClearBackColor; }
            set { _readOnlyClearBackColor = value; }
        }
        public Color ReadOnlyClearForeColor
        {
            get { return _readOnlyClearForeColor; }
            set { _readOnlyClearForeColor = value; }
        }
        /// <summary>
        /// The field order differs from the property order, but each property reads and writes only
        /// its own field.
        /// </summary>
        private Color _setBackColor;
        private Color _setForeColor;
        private Color _clearBackColor;
        private Color _clearForeColor;
        private Color _readOnlySetBackColor;
        private Color _readOnlySetForeColor;
        private Color _readOnlyClearBackColor;
        private Color _readOnlyClearForeColor;
        private Color _noSyncSetBackColor;
        private Color _noSyncSetForeColor;
        private Color _noSyncClearBackColor;
        private Color _noSyncClearForeColor;
    }
}
