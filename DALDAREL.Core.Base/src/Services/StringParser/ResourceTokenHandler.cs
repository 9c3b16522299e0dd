namespace DALDAREL.Core.Base.Services.StringParser
{
    using System;
    using System.Text;
    using DALDAREL.Core.Base.Services.Resources;

    /// <summary>
    /// Implements a token handler for resource strings in the string parser.
    /// This class looks up the resources for supplied keys and puts them into
    /// the string parser's output.
    /// </summary>
    public class ResourceTokenHandler : IStringTokenHandler
    {
        #region Variables

        /// <summary>
        /// The resource service to lookup resource strings
        /// </summary>
        private readonly StringResourceService _resourceService = new StringResourceService();

        #endregion //Variables

        #region IStringParserService Members

        /// <summary>
        /// See <see cref="IStringTokenHandler.Tokens"/>        
        /// </summary>
        public string[] Tokens
        {
            // A new array is returned on every call; these are the upper-case keys the parser
            // uses.
            get { return new[] { "RES", "EXCEPTION", "REPORT" }; }
        }


        /// <summary>
        /// See <see cref="IStringTokenHandler.Convert(string)"/>
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public string Convert(string token)
        {
            // Tokens without a parameter are never resolved, so the parser falls through to the
            // parameter form.
            return null;
        }

        /// <summary>
        /// See <see cref="IStringTokenHandler.Convert(string, string)"/>
        /// </summary>
        /// <param name="token"></param>
        /// <param name="tokenParameter"></param>
        /// <returns></returns>
        public string Convert(string token, string tokenParameter)
        {
            if (_resourceService != null)
            {
                // The token arrives already upper-cased from the parser, so these literal cases
                // match.
                switch (token)
                {
                    case "RES":
                        return _resourceService.GetString(tokenParameter);

                    case "REPORT":
                        return _resourceService.GetReportString(tokenParameter);

                    case "EXCEPTION":
                        return _resourceService.GetExceptionString(tokenParameter);
                }
            }
            // Returning null leaves the tag unchanged in the output.
            return null;
        }

        /// <see cref="IStringTokenHandler.OnRegisterHandler"/>
        /// <returns></returns>
        public bool OnRegisterHandler()
        {
            // Always accepting registration means all three tokens are always registered.
            return true;
        }

        #endregion //IStringParserService Members
    }
}
