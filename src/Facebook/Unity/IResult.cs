namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result of a call.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Gets the result as a dictionary.
        /// </summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// Gets the raw result.
        /// </summary>
        string RawResult { get; }

        /// <summary>
        /// Gets a value indicating whether the result was cancelled by the user.
        /// </summary>
        bool Cancelled { get; }
    }
}
