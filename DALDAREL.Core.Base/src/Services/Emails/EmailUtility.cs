/*
 * Checks e-mail syntax in two passes: the domain after the '@' is converted to its ASCII (IDN)
 * form, then the result is matched case-insensitively against one address pattern.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DALDAREL.Core.Base.Services.Emails
{
    public static class EmailUtility
    {
        public static bool IsValidEmail(string strIn)
        {
            if (String.IsNullOrEmpty(strIn)) 
                return false;

            DomainMapper Mapper = new DomainMapper();
            strIn = Regex.Replace(strIn, @"(@)(.+)$", new MatchEvaluator(Mapper.EvaluateMatch));
            // A failed IDN conversion rejects the address before the pattern runs.
            if (!Mapper.IsValid) 
                return false;

			return Regex.IsMatch(strIn,
				@"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$",
				RegexOptions.IgnoreCase);
        }

		#region || DomainMapper class ...
		private class DomainMapper
		{
			public DomainMapper()
			{
				IsValid = true;
			}

            // Property to hold the Is Valid value
			public bool IsValid { get; set; }

			public string EvaluateMatch(System.Text.RegularExpressions.Match match)
			{
				var idnMapping = new IdnMapping();
				var domainName = match.Groups[2].Value;
				try
				{
					domainName = idnMapping.GetAscii(domainName);
				}
				catch (ArgumentException)
				{
					// The domain is returned unconverted; IsValid carries the failure back to
					// IsValidEmail.
					IsValid = false;
				}
				return match.Groups[1].Value + domainName;
			}
		}
		#endregion
	}
}
