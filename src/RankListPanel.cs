/*
 * Fills the score and star ranking screens from rank data held in DataManager.instance.dataAI.
 * Awake caches the label and grid lookups that every later callback uses, so it must run before
 * HttpData calls back. Each list rebuild clears its grid, adds one row per entry, repositions the
 * grid, then shows the player's own rank.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The online ranking screen: the score and star lists from the rank server.
/// </summary>
public class RankListPanel : PanelBase
{
	public static RankListPanel instance;

	UILabel connectLabel;
	Transform scoreGrid, starGrid;
	UILabel scoreMyRank, starMyRank;

	void Awake()
	{
		// The most recently awakened panel is the one reached through instance.
		instance = this;
		connectLabel = transform.Find("ConnectLabel").GetComponent<UILabel>();
		scoreGrid = transform.Find("ScoreList/UIGrid");
		starGrid = transform.Find("StarList/UIGrid");
		scoreMyRank = transform.Find("ScoreMyRank").GetComponent<UILabel>();
		starMyRank = transform.Find("StarMyRank").GetComponent<UILabel>();
	}

	// Asks the server for both lists each time the screen opens; HttpData answers through connectEvent and createScoreList/createStarList.
	public override void activePanel()
	{
		base.activePanel();
		HttpData.GetInstance().GetHttpScore();
		HttpData.GetInstance().GetHttpStar();
	}

	// -1 failed, 1 connecting, 2 connected.
	public void connectEvent(int state)
	{
		// Any other state leaves the current text unchanged.
		if (state == -1)
			connectLabel.text = "连接服务器失败";
		else if (state == 1)
			connectLabel.text = "正在连接服务器...";
		else if (state == 2)
			connectLabel.text = "连接成功";
	}

	public void createScoreList()
	{
		// Old rows are removed first, so a second answer replaces the list instead of appending to
		// it.
		PanelBase.clearListChildGameObjects(scoreGrid);
		List<ScoreRankInfo> list = DataManager.instance.dataAI.ScoreRankList;
		for (int i = 0; i < list.Count; i++)
			addItem(scoreGrid, list[i], list[i].score);
		// Reposition runs once, after all rows exist, so the grid lays them out together.
		scoreGrid.GetComponent<UIGrid>().Reposition();
		ScoreRankInfo me = ScoreRankInfo.GetUserInf(list, DataManager.instance.dataAI.uid);
		// When the player's uid is not in the returned list, the rank stored in dataAI is shown
		// instead.
		scoreMyRank.text = "我的排名：" + (me != null ? me.rank : DataManager.instance.dataAI.scoreRank);
	}

	public void createStarList()
	{
		PanelBase.clearListChildGameObjects(starGrid);
		List<StarRankInfo> list = DataManager.instance.dataAI.StarRankList;
		for (int i = 0; i < list.Count; i++)
			addItem(starGrid, list[i], list[i].star);
		starGrid.GetComponent<UIGrid>().Reposition();
		StarRankInfo me = StarRankInfo.GetUserInf(list, DataManager.instance.dataAI.uid);
		starMyRank.text = "我的排名：" + (me != null ? me.rank : DataManager.instance.dataAI.starRank);
	}

	void addItem(Transform grid, RankInfo info, int value)
	{
		GameObject item = PanelBase.addChildGameObject(grid, "Panel/RankListItem", "Item" + info.rank);
		item.transform.Find("Rank").GetComponent<UILabel>().text = info.rank.ToString();
		item.transform.Find("Name").GetComponent<UILabel>().text = info.uname;
		item.transform.Find("Value").GetComponent<UILabel>().text = value.ToString();
	}
}
