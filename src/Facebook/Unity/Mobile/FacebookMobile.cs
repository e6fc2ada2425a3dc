using Facebook.Unity.Mobile.Android;
using System;
using UnityEngine;

namespace Facebook.Unity.Mobile
{
    /// <summary>
    /// Defines the methods for an IFacebook derived class when running on a device.
    /// </summary>
    internal interface IMobileFacebook : IFacebook
    {
        /// <summary>
        /// The outcome arrives through callback rather than a return value.
        /// </summary>
        void AppInvite(
                System.Uri appLinkUrl,
                System.Uri previewImageUrl,
                FacebookDelegate<IAppInviteResult> callback);

        void FetchDeferredAppLink(FacebookDelegate<IAppLinkResult> callback);

        ShareDialogMode ShareDialogMode { get; set; }
    }

    /// <summary>
    /// Defines the methods for an IFacebookCallbackHandler derived class when running on a device.
    /// </summary>
    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        /// <summary>
        /// Receives the response message for the matching AppInvite or FetchDeferredAppLink
        /// request.
        /// </summary>
        void OnAppInviteComplete(string message);
        void OnFetchDeferredAppLinkComplete(string message);
    }
}
