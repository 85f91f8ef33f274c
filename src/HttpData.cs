/*
 * Requests the score and star rankings and the player's own rank from the rank server. Each
 * request goes through PlayerServerData, whose coroutines call back into the private handlers
 * here. A handler parses the JSON reply, passes it to PlayerServerData to be sorted into
 * DataManager's saved lists, and asks RankListPanel to redraw; on failure it still redraws. The
 * player-rank handler merges the player into both local lists and saves, whether or not the
 * request worked. Also holds a percent encoder and coroutines that upload or download a file.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class HttpData
{

    private static HttpData instance;

    // The rank server; the setting RANK_SERVER_URL points it elsewhere.
    private string url = System.Environment.GetEnvironmentVariable("RANK_SERVER_URL") ?? "http://203.0.113.10:80/Home/Index";

    // 传递来的存档文件名称
    private string m_FileName = string.Empty;

    /// <summary>
    /// The last parsed replies from the ranking and player-rank requests.
    /// </summary>
    public LitJson.JsonData JsonRankObj;
    public LitJson.JsonData JsonStarObj;
    public LitJson.JsonData JsonPlayerRank;

    //上传文件的URL
    private string up_url = "http://score.example/Home/Index/Upload";
    private string down_url = "http://score.example/Home/Index/ArchiveGet?uid=";

    /// <summary>
    /// Creates the shared instance on first call; PlayerServerData uses it for UrlEncode.
    /// </summary>
    public static HttpData GetInstance()
    {
        if (instance == null)
        {
            instance = new HttpData();
        }
        return instance;
    }

    // 得到最大的分数排行
    public void GetHttpScore()
    {
        PlayerServerData.Instance.GetScoreRank(url + "/RankList", ScoreHttpData);
    }

    // 返回最大的分数排行
    private void ScoreHttpData(WWW www)
    {
        if (www.error != null)
        {
            Debug.Log("获取分数数据失败!!!");
            // connectEvent(-1) marks the failure before the list is drawn again with no new data
            // parsed.
            RankListPanel.instance.connectEvent(-1);
            RankListPanel.instance.createScoreList();
        }
        else
        {
            RankListPanel.instance.connectEvent(2);
            JsonRankObj = JsonMapper.ToObject(www.text);
            // Parsing must finish before createScoreList so the panel draws the newly sorted list;
            // scoreTime is stamped only after a successful reply.
            PlayerServerData.Instance.RankParser<ScoreRankInfo>(JsonRankObj);		// 格式化数据
            RankListPanel.instance.createScoreList();
            DataManager.instance.dataAI.scoreTime = System.DateTime.Now;
        }

    }

    // 得到最大的星星排行
    public void GetHttpStar()
    {
        PlayerServerData.Instance.GetStarRank(url + "/StarList", StarHttpData);
    }

    // 返回最大的星星排行
    private void StarHttpData(WWW www)
    {
        if (www.error != null)
        {
            Debug.Log("获取星星数据失败!!!");
            RankListPanel.instance.connectEvent(-1);
            RankListPanel.instance.createStarList();
        }
        else
        {
            RankListPanel.instance.connectEvent(2);
            JsonStarObj = JsonMapper.ToObject(www.text);
            Debug.Log("JsonStarObj:" + JsonStarObj.Count);
            PlayerServerData.Instance.RankParser<StarRankInfo>(JsonStarObj);
            RankListPanel.instance.createStarList();
            DataManager.instance.dataAI.starTime = System.DateTime.Now;
        }
    }

    public void GetHttpPlayerRank()
    {
        // Sends the uid with topScore and star from saved data; the reply is read for the fields
        // rank and rank_star.
        string scoreURL = url + "/Update?uid=" + DataManager.instance.uid + "&score=" + DataManager.instance.dataAI.topScore + "&star=" + DataManager.instance.dataAI.star;
        PlayerServerData.Instance.GetPlayerRank(scoreURL, HttpPlayerRank);
    }

    private void HttpPlayerRank(WWW www)
    {
        if (www.error != null)
        {
            // With no reply, the player is merged into both local lists with the ranks already
            // stored, so the lists still contain the player.
            PlayerServerData.Instance.Insert<ScoreRankInfo>(DataManager.instance.dataAI.uid, DataManager.instance.dataAI.scoreRank, DataManager.instance.dataAI.name, DataManager.instance.dataAI.score);
            PlayerServerData.Instance.Insert<StarRankInfo>(DataManager.instance.dataAI.uid, DataManager.instance.dataAI.starRank, DataManager.instance.dataAI.name, DataManager.instance.dataAI.star);
            DataManager.instance.SaveData();
        }
        else
        {
            JsonPlayerRank = JsonMapper.ToObject(www.text);
            // Server ranks replace the stored ones before the merge, though Insert then renumbers
            // them by position in the local list.
            DataManager.instance.dataAI.scoreRank = ((int)JsonPlayerRank["rank"]);
            DataManager.instance.dataAI.starRank = ((int)JsonPlayerRank["rank_star"]);
            PlayerServerData.Instance.Insert<ScoreRankInfo>(DataManager.instance.dataAI.uid, DataManager.instance.dataAI.scoreRank, DataManager.instance.dataAI.name, DataManager.instance.dataAI.score);
            PlayerServerData.Instance.Insert<StarRankInfo>(DataManager.instance.dataAI.uid, DataManager.instance.dataAI.starRank, DataManager.instance.dataAI.name, DataManager.instance.dataAI.star);
            DataManager.instance.SaveData();
        }
    }

    /// <summary>
    /// Percent-encodes every UTF-8 byte, letters and digits too, in lowercase hex: "A" becomes
    /// "%41" and "é" becomes "%c3%a9".
    /// </summary>
    public string UrlEncode(string str)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str);
        for (int i = 0; i < byStr.Length; i++)
        {
            sb.Append(@"%" + byStr[i].ToString("x2"));
        }

        return (sb.ToString());
    }

    //上传文件
    IEnumerator UploadFileCo(string localFileName, string uploadURL, int uid, int version)
    {
        WWW localFile = new WWW("file:///" + localFileName);

        yield return localFile;
        if (localFile.error == null)
        {
            WWWForm postForm = new WWWForm();
            postForm.AddField("enctype", "multipart/form-data");
            postForm.AddField("version", version.ToString());
            postForm.AddField("uid", uid.ToString());
            postForm.AddBinaryData("theFile", localFile.bytes, localFileName, "text/plain");
            WWW upload = new WWW(uploadURL, postForm);
            yield return upload;
            if (upload.error == null)
            {
            }
        }
        else
        {
            Debug.Log("加载本地文件失败!" + localFile.error);
        }
    }

    private void UploadFile(string localFileName, string uploadURL, int uid)
    {
    }

    //下载文件
    IEnumerator DownloadFile(string url)
    {
        WWW www = new WWW(url);

        Debug.Log("正在下载文件...");
        yield return www;

        if (www.error == null)
        {
            Debug.Log("下载文件成功!");
            string fileName = Application.dataPath + "/test/test.dat";
            System.IO.File.WriteAllBytes(fileName,www.bytes);
        }
    }

}
