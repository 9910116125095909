namespace Facebook.Unity.Mobile
{
    /// <summary>
    /// Defines methods and properties that are shared between bindings.
    /// </summary>
    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        /// <summary>
        /// Called when on app invite completed.
        /// </summary>
        /// <param name="message">Message.</param>
        void OnAppInviteComplete(string message);

        /// <summary>
        /// Called when the on fetch deferred app link call completed
        /// </summary>
        /// <param name="message">Message.</param>
        void OnFetchDeferredAppLinkComplete(string message);

        /// <summary>
        /// Called when the refresh current access token call completed
        /// </summary>
        /// <param name="message">Message.</param>
        void OnRefreshCurrentAccessTokenComplete(string message);
    }
}
