namespace Facebook.Unity
{
    /// <summary>
    /// Result from a share.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the post identifier. This is no longer guaranteed by the SDK to be returned.
        /// </summary>
        string PostId { get; }
    }
}
