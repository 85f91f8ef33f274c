using UnityEngine;
using System.Collections;

public class TaskContent : MonoBehaviour
{
    private GameObject[] m_gbMovingItem = new GameObject[3];
    private Transform m_tfList;
    private string m_strTaskItem = "PanTaskItem";
    public float f_itemSpace = 104;

    private UILabel curLevel;
    private UILabel nextLevel;
    private UISlider ExpSlider;
    private Transform delTran;

    float scalePersen = 0;
    float curExp;
    public bool isClearPagePanel = false;

    IEnumerator Start()
    {
        // Waits one frame before looking up children, so the prefab hierarchy is in place when
        // Find runs.
        yield return 0;

        curLevel = transform.Find("SprOther/SprCurLv/LabCurLv").GetComponent<UILabel>();
        nextLevel = transform.Find("SprOther/SprNextLv/LabNextLv").GetComponent<UILabel>();
        ExpSlider = transform.Find("SprOther/BarExp").GetComponent<UISlider>();

		for(int i = 0 ; i < 3 ; i++)
		{
			createTaskItem(i);
		}

        updateExpSlider();
    }

    void updateExpSlider()
    {
        int cur = DataManager.instance.dataAI.NE_DB;
        int next = 0;
        // Walks the level table for the first entry past index 0 whose next total is above NE. If
        // none matches, the last pass takes the max branch and the bar is shown as full.
        for (int i = 0; i < FixedNeManager.instance.attrList.Length; i++)
        {
            //单次钻石未达到最大值
            if (i + 1 < FixedNeManager.instance.attrList.Length)
            {
                //单次钻石累计值小于下一级数量值
                if (DataManager.instance.dataAI.NE < FixedNeManager.instance.attrList[(i + 1)].total && 0 != i)
                {
                    cur = FixedNeManager.instance.attrList[i].level;
                    next = cur + 1;
                    // Progress is NE minus this level's total, divided by the span to the next level's
                    // total. For example, NE 150, this total 100 and next total 200 give 0.5.
                    curExp = (DataManager.instance.dataAI.NE - FixedNeManager.instance.attrList[cur].total) / (float)(FixedNeManager.instance.attrList[next].total - FixedNeManager.instance.attrList[cur].total);
                    break;
                }
            }
            else
            {
                cur = DataManager.instance.dataAI.NE_DB_max;
                next = cur;
                curExp = 1;
            }
        }

        curLevel.text = "×" + cur;
        nextLevel.text = "×" + next;
        // The bar is reset to 0 and then animated up, so every refresh replays the fill from
        // empty.
        ExpSlider.value = 0;
        StartCoroutine("expSliderUp");
    }

    IEnumerator expSliderUp()
    {
        // Adds 0.01 about every 0.01 s by starting a fresh coroutine each step. A full bar takes
        // about 100 steps, so roughly one second plus frame time.
        yield return new WaitForSeconds(0.01f);
        if (ExpSlider.value < curExp)
        {
            ExpSlider.value += 0.01f;
            StartCoroutine(expSliderUp());
        }
        else
        {
            StopCoroutine("expSliderUp");
        }
    }

