/*
 * Serializable exception type with a single message constructor and no extra data.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class ChannelMappingFailedException : Exception {
        public ChannelMappingFailedException(string message)
            : base(message) {
        }
    }
}
