// Stand-in for the Facebook SDK: no network; signed in only once a test sets the access token.
namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public static class FB
	{
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(InitDelegate onInitComplete)
		{
			onInitComplete();
		}
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; set; }

		public string UserId { get; private set; }

		public AccessToken(string userId)
		{
			UserId = userId;
		}
	}
}
