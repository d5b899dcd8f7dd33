using System.Collections.Generic;

/// <summary>
/// One story: its entries in the order the story panel shows them.
/// </summary>
public class Story
{
	public List<StoryPair> list = new List<StoryPair>();
}
