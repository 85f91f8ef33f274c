using UnityEngine;
using System.Collections;
/// <summary>
/// 启动开始画面出现
/// </summary>
public class StartPanel : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	    StartCoroutine("DestoryStarPanel");
	}

    /// <summary>
    /// 下一帧判读UI是否加载成功
    /// </summary>
    /// <returns></returns>
    private
        IEnumerator DestoryStarPanel()
    {
        // Waits one frame per check. This object is destroyed only once CharacterListPanel exists
        // and keeps polling every frame until then.
        yield return 0;

        if (GameObject.Find("CharacterListPanel"))
        {
            Destroy(gameObject);
        }
        else
        {
            StartCoroutine("DestoryStarPanel");
        }
    }
}
