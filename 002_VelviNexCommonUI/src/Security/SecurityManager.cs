/*
 * Singleton holder of per-control command flags, kept in a lazily created three-level dictionary.
 * GetUIAccess reads from it, and Reset drops it so that the next access starts from an empty map.
 */
using System.Collections.Generic;
using VelviNex.Common.UI.Enums;

namespace VelviNex.Common.UI.Security
{
    public class SecurityManager
    {
        private static SecurityManager _current = new SecurityManager();

        public static SecurityManager Current => _current;

        private Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>> _access;

        /// <summary>
        /// Double-checked locking makes sure that only one dictionary is created when several
        /// threads first arrive together.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>> Access()
        {
            if (_access == null)
                lock (_syncObject)
                {
                    if (_access == null) _access = new Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>>();
                }
            return _access;
        }

        private readonly object _syncObject = new object();

        /// <summary>
        /// The parent control name is used as the key at both dictionary levels. When either lookup
        /// misses, a new empty dictionary is returned instead of null.
        /// </summary>
        public Dictionary<string, CommandFlag> GetUIAccess(string parentControl)
        {
            Dictionary<string, CommandFlag> uiAccess = null;
            if (Access().ContainsKey(parentControl))
            {
                var childAccess = Access()[parentControl];
                if (childAccess.ContainsKey(parentControl)) uiAccess = childAccess[parentControl];
            }
            if (uiAccess == null)
                uiAccess = new Dictionary<string, CommandFlag>();
            return uiAccess;
        }

        /// <summary>
        /// After this, Access() creates a fresh empty dictionary on its next call.
        /// </summary>
        public void Reset()
        {
            lock (_syncObject)
            {
                _access = null;
            }
        }
    }
}
