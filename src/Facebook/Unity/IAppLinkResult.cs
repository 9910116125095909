namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result of fetching deferred application link data.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the url for the App Link, as passed to your server.
        /// </summary>
        string Url { get; }

        /// <summary>
        /// Gets the url the link was originally intended for.
        /// </summary>
        string TargetUrl { get; }

        /// <summary>
        /// Gets the ref if it is in the url.
        /// </summary>
        string Ref { get; }

        /// <summary>
        /// Gets the full payload of extras that was in the app link. This will
        /// be a Json parsable string.
        /// </summary>
        IDictionary<string, object> Extras { get; }
    }
}
