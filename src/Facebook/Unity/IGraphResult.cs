namespace Facebook.Unity
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Result from the Graph API call
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets the result as a list of objects.
        /// </summary>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets the result as a Texture.
        /// </summary>
        Texture2D Texture { get; }
    }
}
