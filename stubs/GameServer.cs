// Stands in for the game's server: in process, it keeps the fields saved for each player.
using System.Collections.Generic;

/// <summary>
/// Takes the requests built by DataController, keyed by their "action":
/// "save" keeps the fields sent under their tID; "load" answers the kept fields, keeping what was
/// sent for a player it does not know; both answers add the server's tGoldReward and a new
/// session_id. "rival" answers the kept fields of tID with its facebook_id, or only a facebook_id
/// of "-1" for an unknown id. Any other action gets null.
/// </summary>
public static class GameServer
{
	public static Dictionary<string, Dictionary<string, object>> players = new Dictionary<string, Dictionary<string, object>>();
	public static int goldReward;
	private static int sessionCount;

	public static Dictionary<string, object> Request(List<SocialData> dataList)
	{
		Dictionary<string, object> fields = new Dictionary<string, object>();
		foreach (SocialData data in dataList)
		{
			if (data.dataType == SocialData.DataType.Int)
				fields[data.key] = data.intValue;
			else if (data.dataType == SocialData.DataType.Float)
				fields[data.key] = data.floatValue;
			else
				fields[data.key] = data.stringValue;
		}
		string playerId = fields["tID"].ToString();
		Dictionary<string, object> kept;
		bool isKnown = players.TryGetValue(playerId, out kept);
		switch (fields["action"].ToString())
		{
		case "save":
			players[playerId] = fields;
			return Answer(fields);
		case "load":
			if (!isKnown)
			{
				players[playerId] = kept = fields;
			}
			return Answer(kept);
		case "rival":
			Dictionary<string, object> rival = isKnown ? new Dictionary<string, object>(kept) : new Dictionary<string, object>();
			rival["facebook_id"] = isKnown ? playerId : "-1";
			return rival;
		}
		return null;
	}

	private static Dictionary<string, object> Answer(Dictionary<string, object> kept)
	{
		Dictionary<string, object> answer = new Dictionary<string, object>(kept);
		answer["tGoldReward"] = goldReward;
		sessionCount++;
		answer["session_id"] = sessionCount.ToString();
		return answer;
	}
}
