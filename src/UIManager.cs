/*
 * Keeps a name-to-object registry of UI panels under one container and opens or closes panels by
 * name. Panels not yet registered are loaded through ResourceHelper, added to the registry and
 * then activated. Closing a panel that is not persistent unloads its textures and destroys it, so
 * the next open loads it again. A separate stack holds pushed panels: pushing hides a panel and
 * takes it out of the registry, and popping puts it back. Update opens any panel queued by
 * activePanelAsync.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
    public GameObject container;
    //所有panel
    public GameObject[] panels;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so getInstance returns null outside that window.
    /// </summary>
    protected static UIManager instance = null;
    //字典[UI的名字，UI窗口的引用] panelsByName
    protected Dictionary<string, GameObject> panelsByName = new Dictionary<string, GameObject>();

    //UI窗口栈
    protected Stack<GameObject> panelsStack = new Stack<GameObject>();

    /// <summary>
    /// Name queued by activePanelAsync. Update consumes it within one frame.
    /// </summary>
    public string asyncPanel = string.Empty;
    public int depth = 1;
    void Start()
    {
        foreach (var v in panels)
        {
            //添加到字典
            panelsByName.Add(v.name, v);
            var pb = v.GetComponent<PanelBase>();
            if (pb != null)
                pb.activePanel();
        }
        // Fits the UI to narrow screens. When width/height is at most 2/3, the container is scaled
        // by aspect / (2/3). For example, 720x1440 gives sw 0.889 and sh 0.667, so the scale is
        // 0.5 / 0.6667 = 0.75. A 768x1024 screen gives sw < sh and is left at its current scale.
        var sw = 640.0f / Screen.width;
        var sh = 960.0f / Screen.height;

        if (!(sw < sh))
        {
            var tchange_scale = 0.666666666666f;
            var tscale = (float)Screen.width / (float)Screen.height;
            container.transform.localScale = Vector3.one * tscale / tchange_scale;
        }
    }


    public static UIManager getInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {
        //检测是否有异步需要加载的ui窗口
        //如果有，activePanel带参，实现动态加载
        if (!string.IsNullOrEmpty(asyncPanel))
        {
            UIManager.getInstance().activePanel(this.asyncPanel, true);
            asyncPanel = string.Empty;
        }
        // Asks ResourceLoader to load everything on every frame.
        ResourceLoader.getInstance().loadAll();
    }


    //激活指定名称的UI窗口，同时可以设置是否隐藏其他窗口，是否缓存
    public void activePanel(string ui, bool act, bool effect = false, bool isResetPanelDepth = true)
    {
        if (act)
        {
            if (!panelsByName.ContainsKey(ui))
            {
                //如果是首次打开窗口，加载并实例化
                initPanel(ui, act, effect, isResetPanelDepth);
            }
            else
            {
                //如果不是首次打开窗口，activePanel显示该窗口
                //还需要刷新窗口上的数据
                var active = panelsByName[ui].activeSelf;
                // The earlier active state decides whether the PanelBase hook runs, so reopening a
                // panel that is already visible does not run activePanel twice.
                panelsByName[ui].SetActive(act);
                var panel = panelsByName[ui].GetComponent<UIPanel>();
                if (panel != null)
                {
                }
                if (!active && panelsByName[ui].GetComponent<PanelBase>() != null)
                    panelsByName[ui].GetComponent<PanelBase>().activePanel();
                if (isResetPanelDepth)
                    resetPanelDepth(panelsByName[ui]);
            }
        }
        else
        {
            // Closing a name that is not registered does nothing.
            if (!panelsByName.ContainsKey(ui))
                return;

            //1.不显示窗口
            panelsByName[ui].SetActive(act);
            var pb = panelsByName[ui].GetComponent<PanelBase>();
            if (pb != null)
            {
                panelsByName[ui].GetComponent<PanelBase>().deactivePanel();
                // Non-persistent panels are destroyed by cleanNgui and removed from the registry,
                // so a later activePanel goes through initPanel again.
                if (!pb.isPersisten)
                {
                    cleanNgui(panelsByName[ui].transform);
                    //2.从字典中移除掉
                    panelsByName.Remove(ui);
                }
            }
        }
    }

    #region 模型化的UI窗口的管理逻辑
    /**
     * 模型化的UI窗口的管理逻辑可以分为两种方式：
     *  一种是采用栈的形式管理窗口，从打开到关闭，一个窗口PUSH到栈里一次，然后POP一次
     *  这种管理方式，关闭窗口的时候一定会销毁窗口本身。
     * 另外一种，是逻辑上的模型化，窗口模型之间相互独立，不会把窗口push到栈里，两个窗口之间的突出显示和隐藏采用
     * 最原始的逻辑（放在一起，谁在上层就显示谁，但关闭的时候最好使用缓存数据或者延迟刷新缓存数据）
    */
    public void initPanel(string ui, bool act, bool effect = false, bool isResetPanelDepth = true)
    {
        //根据名称打开UI，ResourceManager的资源加载方式
        ResourceHelper.Instantiate(ui, "Panel/" + ui, (name, obj) =>
        {
            //加载的是prefab，所以实例化
            var go = Instantiate(obj) as GameObject;
            // The prefab's local position is saved before reparenting and restored afterwards, and
            // the scale is reset to one under the container.
            Vector3 pos = go.transform.localPosition;
            go.transform.name = ui;
            go.transform.parent = container.transform;
            go.transform.localPosition = pos;
            go.transform.localScale = Vector3.one;

            var panelAnchor = go.GetComponent<UIAnchor>();
            if (panelAnchor != null)
                panelAnchor.container = container;

            if (effect)
            {
                var ta = go.AddComponent<TweenAlpha>();
                ta.from = 0.0f;
                ta.to = 1.0f;
                ta.duration = 0.6f;
                ta.ResetToBeginning();
                ta.enabled = true;
            }
            //添加字典
            panelsByName.Add(ui, go);
            activePanel(ui, act, effect, isResetPanelDepth);
            if (panelsByName[ui].GetComponent<PanelBase>() != null)
                //额外刷新一次，确认无误
                panelsByName[ui].GetComponent<PanelBase>().activePanel();

        }, false, true);
    }

    /// <summary>
    /// Gives the parent depth new_depth * 50 and each found panel that base plus its index. For
    /// example, new_depth 3 gives 150, 151, 152 and so on. Keeping fewer than 50 nested panels
    /// prevents overlap with the next band.
    /// </summary>
    public void resetPanelDepth(UIPanel parent, int new_depth)
    {
        var panels = parent.GetComponentsInChildren<UIPanel>();
        for (int i = 0; i < panels.Length; i++)
        {
            var diff_depth = panels[i].depth - parent.depth;
            panels[i].depth = new_depth * 50 + i;
        }
        parent.depth = new_depth * 50;
    }
    public void resetPanelDepth(GameObject ui)
    {
        NGUITools.BringForward(ui);
    }

    //异步激活指定名称的UI窗口，不附带参数，不设置是否缓存（因为是还未动态加载的窗口）
    public void activePanelAsync(string panel)
    {
        this.asyncPanel = panel;
    }


    //到达一个新的窗口，需要保存上一个窗口的状态，并且隐藏
    public bool pushPanel(string ui)
    {
        if (!panelsByName.ContainsKey(ui))
            return false;

        //2.将当前窗口PANLE加到窗口栈里面
        var panel = panelsByName[ui];

        //1.隐藏当前窗口
        panel.SetActive(false);
        // The panel must have a PanelBase. Removing it from the registry means that opening the
        // same name while it is stacked creates a new instance.
        panel.GetComponent<PanelBase>().onPush();

        panelsStack.Push(panel);
        panelsByName.Remove(ui);
        return true;
    }

    public void addLoading()
    {
        activePanel("LoadingUIPanel", true,false,true);
    }

    public void removeLoading()
    {
        activePanel("LoadingUIPanel", false,false,true);
    }


    //销毁唯一性的UI窗口，保留一个最近的UI窗口
    public void popPanel()
    {
        // Popping an empty stack does nothing.
        if (panelsStack.Count == 0) return;//最后一个了，则不会销毁
        //1.从栈中弹出最上层的PANEL

        var panel = panelsStack.Peek();
        string panelName = panel.transform.name;

        //2.显示当前最上层的PANEL


        if (!panelsByName.ContainsKey(panelName))
        {
            panel.SetActive(true);
            panel.GetComponent<PanelBase>().onPop();
            panelsByName.Add(panelName, panel);
        }

        panelsStack.Pop();
    }

    //弹出所有栈内的UI并销毁
    public void popAllPanelsAndDestroy()
    {
        if (panelsStack.Count == 0) return;//最后一个了，则不会销毁
        //1.从栈中弹出最上层的PANEL

        var panels = panelsStack.ToArray();
        foreach (var v in panels)
        {
            v.GetComponent<PanelBase>().deactivePanel();
            GameObject.Destroy(v);
        }
        panelsStack.Clear();
    }
    #endregion

    //检查窗口是否处于激活状态
    public bool isPanelActive(string ui)
    {
        if (!panelsByName.ContainsKey(ui))
            return false;
        return panelsByName[ui].activeSelf;
    }

    //deactive receive屏蔽点击的窗口
    public void deactiveAllModelPanel()
    {
        // The model panels are collected first because activePanel(…, false) can remove entries
        // from panelsByName, and removing entries while enumerating the dictionary would fail.
        List<GameObject> tmp = new List<GameObject>();
        foreach (var v in panelsByName.Values)
        {
            if (v != null)
            {
                var pb = v.GetComponent<PanelBase>();
                if (pb != null && pb.isModel)
                    tmp.Add(v);
            }
        }
        foreach (var v in tmp)
        {
            activePanel(v.transform.name, false);
        }
    }

    public bool hasModelPanel()
    {
        foreach (var v in panelsByName.Values)
        {
            if (v != null)
            {
                var pb = v.GetComponent<PanelBase>();
                if (pb != null && pb.isModel)
                    return true;
            }
        }

        return false;
    }

    void OnDestroy()
    {
        // Every registered PanelBase is deactivated before the registry is cleared and this
        // manager's own hierarchy is unloaded and destroyed.
        foreach (var v in panelsByName.Values)
        {
            if (v != null)
            {
                var pb = v.GetComponent<PanelBase>();
                if (pb != null)
                    pb.deactivePanel();
            }
        }
        panelsByName.Clear();
        cleanNgui(this.transform);
        instance = null;
    }
    public static void cleanNgui(Transform root)
    {
        // Unloads the main texture of every sprite, label and texture widget under root, then
        // destroys root itself. Callers therefore lose the object as well as its textures.
        var _sprs = root.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < _sprs.Length; i++)
        {
            Resources.UnloadAsset(_sprs[i].mainTexture);
        }
        var _labels = root.GetComponentsInChildren<UILabel>();
        for (int i = 0; i < _labels.Length; i++)
        {
            Resources.UnloadAsset(_labels[i].mainTexture);
        }
        var _texs = root.GetComponentsInChildren<UITexture>();
        for (int i = 0; i < _texs.Length; i++)
        {
            Resources.UnloadAsset(_texs[i].mainTexture);
        }
        _sprs = null;
        _labels = null;
        _texs = null;
        GameObject.Destroy(root.gameObject);
    }
}
