/// <summary>
/// What a sector changes from the usual: a seed overwrite, a boss override (0: none) and a story
/// shown before its boss (-1: none).
/// </summary>
public class SectorData
{
	public int overWrite;
	public int bossOveride;
	public int story_PreBoss = -1;

	public void DeployPreBossStory()
	{
		UIController.ShowStory(story_PreBoss);
	}
}
