// Stand-in for the Facebook SDK pieces that the result interfaces name: empty, as nothing calls
// a member of them.
namespace Facebook.Unity
{
	public class AccessToken
	{
	}

	public interface IFacebookCallbackHandler
	{
	}
}
