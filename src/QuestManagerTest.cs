/*
 * A MonoBehaviour that logs every level quest's completion flag once at Start and again every
 * frame. Reading QuestManager.instance here creates the singleton, and runs its init, if nothing
 * has yet.
 */
using UnityEngine;

public class QuestManagerTest : MonoBehaviour {

	// Use this for initialization
	void Start () {

        


        for (int i = 0; i < QuestManager.instance.questLevelList.Count; i++)
        {

            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>任务是否完成:" + QuestManager.instance.questLevelList[i].is_completed);

            if (QuestManager.instance.questLevelList[i].is_completed == true)
            {
                Debug.Log("<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<有完成的任务>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            }

        }

	}
	
	// Update is called once per frame
	void Update () {

        // This runs every frame, so the logging scales with list size; three quests at 60 frames a
        // second give 180 lines a second, plus one per completed quest.
        for (int i = 0; i < QuestManager.instance.questLevelList.Count; i++)
        {

            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>任务是否完成:" + QuestManager.instance.questLevelList[i].is_completed);


            if (QuestManager.instance.questLevelList[i].is_completed == true)
            {
                Debug.Log("<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<有完成的任务>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            }

        }
		
	}
}
