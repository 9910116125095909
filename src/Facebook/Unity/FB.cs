namespace Facebook.Unity
{
    /// <summary>
    /// Initialization Delegate
    /// </summary>
    public delegate void InitDelegate();

    /// <summary>
    /// Delegate called after a request has been completed.
    /// </summary>
    /// <param name="result">Result from the request.</param>
    public delegate void FacebookDelegate<T>(T result) 
        where T : IResult;

    /// <summary>
    /// Delegate called to when Unity is hidden / shown.
    /// </summary>
    /// <param name="isUnityShown">True if Unity is hidden / shown.</param>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
