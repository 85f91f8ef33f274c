/*
 * Holds an item id and a time, read from JSON or set to now; a time string that fails to parse
 * leaves DateTime.MinValue.
 */
using UnityEngine;
using LitJson;

public class ItemAI : MonoBehaviour
{

	public int item_id;
	public System.DateTime time;

	public void initData(JsonData ob)
	{
		item_id = (int)ob ["item_id"];
		System.DateTime.TryParse ((string)ob ["time"], out time);
	}

	public void setData(int id){
		item_id = id;
		time = System.DateTime.Now;
	}
	
}
