namespace Facebook.Unity
{
    /// <summary>
    /// This defines the mobile platforms we support.
    /// </summary>
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// The unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The android.
        /// </summary>
        Android,

        /// <summary>
        /// The IOS.
        /// </summary>
        IOS,

        /// <summary>
        /// The Web GL.
        /// </summary>
        WebGL,

        /// <summary>
        /// The Web Player.
        /// </summary>
        WebPlayer
    }

    /// <summary>
    /// Defines the Sharing Mode 
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// The automatic.
        /// </summary>
        AUTOMATIC,

        /// <summary>
        /// The native dialog.
        /// </summary>
        NATIVE,

        /// <summary>
        /// The web based dialog.
        /// </summary>
        WEB,

        /// <summary>
        /// The feed based dialog.
        /// </summary>
        FEED
    }

    /// <summary>
    /// Open Graph Action Type.
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// The send action.
        /// </summary>
        SEND,

        /// <summary>
        /// The ask for action.
        /// </summary>
        ASKFOR,

        /// <summary>
        /// The turn action.
        /// </summary>
        TURN
    }

    /// <summary>
    /// Http Method
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// The GET http method.
        /// </summary>
        GET,

        /// <summary>
        /// The POST http method.
        /// </summary>
        POST,

        /// <summary>
        /// The DELETE http method.
        /// </summary>
        DELETE
    }
}
