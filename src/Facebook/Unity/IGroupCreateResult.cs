namespace Facebook.Unity
{
    /// <summary>
    /// Handles the result of Group Create dialog
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group identifier.
        /// </summary>
        string GroupId { get; }
    }
}
