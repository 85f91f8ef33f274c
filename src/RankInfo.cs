/*
 * Fields shared by score and star ranking entries: uid, name and rank.
 */
using UnityEngine;
using LitJson;

public class RankInfo
{
    public RankInfo( int id, int _rank, string name)
	{
        uid = id;
		rank = _rank;
		uname = name;
	}

    public int uid { get; set;}
	public string uname { get; set;}
	public int rank { get; set;}
}
