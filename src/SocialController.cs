using System.Collections.Generic;

/// <summary>
/// Exchanges the profile with the game's server. An id of "0" means no social id yet.
/// </summary>
public class SocialController
{
	public static string id = "0";
	public static bool isLoggedIn;
	public static string sessionID;
	public static List<FriendItem> allAmazonFriendList = new List<FriendItem>();
	public static List<FriendItem> friendListConfirmed = new List<FriendItem>();

	/// <summary>
	/// The guest id is made once and kept in the preferences as the guest key.
	/// </summary>
	public static void LoadSocialGuestID()
	{
		if (DataController.GuestKey == string.Empty)
		{
			DataController.GuestKey = System.Guid.NewGuid().ToString("N");
		}
		id = DataController.GuestKey;
	}

	/// <summary>
	/// The server answers the saved profile, or keeps the one sent when it does not know the player.
	/// </summary>
	public static void RequestLoadBigData()
	{
		DataController.DecodeBigData(GameServer.Request(DataController.EncodedBigData("load")));
	}

	public static void RequestSaveBigData(KJTime.TimeDelegate onComplete, KJTime.TimeDelegate onFail)
	{
		if (GameServer.Request(DataController.EncodedBigData("save")) != null)
		{
			if (onComplete != null)
			{
				onComplete();
			}
		}
		else if (onFail != null)
		{
			onFail();
		}
	}

	/// <summary>
	/// Saves, then closes the wait popup that the post-game save put up.
	/// </summary>
	public static void SavePostGame()
	{
		RequestSaveBigData(null, null);
		UIController.ClosePopUp();
	}
}
