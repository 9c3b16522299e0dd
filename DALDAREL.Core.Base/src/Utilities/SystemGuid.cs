using System;

namespace DALDAREL.Core.Base.Utilities
{
    /// <summary>
    /// Tiny wrapper around guid generation in order to enable tests.
    /// </summary>
    public static class SystemGuid
    {
        /// <summary>
        /// Tests may replace this delegate; ResetNewGuid restores real guids. The field is static
        /// and shared by every caller.
        /// </summary>
        public static Func<Guid> NewGuid = () => Guid.NewGuid();

        public static void ResetNewGuid()
        {
            NewGuid = () => Guid.NewGuid();
        }
    }
}
