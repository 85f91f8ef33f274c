/*
 * A singleton that calls TempNeConfig.loadFromLocal and then keeps TempNeConfig.config.TempNeAttr
 * as attrList. The load runs before that read.
 */
using UnityEngine;
using Schemas;

public class TempNeManager {

	public TempNeConfigTempNeAttr[] attrList;

	private static TempNeManager _instance;
	
	public static TempNeManager instance
	{
		get
		{
			if(_instance == null){
				_instance = new TempNeManager();
			}
			return _instance;
		}
	}


	public TempNeManager()
	{
		init();
	}

	private void init()
	{
		TempNeConfig.loadFromLocal();

		attrList = TempNeConfig.config.TempNeAttr;
	}

}
