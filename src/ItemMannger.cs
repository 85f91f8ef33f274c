/*
 * Lazily created holder for the item config, loaded from local storage into itemList on
 * construction, plus fixed item ids 0 to 10 exposed as read-only properties.
 */
using Schemas;

/// <summary>
/// 管理游戏中道具的配置数据
/// </summary>
public class ItemMannger
{
	public Schemas.ItemConfigItem[] itemList;

	private static ItemMannger _instance;

	public ItemMannger()
	{
		init ();
	}

	public int xiaozhiItem_constId{ get{return 0;} }
	public int wangdaoItem_constId{ get{return 1;} }
	public int lianggeItem_constId{ get{return 2;} }
	public int laoguoItem_constId{ get{return 3;} }
	public int xiaotianItem_constId{ get{return 4;} }
	public int jiaoshouItem_constId{ get{return 5;} }

	/// <summary>
	/// Ids 6, 7 and 8 are the ones OnAchieveUseItemUpdate accepts, and 6 is the offset DataManager
	/// subtracts to index the three-slot toolAutoList.
	/// </summary>
	public int fashiqiItem_constId{ get{return 6;} }
	public int naeBroadItem_constId{ get{return 7;} }
	public int starlessItem_constId{ get{return 8;} }
	public int starsItem_constId{ get{return 9;} }
	public int drawPenItem_constId{ get{return 10;} }

	public static ItemMannger instance
	{
		get 
		{
			if (_instance == null)
			{
				_instance = new ItemMannger ();
			}
			
			return _instance;
		}
	}
	
	private void init()
	{
		ItemConfig.loadFromLocal ();

		itemList = ItemConfig.config.item;
	}
}
