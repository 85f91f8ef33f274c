/*
 * Test buttons that write DataManager's player data as JSON to data.txt in the persistent data
 * path, read it back, and add each step to a label.
 */
using UnityEngine;
using LitJson;
public class JsonUtilTest : MonoBehaviour {
	JsonData jsonObject;
	
	/// 用来测试写文件操作
	[SerializeField]
	private UILabel text;
	// 字符串
	string data;
	// Use this for initialization
	void Start ()
	{
		GameDataManager.getInstance().gameData.code = string.Empty;
		GameDataManager.getInstance().gameData.code = "aaaa";
		Debug.Log("解密="+GameDataManager.getInstance().gameData.code);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	// 按下写文件
	public void btnWrite()
	{
		Debug.Log("按下写文件");
		textFu("按下写文件");
		string dataJson2 = JsonMapper.ToJson(DataManager.instance.dataAI);
		print (dataJson2);

		textFu("object转成JSON字符="+dataJson2);
		// Deleted first because WriteFile appends to an existing file.
		FileControl.DeleteFile(Application.persistentDataPath,"data.txt");
		FileControl.WriteFile(Application.persistentDataPath,"data.txt",dataJson2);	
	}

	public void btnRead()
	{
		Debug.Log("按下读文件");
		textFu("按下读文件");
		
		data=FileControl.ReadFile(Application.persistentDataPath,"data.txt");
		textFu("读文件里面的JSON字符"+data);
		
		// data is null here when the file could not be opened.
		jsonObject=JsonMapper.ToObject(data);
		Debug.Log(jsonObject["id"]);
		textFu("读出ID="+jsonObject["id"]);
	}

	void textFu(string str)
	{
		text.text += str + "\n";
	}
}
