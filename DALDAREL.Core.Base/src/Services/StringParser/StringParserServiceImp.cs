using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.StringParser
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// This class implements the interface of <see cref="IStringParserService"/>
    /// </summary>
    [ServiceType("DALDAREL.Core.Base.Services.StringParser.StringParserService"),
    ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
    public class StringParserServiceImp : AbstractServiceImp, IStringParserService
    {
        #region Variables

        /// <summary>
        /// The regular expression define pattern to identify the sql tokens
        /// </summary>
        private readonly Regex _pattern = new Regex(@"\$\[([^\]]*)\]");

        /// <summary>
        /// Holds all custom properties
        /// </summary>
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        /// <summary>
        /// Holds the token handler list
        /// </summary>
        private readonly Dictionary<string, IStringTokenHandler> _tokenHandlers = new Dictionary<string, IStringTokenHandler>();
        #endregion //Variables

        #region IStringParserService Members

        /// <summary>
        /// See <see cref="IStringParserService.Properties"/>
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// See <see cref="IStringParserService.RegisterTokenHandler"/>
        /// </summary>
        /// <param name="tokenHandler"></param>
        public void RegisterTokenHandler(IStringTokenHandler tokenHandler)
        {
            RegisterTokenHandler(tokenHandler, tokenHandler.Tokens);
        }

        private void RegisterTokenHandler(IStringTokenHandler tokenHandler, string[] tokens)
        {
            if (tokenHandler.OnRegisterHandler())
            {
                foreach (string t in tokens)
                {
                    // Keys are stored in upper case, so tokens match without regard to case. A
                    // later handler replaces an earlier one for the same token.
                    _tokenHandlers[t.ToUpper()] = tokenHandler;
                }
            }
        }

        /// <summary>
        /// See <see cref="IStringParserService.Parse(string)"/>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string Parse(string input)
        {
            return Parse(input, null);
        }

        /// <summary>
        /// See <see cref="IStringParserService.Parse(string, Dictionary{string, string})"/>
        /// </summary>
        /// <param name="input"></param>
        /// <param name="customTags"></param>
        /// <returns></returns>
        public string Parse(string input, Dictionary<string, string> customTags)
        {
            if (input == null)
                return null;
            var output = input;
            bool selfReference = false;

            // The regex matches $[...] with no nested ']', so for "$[RES:Title]" group 1 is
            // "RES:Title".
            foreach (Match match in _pattern.Matches(input))
            {
                // undetected match?
                if (match.Length == 0)
                {
                    continue;
                }

                string wholeTag = match.ToString();
                string tokenTagWithPar = match.Groups[1].Captures[0].Value;
                // The case of the parameter is kept; only the lookup key is upper-cased.
                string tokenTag = tokenTagWithPar.ToUpper();

                string value = null;

                // check custom tags
                if (customTags != null)
                {
                    // Custom tags win over properties and handlers. A null tag value becomes an
                    // empty string, which still counts as found.
                    foreach (var valuePair in customTags)
                    {
                        if (tokenTag == valuePair.Key.ToUpper())
                        {
                            value = valuePair.Value ?? string.Empty;
                            break;
                        }
                    }
                }

                // then check the custom properties
                if (value == null)
                {
                    foreach (var valuePair in _properties)
                    {
                        if (tokenTag == valuePair.Key.ToUpper())
                        {
                            value = valuePair.Value;
                            break;
                        }
                    }
                }
 
                // then look for a handler, which handles a token and no token parameter
                if (value == null && _tokenHandlers.ContainsKey(tokenTag))
                {
                    var handler = _tokenHandlers[tokenTag];
                    if (handler != null)
                    {
                        value = handler.Convert(tokenTag);
                    }
                }

                // when no value is available, try: token handler with token parameter
                if (value == null)
                {
                    int seperator = tokenTagWithPar.IndexOf(':');
                    // Only a colon after at least one character counts as a parameter separator,
                    // so "$[:x]" is not split.
                    if (seperator > 0)
                    {
                        string token = tokenTagWithPar.Substring(0, seperator).ToUpper();
                        string tokenParameter = tokenTagWithPar.Substring(seperator + 1);

                        if (_tokenHandlers.ContainsKey(token))
                        {
                            var handler = _tokenHandlers[token];
                            if (handler != null)
                            {
                                value = handler.Convert(token, tokenParameter);
                            }
                        }
                    }
                }

                if (value != null)
                {
                    // Every occurrence of the whole tag is replaced at once, so later duplicate
                    // matches find nothing left.
                    output = output.Replace(wholeTag, value);
                    if (value.IndexOf(wholeTag, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        selfReference = true;
                    }
                }
            }

            // parse again to resolve tokens introduced by the replaced values
            if (output != input && !selfReference)
            {
                // No further pass is made when a value contains its own tag, since the output
                // would keep changing.
                output = Parse(output, customTags);
            }

            return output;
        }

        #endregion //IStringParserService Members

        #region ServiceImp Members

        /// <see cref="IServiceImp.OnInitialize"/>
        /// <param name="config"></param>
        public override void OnInitialize(ServiceConfig config)
        {
            try
            {
                 // Any failure while registering is wrapped as an initializing error.
                 RegisterTokenHandler(new ResourceTokenHandler());
            }
            catch (Exception e)
            {
                throw new InitializingException(InitializingException.ExceptionType.InitializingError, e);
            }
        }
        #endregion //ServiceImp Members
    }
}
