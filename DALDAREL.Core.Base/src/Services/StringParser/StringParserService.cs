using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.StringParser
{
    using System.Collections.Generic;
    using DALDAREL.Core.Base.ServiceApi.Facade;

    /// <summary>
    /// This class implements the interface of <see cref="IStringParserService"/>
    /// </summary>
    public class StringParserService : AbstractServiceFacade, IStringParserService
    {

        #region Constructors

        /// <summary>
        /// Constructs a new instance of the StringParserService
        /// </summary>
        public StringParserService()
            : base(new ServiceIdentification(typeof(StringParserServiceWrapper).FullName, null))
        {

        }
        #endregion Constructors


        #region IStringParserService Members

        /// <summary>
        /// See <see cref="IStringParserService.Properties"/>
        /// </summary>
        public Dictionary<string, string> Properties
        {
            // The result is cast from the remote property call; the call can return a copy rather
            // than the live dictionary.
            get { return (Dictionary<string, string>)ExecuteGetProperty("Properties"); }
        }

        /// <summary>
        /// See <see cref="IStringParserService.RegisterTokenHandler"/>
        /// </summary>
        /// <param name="tokenHandler"></param>
        public void RegisterTokenHandler(IStringTokenHandler tokenHandler)
        {
            ExecuteMethod("RegisterTokenHandler",
                new Argument(typeof(IStringTokenHandler), tokenHandler));
        }

        /// <summary>
        /// The implementation's two-argument overload is private, so this call depends on how the
        /// facade resolves it.
        /// </summary>
        public void RegisterTokenHandler(IStringTokenHandler tokenHandler, string[] tokens)
        {
            ExecuteMethod("RegisterTokenHandler",
                new Argument(typeof(IStringTokenHandler), tokenHandler),
                new Argument(typeof(string[]), tokens));
        }

        /// <summary>
        /// See <see cref="IStringParserService.Parse(string)"/>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string Parse(string input)
        {
            // The argument types are passed explicitly so that the right Parse overload is chosen
            // on the service side.
            return (string)ExecuteMethod("Parse", new Argument(typeof(string), input));
        }

        /// <summary>
        /// See <see cref="IStringParserService.Parse(string, Dictionary{string, string})"/>
        /// </summary>
        /// <param name="input"></param>
        /// <param name="customTags"></param>
        /// <returns></returns>
        public string Parse(string input, Dictionary<string, string> customTags)
        {
            return (string)ExecuteMethod("Parse",
                new Argument(typeof(string), input),
                new Argument(typeof(Dictionary<string, string>), customTags));
        }

        #endregion //IStringParserService Members
    }
}
