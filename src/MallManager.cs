/*
 * Loads the mall config once, when instance is first read, and stores references to its star,
 * diamond and item entry arrays in public fields.
 */
using UnityEngine;
using Schemas;

public class MallManager
{
	public MallConfigMallAttrStar[] mallStarList;
	public MallConfigMallAttrDiamond[] mallDiamondList;
	public MallConfigMallAttrItem[] mallItemList;
	
	static MallManager _instance;

	public MallManager ()
	{
		init ();
	}

	public static MallManager instance {
		get {
			if (_instance == null) {
				_instance = new MallManager ();
			}
			return _instance;
		}
	}

	private void init ()
	{
		MallConfig.loadFromLocal ();
		mallStarList = MallConfig.config.MallAttr.Star;
		mallDiamondList = MallConfig.config.MallAttr.Diamond;
		mallItemList = MallConfig.config.MallAttr.Item;
	}
}
