/*
 * Plain record for one friend entry: identity, display strings, profile picture, status and
 * rewards, with rewardAmount in an anti-cheat obscured int.
 */
using UnityEngine;

public class FriendItem
{
	public enum FriendStatus{None, Friend, Requested, Pending, FriendReward, GoldReward};
	public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardAmount=0;
	public int rewardPoints;
	public int shipId;
	public string name;
	public string displayName;
	public string realName;
	public string id;
	public string profilePicURL;
	public FriendStatus status;
	public Texture fbTexture;
}
