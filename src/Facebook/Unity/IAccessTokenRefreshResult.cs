namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result of refreshing the current access token.
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Gets the access token.
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
