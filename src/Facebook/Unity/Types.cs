namespace Facebook.Unity
{
    /// <summary>
    /// HTTP method used for graph api calls.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// Values follow declaration order from 0, so reordering changes what any stored or cast
        /// number maps to.
        /// </summary>
        GET,
        POST,
        DELETE
    }

    /// <summary>
    /// OGAction types.
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// The same ordering rule applies: SEND is 0, ASKFOR 1, TURN 2.
        /// </summary>
        SEND,
        ASKFOR,
        TURN
    }

    /// <summary>
    /// The type of Mode that ShareDialog will use.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// The automatic.
        /// </summary>
        AUTOMATIC,

        /// <summary>
        /// The native.
        /// </summary>
        NATIVE,

        /// <summary>
        /// The web.
        /// </summary>
        WEB,

        /// <summary>
        /// The feed.
        /// </summary>
        FEED,
    }
}