    private void createTaskItem(int n_index, int type = 0, int n_delayTime = 0)
    {
        // Every call overwrites the shared m_tfList; the item is parented under its own slot's Scale.
        m_tfList = transform.Find("PanTaskList/Scale" + n_index);

        UISprite panelsprite = transform.Find("ScaleView").GetComponent<UISprite>();
        UISprite Scale = transform.Find("PanTaskList/Scale" + n_index).GetComponent<UISprite>();
        // The callback runs only once the prefab has loaded, so any state it reads, such as
        // n_index and type, is captured per call.
        ResourceHelper.Instantiate(m_strTaskItem, "Panel/" + m_strTaskItem, delegate(string name, UnityEngine.Object obj)
        {
			GameObject gb = Instantiate(obj) as GameObject;
			gb.transform.name = m_strTaskItem + n_index;
			gb.transform.parent = Scale.transform;

			// This is the world position read before the reparented item's local position is set.
			// The tween targets are built from it.
			Vector3 localPos = gb.transform.position;

         
				gb.GetComponent<UISprite>().SetDimensions((int)(Mathf.Abs(Scale.drawingDimensions.x) + Scale.drawingDimensions.z), (int)(Mathf.Abs(Scale.drawingDimensions.y) + Scale.drawingDimensions.w));

				gb.transform.localScale = Vector3.one;
				gb.transform.localPosition = localPos;

            if (isClearPagePanel)
            {
                UISprite SprClearBg = gb.transform.Find("SprBg").GetComponent<UISprite>();
                SprClearBg.gameObject.SetActive(false);
            }

            //将生成的任务item移动到合适的位置
			if (type == 1)
			{
				localPos.x = localPos.x + 500;
			}

			// Buttons stay disabled until the slide-in tween calls comeFinished, which blocks
			// double skips while items are moving.
			setAllItemBtnEnabled(false);
			UISprite SprTaskIcon = gb.transform.Find("SprTaskIcon").GetComponent<UISprite>();
			UISprite SprBg = gb.transform.Find("SprBg").GetComponent<UISprite>();
			UIButton BtnNext = gb.transform.Find("BtnNext").GetComponent<UIButton>();
			UILabel DiamondLabel = BtnNext.transform.FindChild("Label").GetComponent<UILabel>();
			DiamondLabel.text = "×" + QuestManager.instance.questLevelList[n_index].xmlConfigData.diamond;

			if (n_index == 2)
			{
				SprTaskIcon.spriteName = "mission3";
				EventDelegate.Add(BtnNext.onClick, OnThridNextBtnCallBack);
			}

			else if (n_index == 1)
			{
				SprTaskIcon.spriteName = "mission2";
				EventDelegate.Add(BtnNext.onClick, OnSecondNextBtnCallBack);
			}

			else
			{
				EventDelegate.Add(BtnNext.onClick, OnFirstNextBtnCallBack);
			}

			UILabel LabTask = gb.transform.Find("LabTask").GetComponent<UILabel>();
			LabTask.text = QuestManager.instance.questLevelList[n_index].xmlConfigData.explain;

			TweenPosition tp = gb.transform.GetComponent<TweenPosition>();
			// Undoes the earlier +500, so for type 1 the net offset is only in tp.from. That
			// starts 400 to the right, against 300 for the first layout.
			if(type == 1)
			{
				localPos.x = localPos.x - 500;
			}

			if(type == 1)
			{
				tp.from.x = localPos.x + 400;
			}
			else
			{
				tp.from.x = localPos.x + 300;
			}

			tp.from.y = localPos.y;
			tp.to.x = localPos.x;
			tp.to.y = localPos.y;
			tp.enabled = true;
			tp.duration = 1f;
			if (0 < n_delayTime) 
			{
				tp.delay = n_delayTime;
			}
			tp.AddOnFinished (comeFinished);

			bool isFinished = QuestManager.instance.questLevelList[n_index].is_completed;
			print("finish=" + QuestManager.instance.questLevelList[n_index].is_completed);
			if (true == isFinished  ) 
			{
				Transform btnNext = gb.transform.Find("BtnNext");
				btnNext.gameObject.SetActive( false );

				SprBg.spriteName = "frame_onFinish";

				Transform taskStage = gb.transform.Find("SprTaskStage");
				taskStage.gameObject.SetActive(true);

				// An item that is already complete is replaced once its slide-in finishes, so
				// finished quests get cycled automatically.
				if (n_index == 2)
                    tp.AddOnFinished(OnThridFinishedCallBack);
                else if (n_index == 1)
                    tp.AddOnFinished(OnSecondFinishedCallBack);
                else
                    tp.AddOnFinished(OnFirstFinishedCallBack);
			}
			else
			{
                Transform SprSmallNike = gb.transform.Find("SprSmallNike");
                SprSmallNike.gameObject.SetActive(false);
                Transform taskStage = gb.transform.Find("SprTaskStage");
				taskStage.gameObject.SetActive(false);
			}
        }, true, false);
    }

    private void comeFinished()
    {
		setAllItemBtnEnabled(true);
    }

