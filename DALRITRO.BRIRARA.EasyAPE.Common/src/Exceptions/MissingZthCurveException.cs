/*
 * Serializable exception type that takes only a message; it adds no fields or properties of its
 * own.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class MissingZthCurveException : Exception {
        public MissingZthCurveException(string message)
            : base(message) {
        }
    }
}
