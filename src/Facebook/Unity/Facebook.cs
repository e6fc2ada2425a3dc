namespace Facebook.Unity
{
    using System;

    /// <summary>
    /// Callback for Init method.
    /// </summary>
    public delegate void InitDelegate();

    /// <summary>
    /// Callback for when something is toggled between displaying Unity or the native facebook dialog.
    /// </summary>
    /// <param name="isUnityShown">A boolean indicating whether or not Unity is shown or a native dialog is shown.
    /// </param>
    public delegate void HideUnityDelegate(bool isUnityShown);

    /// <summary>
    /// Callback for Facebook responses. Must be Serializable in order to work on web platform.
    /// This callback is typically called whenever Unity is brought back into focus.
    /// </summary>
    /// <param name="result">A Facebook result containing the results, any errors, etc.</param>
    [Serializable]
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