    /// <summary>
    /// Returns true when an item exists in the slot and has been sent off to the left. It is
    /// destroyed later, once its tween finishes.
    /// </summary>
    private bool onHaveSameNameItem(int n_index, int n_delayTime = 0)
    {
        string taskItemName = m_strTaskItem + n_index;
        Transform task_item = transform.Find("PanTaskList/Scale" + n_index + "/" + taskItemName);
		delTran = task_item;
        if (null != task_item)
        {
            // 这里需要改名称，防止下面由于物体被删除，但是还没有被Destroy前，这个UITable的Reposition不知道被删除了
            task_item.name = "pantemp";
            UIButton BtnNext = task_item.Find("BtnNext").GetComponent<UIButton>();
            BtnNext.enabled = false;
            setAllItemBtnEnabled(false);
            TweenPosition tp = task_item.GetComponent<TweenPosition>();
            tp.from = new Vector2(0, tp.from.y);
            tp.to = new Vector2(-900, tp.from.y);
            tp.enabled = true;
            tp.duration = 1f;
            if (0 < n_delayTime)
            {
                tp.delay = n_delayTime;
            }
            // Resetting makes the tween replay from x=0 toward -900 even if it has run before.
            tp.ResetToBeginning();
            tp.RemoveOnFinished(new EventDelegate(comeFinished));

            // Only one outgoing item is tracked per slot. A leftover from an earlier skip is
            // destroyed now, so it is not orphaned.
            if (null != m_gbMovingItem[n_index])
            {
                Object.Destroy(m_gbMovingItem[n_index]);
                m_gbMovingItem[n_index] = null;
            }
            m_gbMovingItem[n_index] = task_item.gameObject;

			if (n_index == 2)
                tp.AddOnFinished(OnDeleteThirdItem);
            else if (n_index == 1)
                tp.AddOnFinished(OnDeleteSecondItem);
            else
                tp.AddOnFinished(OnDeleteFirstItem);
            return true;
        }
        return false;
    }

    private void onItemLeftMoveFinished(int n_index)
    {
        if (null != m_gbMovingItem[n_index])
        {
            Object.Destroy(m_gbMovingItem[n_index]);
            m_gbMovingItem[n_index] = null;
        }
        setAllItemBtnEnabled(true);
    }

    private void setAllItemBtnEnabled(bool b_enabled)
    {
        // m_tfList is set only by createTaskItem, so calls made before the first item exists do
        // nothing.
        if (null != m_tfList)
        {
            for (int i = 0; i < 3; i++)
            {
                string taskItemName = m_strTaskItem + i;
                Transform task_item = transform.Find("PanTaskList/Scale" + i + "/" + taskItemName);
                if (task_item != null)
                {
                    UIButton BtnNext = task_item.Find("BtnNext").GetComponent<UIButton>();
                    BtnNext.enabled = b_enabled;
                }
            }
        }
    }

    private void onNextBtnCallBack(int n_index)
    {
        Sound.getInstance().Play("voice_click", 1, false, true);
        // Diamonds are deducted first. The slot is replaced and saved only if the deduction
        // succeeds.
        if (MoneyPanel.instance.updateUIMoney(DataManager.MoneyType.diamond, QuestManager.instance.questLevelList[n_index].xmlConfigData.diamond * -1, string.Empty))
        {
            // The order matters: the old item is renamed and sent away before the quest list
            // updates and the new item is created under the same name.
            onHaveSameNameItem(n_index);
            QuestManager.instance.updateQuestList(n_index);
            createTaskItem(n_index, 1);
            DataManager.instance.SaveData();
        }
        else
        {
            Debug.Log("跳过任务所需钻石不足!");
        }

    }
    private void OnFirstNextBtnCallBack()
    {
        onNextBtnCallBack(0);
    }
    private void OnSecondNextBtnCallBack()
    {
        onNextBtnCallBack(1);
    }
    private void OnThridNextBtnCallBack()
    {
        onNextBtnCallBack(2);
    }

    //任务完成
    private void onFinishedCallBack(int n_index)
    {
        // This is checked again because the quest list may have changed between the tween starting
        // and finishing.
        if (true == QuestManager.instance.questLevelList[n_index].is_completed)
        {
            onHaveSameNameItem(n_index);
            QuestManager.instance.updateQuestList(n_index);
           createTaskItem(n_index, 1);
            DataManager.instance.SaveData();
        }
    }
    private void OnFirstFinishedCallBack()
    {
        onFinishedCallBack(0);
    }
    private void OnSecondFinishedCallBack()
    {
        onFinishedCallBack(1);
    }
    private void OnThridFinishedCallBack()
    {
        onFinishedCallBack(2);
    }

    private void OnDeleteFirstItem()
    {
        onItemLeftMoveFinished(0);
    }
    private void OnDeleteSecondItem()
    {
        onItemLeftMoveFinished(1);
    }
    private void OnDeleteThirdItem()
    {
        onItemLeftMoveFinished(2);
    }
}
