// Stand-in for the Facebook SDK's types that src/Facebook/ names and no file holds. Nothing calls
// their members, so they declare none.
namespace Facebook.Unity
{
    public interface IFacebook { }

    public interface IFacebookCallbackHandler { }

    public interface IAppInviteResult : IResult { }

    public class AccessToken { }
}
