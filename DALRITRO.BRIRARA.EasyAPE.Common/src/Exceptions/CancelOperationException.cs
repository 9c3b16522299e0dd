/*
 * Serializable exception type that carries only a caller-supplied message.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class CancelOperationException : Exception {
        public CancelOperationException(string message)
            : base(message) {
        }
    }
}
