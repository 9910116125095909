namespace Facebook.Unity
{
    /// <summary>
    /// Result interface that is only used internal
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the callback identifier for where the result came from
        /// </summary>
        string CallbackId { get; }
    }
}
