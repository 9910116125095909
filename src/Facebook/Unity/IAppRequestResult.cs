namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result of performing an app request
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the request id (whatever Facebook returns us)
        /// </summary>
        string RequestID { get; }

        /// <summary>
        /// Gets the IDs of the users to whom the request was sent.
        /// </summary>
        /// <value>The identifiers.</value>
        IEnumerable<string> To { get; }
    }
}
