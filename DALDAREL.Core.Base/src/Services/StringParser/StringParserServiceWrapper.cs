/*
 * Forwards each string-parser member to the implementation object that AbstractServiceWrapper
 * exposes as Imp, with no logic of its own. Token lookup, handler registration and recursive
 * parsing all happen in StringParserServiceImp.
 */
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.StringParser
{
    using System.Collections.Generic;

    using DALDAREL.Core.Base.ServiceApi.Facade;

    /// <summary>
    /// This class implements the interface of <see cref="IStringParserService"/>
    /// </summary>
    public class StringParserServiceWrapper : AbstractServiceWrapper<StringParserServiceImp>, IStringParserService
    {
        #region IStringParserService Members

        /// <see cref="IStringParserService.Properties"/>
        public Dictionary<string, string> Properties
        {
            // Hands out the implementation's own dictionary, not a copy, so entries a caller adds
            // are used by the next Parse.
            get { return Imp.Properties; }
        }

        /// <see cref="IStringParserService.RegisterTokenHandler"/>        
        public void RegisterTokenHandler(IStringTokenHandler tokenHandler)
        {
            Imp.RegisterTokenHandler(tokenHandler);
        }

        /// <see cref="IStringParserService.Parse(string)"/>        
        public string Parse(string input)
        {
            return Imp.Parse(input);
        }

        /// <see cref="IStringParserService.Parse(string, Dictionary{string, string})"/>        
        public string Parse(string input, Dictionary<string, string> customTags)
        {
            return Imp.Parse(input, customTags);
        }

        #endregion //IStringParserService Members
    }
}
