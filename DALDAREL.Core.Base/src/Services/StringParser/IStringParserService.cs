#region

using System.Collections.Generic;

#endregion

namespace DALDAREL.Core.Base.Services.StringParser {
    /// <summary>
    /// Expands tokens in strings by sending each one to the token handlers registered with this
    /// service.
    /// </summary>
    public interface IStringParserService {
        /// <summary>
        /// Named values shared across every Parse call on this service instance.
        /// </summary>
        Dictionary<string, string> Properties { get; }

        /// <summary>
        /// Adds a handler for the tokens listed in its Tokens array and then calls its
        /// OnRegisterHandler.
        /// </summary>
        void RegisterTokenHandler(IStringTokenHandler tokenHandler);

        /// <summary>
        /// To convert a token string to a string going via all currently
        /// registered registered Token handlers.
        /// </summary>
        /// <param name="input">
        /// The token string.
        /// </param>
        /// <returns>
        /// The parsed string.
        /// </returns>
        string Parse(string input);

        /// <summary>
        /// Parse using custom tags. If handled before any handlers set up
        /// on the static, global extended properties class
        /// </summary>
        /// <param name="input">
        /// The input token string.
        /// </param>
        /// <param name="customTags">
        /// The custom handlers dictionary.
        /// </param>
        /// <returns>
        /// The processed string.
        /// </returns>
        string Parse(string input, Dictionary<string, string> customTags);
    }
}
