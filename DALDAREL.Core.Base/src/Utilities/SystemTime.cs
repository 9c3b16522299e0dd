/*
 * Replaceable clock delegates let tests fix Now and Today; ResetNow and ResetToday restore the
 * system clock.
 */
using System;

namespace DALDAREL.Core.Base.Utilities
{
	public static class SystemTime
	{
		public static Func<DateTime> Now = () => DateTime.Now;
			
		public static Func<DateTime> Today = () => DateTime.Today;
			
		public static void ResetNow()
		{
			Now = () => DateTime.Now;
		}

        public static void ResetToday()
        {
            Today = () => DateTime.Today;
        }
    }
}
