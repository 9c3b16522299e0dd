/*
 * Serializable exception type that exposes only a message-taking constructor and adds no members.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class LoadingOperationFailedException : Exception {
        public LoadingOperationFailedException(string message)
            : base(message) {
        }
    }
}
