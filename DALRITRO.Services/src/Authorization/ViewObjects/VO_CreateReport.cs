using System;

namespace DALRITRO.Services.Authorization.ViewObjects
{
    /// <summary>
    /// Used to write back the report of new creations.
    /// </summary>
    [Serializable]
    public class VO_CreateReport
    {
        public VO_CreateReport()
        {
        }
        /// <summary>
        /// Key of the right object the message belongs to; the final summary entry uses its message
        /// as the key.
        /// </summary>
        public VO_CreateReport(string rightObjectKey, string message)
        {
            RightObjectKey = rightObjectKey;
            Message = message;
        }

        /// <summary>
        /// The created RightObject system key
        /// </summary>
        public string RightObjectKey { get; set; }

        /// <summary>
        /// A message about the creation try.
        /// </summary>
        public string Message { get; set; }
    }
}
