namespace DALDAREL.Core.Base.Services.StringParser {
    /// <summary>
    /// Interface that an object should implement to act as a token handler.
    /// </summary>
    public interface IStringTokenHandler {
        /// <summary>
        /// The token names this handler answers for; the parser sends only these tokens to it.
        /// </summary>
        string[] Tokens { get; }
        /// <summary>
        /// Returns the text to put in place of a token that has no parameter.
        /// </summary>
        string Convert(string token);
        /// <summary>
        /// Same as the one-argument form, but for a token written with an extra parameter.
        /// </summary>
        string Convert(string token, string tokenParameter);

        /// <summary>
        /// Lets the service know when it has been registered as a token handler.
        /// This means that the object should remember
        /// a reference to the string service object.
        /// </summary>
        /// <returns>
        /// <see langword="true"/>if registration was sucsessful.
        /// </returns>
        bool OnRegisterHandler();
    }
}
