/*
 * A score ranking entry with a comparison that sorts highest first, a lookup by uid and a JSON
 * entry point.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class ScoreRankInfo : RankInfo
{
    public ScoreRankInfo( int id, int _rank, string name, int _score) : base(id, _rank, name)
	{
        uid = id;
		rank = _rank;
		uname = name;

		score = _score;
	}

	public int score { get; set;}	//score

    /// <summary>
    /// Comparison for List.Sort that puts higher scores first: 80 against 90 returns 1, so 90 sorts
    /// ahead; equal scores return 0.
    /// </summary>
    public static int SortDelegate(ScoreRankInfo scoreOne, ScoreRankInfo scoreTwo)
    {
        if (scoreOne.score < scoreTwo.score)
        {
            return 1;
        }
        else if (scoreOne.score > scoreTwo.score)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first entry with that uid, or null when none matches.
    /// </summary>
    public static ScoreRankInfo GetUserInf(List<ScoreRankInfo> scoreList, int id)
    {
        return scoreList.Find(rank => rank.uid.Equals(id));
    }

    public static void Parser(JsonData jsonData)
    {
         // Needs a GameObject named Scene that carries a PlayerServerData component.
         PlayerServerData o = GameObject.Find("Scene").GetComponent<PlayerServerData>();
         o.RankParser<ScoreRankInfo>(jsonData);
    }

	public override string ToString()
	{
        return "uid:" + uid +"   rank:" + rank + "   uname:" + uname + "   score:" + score;

    }
}
