/*
 * A star ranking entry with a comparison that sorts highest first, a lookup by uid and a JSON
 * entry point; it works like ScoreRankInfo, but for stars.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class StarRankInfo : RankInfo
{
    public StarRankInfo(int id, int _rank, string name, int _star) : base(id, _rank, name)
    {
        uid = id;
        rank = _rank;
        uname = name;
        star = _star;
    }

    public int star { get; set; }  //star

    /// <summary>
    /// Higher star counts sort first: 3 against 5 returns 1, so 5 comes ahead; ties return 0.
    /// </summary>
    public static int SortDelegate(StarRankInfo starOne, StarRankInfo starTwo)
    {
        if (starOne.star < starTwo.star)
        {
            return 1;
        }
        else if (starOne.star > starTwo.star)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first entry with that uid, or null.
    /// </summary>
    public static StarRankInfo GetUserInf(List<StarRankInfo> starList, int id)
    {
        return starList.Find(rank => rank.uid.Equals(id));
    }

    public static void Parser(JsonData jsonData)
    {
        // Needs a GameObject named Scene with a PlayerServerData component.
        PlayerServerData o = GameObject.Find("Scene").GetComponent<PlayerServerData>();
        o.RankParser<StarRankInfo>(jsonData);
    }

    public override string ToString()
    {
        return "uid:" + uid + "   rank:" + rank + "   uname:" + uname + "   star:" + star;

    }
}
