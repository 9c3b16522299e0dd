/*
 * Adds DebugDump extensions to log4net loggers that write an object's properties as a single debug
 * line. The one-argument form goes through SaveLog.DebugDump with an empty message, which calls
 * back into the two-argument form here.
 */
using System;
using System.Linq;
using System.ComponentModel;
using DALDAREL.Core.Base.Logging;
using log4net;

namespace DALDAREL.Core.Base.ExtensionMethods {
    public static class LogExtension {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static void DebugDump(this ILog log, object obj) {
            SaveLog.DebugDump(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, string.Empty, obj);
        }

        public static void DebugDump(this ILog log, string message, object obj) {
            if (Log.IsDebugEnabled) {
                // A null object logs nothing.
                if (obj == null) {
                    return;
                }

                try {
                    // Each property found by TypeDescriptor becomes Name=Value, joined with ", "
                    // and prefixed by the type name; an Item with Id 3 and Name x logs "Item:
                    // Id=3, Name=x".
                    var str = string.Join(", ", TypeDescriptor.GetProperties(obj).Cast<PropertyDescriptor>().Select(x =>
                                                                              x.Name + "=" + x.GetValue(obj)));
                    var s = obj.GetType().Name + ": " + str;
                    if (string.IsNullOrEmpty(message)) {
                        log.Debug(s);
                    }
                    else {
                        log.Debug(message + " " + s);
                    }
                }
                catch (Exception) {
                    // A property getter that throws ends up here as a warning instead of
                    // propagating to the caller.
                    log.Warn("Error when trying to dump object.");    
                }
            }
        }
    }
}
