using UnityEngine;
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Result container.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets any error that we encountered.
        /// </summary>
        /// <value>The error.</value>
        string Error { get; }
        /// <summary>
        /// Gets the results of the query.
        /// </summary>
        /// <value>The result of the query as a dictionary.</value>
        IDictionary<string, object> ResultDictionary { get; }
        /// <summary>
        /// Gets the raw result.
        /// </summary>
        /// <value>The raw result.</value>
        string RawResult { get; }
        /// <summary>
        /// Gets whether the result was cancelled.
        /// </summary>
        /// <value><c>true</c> if the result was canceled; otherwise,<c>false</c>.</value>
        bool Cancelled { get; }
    }

    /// <summary>
    /// Result for the application link calls.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the target Url with which the app was invoked. Refer to the documentation for <a
        /// href="https://developers.facebook.com/docs/applinks/">Applinks</a>.
        /// </summary>
        /// <value>The URL.</value>
        string Url { get; }

        /// <summary>
        /// Gets link to navigate back to the referer app. Refer to the documentation for <a
        /// href="https://developers.facebook.com/docs/applinks/">Applinks</a>.
        /// </summary>
        /// <value>The target URL.</value>
        string TargetUrl { get; }

        /// <summary>
        /// Gets the app link reference is used for analytics. Refer to the documentation for <a
        /// href="https://developers.facebook.com/docs/applinks/">Applinks</a>.
        /// </summary>
        /// <value>The reference.</value>
        string Ref { get; }

        /// <summary>
        /// Gets the additional parameters which were sent as part of the navigation. Refer to the
        /// documentation for <a href="https://developers.facebook.com/docs/applinks/">Applinks</a>.
        /// </summary>
        /// <value>The extras.</value>
        IDictionary<string, object> Extras { get; }
    }
    
    /// <summary>
    /// Result for the app request calls.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the App Request ID.
        /// </summary>
        /// <value>The App Request ID.</value>
        string RequestID { get; }

        /// <summary>
        /// Gets the people the app request was sent to.
        /// </summary>
        /// <value>The people the app request was sent to.</value>
        IEnumerable<string> To { get; }
    }

    /// <summary>
    /// Result for the graph query calls.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets the results as a list for queries which should return a list.
        /// </summary>
        /// <value>The result list.</value>
        IList<object> ResultList { get; }
    }

    /// <summary>
    /// Result for the group creation calls.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the id of the group created.
        /// </summary>
        /// <value>The id of the group created.</value>
        string GroupId { get; }
    }

    /// <summary>
    /// Internal result for responses to the SDK.
    /// </summary>
    /// <remarks>
    /// The SDK will have to track state between calls. For example a login that requires account
    /// selection or 2fac auth.
    /// </remarks>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the id of the callback to invoke.
        /// </summary>
        /// <value>The callback id.</value>
        string CallbackId { get; }
    }

    /// <summary>
    /// Result for the login calls.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets access token produced from the login.
        /// </summary>
        /// <value>The access token.</value>
        AccessToken AccessToken { get; }
    }

    /// <summary>
    /// Result for the share calls.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the post identifier.
        /// </summary>
        /// <value>The post identifier.</value>
        string PostId { get; }
    }
}
