/*
 * Scene component that talks to the rank server and keeps the local score and star rankings. On
 * Start it registers the device and name to get a uid. HttpData routes its ranking requests
 * through the coroutines here and gets each finished WWW back through a callback. RankParser
 * replaces a list with a server reply and Insert merges one player into a list. Both sort by
 * value, highest first, renumber ranks from 1 and store the list in DataManager's saved data.
 * Awake must run before any other class uses Instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Collections;

public class PlayerServerData : MonoBehaviour
{

    /// <summary>
    /// After Insert or RankParser runs, these share one list object with DataManager's saved lists.
    /// </summary>
    public List<ScoreRankInfo> ScoreRankInfoList { get; set; }
    public List<StarRankInfo> StarRankInfoList { get; set; }

    // 头名
    private const int headName = 50050;

    public static PlayerServerData Instance;

    public int score;       // 当前分数
    public int star;        // 当前星星
    public int topScore;

    public string uuid = string.Empty;
    public string uname = string.Empty;

    /// <summary>
    /// Stays 1 until GetInfo stores the server's uid.
    /// </summary>
    public int uid = 1;

    public JsonData JsonInfoObj;
    public JsonData JsonScoreObj;

    // The rank server; the setting RANK_SERVER_URL points it elsewhere.
    private string _url = System.Environment.GetEnvironmentVariable("RANK_SERVER_URL") ?? "http://203.0.113.10:80/Home/Index";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

        ScoreRankInfoList = new List<ScoreRankInfo>();
        StarRankInfoList = new List<StarRankInfo>();

        uuid = SystemInfo.deviceUniqueIdentifier;
        uname = DataManager.instance.dataAI.name;
        Debug.Log(uuid);

        star = DataManager.instance.dataAI.star;
        topScore = DataManager.instance.dataAI.topScore;

        // The name is percent-encoded so that any character can go in the query string.
        string msg = HttpData.GetInstance().UrlEncode(uname);
        StartCoroutine(GetInfo(_url + "/GetUid?uuid=" + uuid + "&uname=" + msg));
    }

    public void GetScoreRank(string url, Action<WWW> callback)
    {
        StartCoroutine(RankList(url, callback));
    }

    IEnumerator RankList(string url, Action<WWW> callback)
    {
        WWW www = new WWW(url);
        HttpData ScoreData = new HttpData();
        RankListPanel.instance.connectEvent(1);
        yield return www;
        callback(www);
    }

    public void GetStarRank( string url, Action<WWW> callback )
    {
        StartCoroutine(StarList(url, callback));
    }

    IEnumerator StarList(string url, Action<WWW> callback)
    {
        WWW www = new WWW(url);
        HttpData StarData = new HttpData();
        RankListPanel.instance.connectEvent(1);
        yield return www;
        callback(www);
    }

    public void GetPlayerRank(string url,Action<WWW> callback)
    {
        StartCoroutine(PlayerRank(url,callback));
    }

    /// <summary>
    /// Same as RankList, but leaves the rank panel alone.
    /// </summary>
    IEnumerator PlayerRank(string url, Action<WWW> callback)
        {
            WWW www = new WWW(url);
            HttpData playerData = new HttpData();
            yield return www;
            callback(www);
        }

    /// <summary>
    /// scoreInf is the score or the star count, depending on T; any other RankInfo type changes
    /// nothing.
    /// </summary>
    public void Insert<T>(int userId, int rankInf, string userName, int scoreInf) where T : RankInfo
    {
        if (typeof(T) == typeof(ScoreRankInfo))
        {
            // Working on the saved list itself keeps the indexes here and in dataAI.ScoreRankList
            // the same, which the renumbering loop relies on.
            ScoreRankInfoList = DataManager.instance.dataAI.ScoreRankList;
            ScoreRankInfo Info = ScoreRankInfo.GetUserInf(ScoreRankInfoList, userId);
            // A new player is appended; an existing one gets the new score and rank, and its name
            // is left unchanged.
            if (Info == null)
            {
                Info = new ScoreRankInfo(userId, rankInf, userName, scoreInf);
                Info.score = scoreInf;
                Info.rank = rankInf;
                ScoreRankInfoList.Add(Info);
            }
            else
            {
                Info.score = scoreInf;
                Info.rank = rankInf;
            }

        }
        else if (typeof(T) == typeof(StarRankInfo))
        {
            StarRankInfoList = DataManager.instance.dataAI.StarRankList;
            StarRankInfo Info = StarRankInfo.GetUserInf(StarRankInfoList, userId);
            if (Info == null)
            {
                Info = new StarRankInfo(userId, rankInf, userName, scoreInf);
                Info.star = scoreInf;
                Info.rank = rankInf;
                StarRankInfoList.Add(Info);
            }
            else
            {
                Info.star = scoreInf;
                Info.rank = rankInf;
            }
        }

        if (typeof(T) == typeof(ScoreRankInfo))
        {
            // The sort puts the highest score first, then each entry's rank becomes its position:
            // scores 90 and 70 plus the player's 80 become ranks 1, 2, 3, and the player's
            // scoreRank is set to 2.
            ScoreRankInfoList.Sort(ScoreRankInfo.SortDelegate);
            int sum = ScoreRankInfoList.Count;
            for (int i = 0; i < sum; i++)
            {
                if (ScoreRankInfoList[i].uid == userId)
                {
                    DataManager.instance.dataAI.scoreRank = i + 1;
                }
                DataManager.instance.dataAI.ScoreRankList[i].rank = i + 1;
            }
            DataManager.instance.dataAI.ScoreRankList = ScoreRankInfoList;
        }
        else if (typeof(T) == typeof(StarRankInfo))
        {
            StarRankInfoList.Sort(StarRankInfo.SortDelegate);
            int sum = StarRankInfoList.Count;
            for (int i = 0; i < sum; i++)
            {
                if (StarRankInfoList[i].uid == userId)
                {
                    DataManager.instance.dataAI.starRank = i + 1;
                }
                DataManager.instance.dataAI.StarRankList[i].rank = i + 1;
            }
            DataManager.instance.dataAI.StarRankList = StarRankInfoList;
        }

        if (typeof(T) == typeof(ScoreRankInfo))
        {
            // Trimming to 30 happens after the ranks are set, so a player placed 31st keeps
            // scoreRank 31 while the entry is dropped.
            if (ScoreRankInfoList.Count > 30)
            {
                ScoreRankInfoList.RemoveRange(30, ScoreRankInfoList.Count - 30);
            }
        }
        else if (typeof(T) == typeof(StarRankInfo))
        {
            if (StarRankInfoList.Count > 30)
            {
                StarRankInfoList.RemoveRange(30, StarRankInfoList.Count - 30);
            }
        }
	}

    /// <summary>
    /// Replaces the list for T with the entries of a JSON array. Missing keys leave uid, rank and
    /// value at 0 and the name empty; when an entry has both score and star, star wins. Ranks from
    /// the reply are then overwritten by position after a sort with the highest value first. Any
    /// exception ends the method quietly, leaving the entries read so far, unsorted.
    /// </summary>
    public void RankParser<T>(JsonData jsonData) where T : RankInfo
    {
        try
        {
            if (typeof(T) == typeof(ScoreRankInfo))
            {
                if (ScoreRankInfoList == null)
                {
                    ScoreRankInfoList = new List<ScoreRankInfo>();
                }

                // Cleared rather than recreated, so when DataManager holds this same list object,
                // its saved entries are emptied too.
                ScoreRankInfoList.Clear();
            }
            else if (typeof(T) == typeof(StarRankInfo))
            {
                if (StarRankInfoList == null)
                {
                    StarRankInfoList = new List<StarRankInfo>();
                }

                StarRankInfoList.Clear();
            }

            int sum = jsonData.Count;
            for (int i = 0; i < sum; i++)
            {
                int uid = 0;
                int topRank = 0;
                string name = string.Empty;
                int topScore = 0;
                // Each array element is read as a key/value object, and its values are converted
                // through strings.
                System.Collections.IDictionary dic = (System.Collections.IDictionary)jsonData[i];
                if (dic.Contains("uname"))
                {
                    name = dic["uname"].ToString();
                }
                if (dic.Contains("score"))
                {
                    topScore = int.Parse(dic["score"].ToString());
                }
                if (dic.Contains("star"))
                {
                    topScore = int.Parse(dic["star"].ToString());
                }
                if (dic.Contains("rank"))
                {
                    topRank = int.Parse(dic["rank"].ToString());
                }
                if (dic.Contains("uid"))
                {
                    uid = int.Parse(dic["uid"].ToString());
                }

                if (typeof(T) == typeof(ScoreRankInfo))
                {
                    ScoreRankInfo ScoreRank = new ScoreRankInfo(uid, topRank, name, topScore);
                    ScoreRankInfoList.Add(ScoreRank);
                    DataManager.instance.dataAI.ScoreRankList = ScoreRankInfoList;
                }
                else if (typeof(T) == typeof(StarRankInfo))
                {
                    StarRankInfo StarRank = new StarRankInfo(uid, topRank, name, topScore);
                    StarRankInfoList.Add(StarRank);
                    DataManager.instance.dataAI.StarRankList = StarRankInfoList;
                }

            }

            if (typeof(T) == typeof(ScoreRankInfo))
            {
                ScoreRankInfoList.Sort(ScoreRankInfo.SortDelegate);
                int num = ScoreRankInfoList.Count;
				for(int i=0;i<num;i++)
				{
                    DataManager.instance.dataAI.ScoreRankList[i].rank = i + 1;
				}
                DataManager.instance.dataAI.ScoreRankList = ScoreRankInfoList;
            }
            else if (typeof(T) == typeof(StarRankInfo))
            {
                StarRankInfoList.Sort(StarRankInfo.SortDelegate);
                int num = StarRankInfoList.Count;
                for (int i = 0; i < num; i++)
                {
                    DataManager.instance.dataAI.StarRankList[i].rank = i + 1;
                }
                DataManager.instance.dataAI.StarRankList = StarRankInfoList;
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Stores the uid from the reply. On the first registration, while m_headName is 0, it sets
    /// m_headName to headName plus uid, appends that number to the name and registers again with
    /// the new name. The repeat call finds m_headName set and stops.
    /// </summary>
    public IEnumerator GetInfo(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            JsonInfoObj = JsonMapper.ToObject(www.text);
            uid = int.Parse(JsonInfoObj["uid"].ToString());
            DataManager.instance.dataAI.uid = uid;
            if(DataManager.instance.dataAI.m_headName == 0)
            {
                DataManager.instance.dataAI.m_headName = headName + uid;
                DataManager.instance.dataAI.name += DataManager.instance.dataAI.m_headName.ToString();
                StartCoroutine(GetInfo(_url + "/GetUid?uuid=" + uuid + "&uname=" + HttpData.GetInstance().UrlEncode(DataManager.instance.dataAI.name)));
            }
        }
    }

    void Update()
    {
        // In the editor only, pressing N deletes the whole persistent data directory, including
        // gamedb.dat.
        if ((Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) && Input.GetKeyDown(KeyCode.N))
        {
            System.IO.Directory.Delete(Application.persistentDataPath, true);
        }
    }
}
