using UnityEngine;

/// <summary>
/// The online ranking screen: the score and star lists from the rank server.
/// </summary>
public class RankListPanel : PanelBase
{
	public static RankListPanel instance;

	// -1 failed, 1 connecting, 2 connected.
	public void connectEvent(int state)
	{
	}

	public void createScoreList()
	{
	}

	public void createStarList()
	{
	}
}
