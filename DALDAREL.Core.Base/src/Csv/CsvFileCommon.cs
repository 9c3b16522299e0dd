using System;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Csv {
    /// <summary>
    /// Code implementation of the RFC 4180 Common Format and MIME Type for CSV Files 
    /// </summary>
    /// <link>http://tools.ietf.org/html/rfc4180</link>
    /// <remarks>
    /// Added Properties for the Delimiter. This option is not officially 
    /// a part of the RFC, but is commonly used.
    /// </remarks> 
    public abstract class CsvFileCommon {
        /// <summary>
        /// Instance array whose first two slots back Delimiter and Quote, so writing them here
        /// changes those properties. Defaults are semicolon and double quote.
        /// </summary>
        protected char[] SpecialChars = { ';', '"', '\r', '\n' };

        private const int DelimiterIndex =  0;
        private const int QuoteIndex     =  1;

        /// <summary>
        /// Setting a value equal to Quote makes quoted columns impossible to tell apart from
        /// delimiters.
        /// </summary>
        public char Delimiter {
            get { return SpecialChars[DelimiterIndex]; }
            set 
            {

                SpecialChars[DelimiterIndex] = value;
            }
        }

        public char Quote{
            get { return SpecialChars[QuoteIndex]; }
            set 
            {

                SpecialChars[QuoteIndex] = value;
            }              
        }

       
    }
}
