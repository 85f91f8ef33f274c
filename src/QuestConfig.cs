/// <summary>
/// Level quests (by difficulty type 0, 1, 2) and daily tasks from dat/QuestConfig.xml.
/// </summary>
public static class QuestConfig
{
	public static Schemas.QuestConfig config;

	/// <summary>
	/// Reads dat/QuestConfig.xml; calling it again reloads it.
	/// </summary>
	public static void loadFromLocal()
	{
		config = Config.loadLocalXml<Schemas.QuestConfig>("/dat/QuestConfig.xml");
	}

	/// <summary>
	/// The quests of one difficulty type in file order; a saved quest keeps its index into this
	/// array. Empty when the type has none.
	/// </summary>
	public static Schemas.QuestConfigQusetAttrQuest_level[] findAttrBydifficult_type(int difficult_type)
	{
		if (config == null)
		{
			loadFromLocal();
		}
		return System.Array.FindAll(config.QusetAttr.Quest_level, delegate(Schemas.QuestConfigQusetAttrQuest_level obj) {
			return obj.difficult_type == difficult_type;
		});
	}

	public static Schemas.QuestConfigQusetAttrQuest_day getQuestDayAll()
	{
		if (config == null)
		{
			loadFromLocal();
		}
		return config.QusetAttr.Quest_day;
	}
}
