/*
 * Base event argument holding delivery options for AsyncUserEvent: which users receive it (ALL by
 * default) and whether UserContext is cleared before a handler runs (true by default).
 */
using System;
using DALDAREL.Core.Base.Patterns;

namespace DALDAREL.Core.Base.Patterns {
    [Serializable]
    public abstract class AbstractUserEventArg : EventArgs {

        public enum NotfyType {
            ONLY_USER,
            EXCLUDE_USER,
            ALL
        }

        private NotfyType _notifyType = NotfyType.ALL;
	    private bool _clearContext = true;

        public NotfyType NotfyUser {
            get { return _notifyType; }
            set { _notifyType = value; }
        }

	    public bool ClearContext {
		    get { return _clearContext; }
		    set { _clearContext = value; }
	    }
    }
}
