/*
 * Builds the rune slots for one skill. RefreshItems(list, got, cur) turns rune IDs into RuneInfo
 * objects, flagged true when the ID is also in the got list. RefreshItems(cur) then reuses or
 * creates one prefab slot per rune, fills each one and selects the slot whose ID equals cur. Every
 * selection, made either by that match or by a click on a slot, passes through OnSelectRuneUI.
 * OnSelectRuneUI stores the slot, writes its description and forwards it to OnSelectItemRuneEvent.
 */
using UnityEngine;
using System.Collections.Generic;

public class RuneUIContainer : MonoBehaviour
{
    public UILabel RuneDes;

    public System.Action<RuneUI> OnSelectItemRuneEvent;

    //当前选中的图标
    public RuneUI selectRuneUI;

    public UIExGrid grid = null;

    protected static UnityEngine.Object runeprefab = null;

    /// <summary>
    /// Copies of the caller's lists; nothing else in this class reads them.
    /// </summary>
    private List<int> runeList = new List<int>();
    private List<int> getList = new List<int>();

    private List<RuneInfo> curRuneList = new List<RuneInfo>();
    private List<GameObject> curRuneObj = new List<GameObject>();

    

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 添加对象
    /// </summary>
    /// <param name="_selectTar"></param>
    public void RefreshItems(List<int> _runeList, List<int> _getList, int cur)
    {
        this.runeList.Clear();
        this.getList.Clear();

        if (_runeList != null)
        {
            foreach (var rune in _runeList)
            {
                this.runeList.Add(rune);
            }
        }

        if (_getList != null)
        {
            foreach (var get in _getList)
            {
                this.getList.Add(get);
            }
        }

        curRuneList.Clear();
        // This loop reads the parameters, not the copies, so both lists must be non-null even
        // though the copies above accept null.
        for (int i = 0; i < _runeList.Count; i++)
        {
            // Example: runes [10, 11, 12] with got [11] build 11 with true and the other two with
            // false.
            if (_getList.Contains(_runeList[i]))
            {
                RuneInfo info = new RuneInfo(_runeList[i], true);

                curRuneList.Add(info);
            }
            else
            {
                RuneInfo info = new RuneInfo(_runeList[i], false);

                curRuneList.Add(info);
            }
        }

        RefreshItems(cur);
    }
    public void RefreshItems(int cur)
    {
        if (runeprefab == null)
        {
            runeprefab = exResources.GetResource(ResourceType.GUI, "Skill_Wnd/Single_sealbox");
        }
        if (runeprefab == null)
        {
            Debug.LogError("找不到预制：Skill_Wnd/Single_sealbox");
            return;
        }
        for (int i = 0; i < curRuneList.Count; i++)
        {
            if (curRuneObj.Count <= i)
            {
                GameObject obj = UnityEngine.Object.Instantiate(runeprefab) as GameObject;
                Transform parent = this.gameObject.transform;
                obj.transform.parent = parent;
                // UI重置
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;

                curRuneObj.Add(obj);
            }

            // Every slot prefab must carry RuneUI; it is refilled on each refresh.
            RuneUI runeUI = curRuneObj[i].GetComponent<RuneUI>();


            runeUI.FillInfo(curRuneList[i]);

            // Every slot is dimmed first; only the slot that matches cur is brightened, toggled on
            // and reported. When no ID matches, selectRuneUI keeps its earlier value.
            runeUI.SetChoice(false);

            if (curRuneList[i].ID == cur)
            {
                runeUI.SetChoice(true);
                runeUI.GetComponent<UIToggle>().value = true;
                OnSelectRuneUI(runeUI);
            }

            // Removing before adding keeps exactly one subscription on slots reused across
            // refreshes.
            runeUI.OnSelectRuneEvent -= OnSelectRuneUI;
            runeUI.OnSelectRuneEvent += OnSelectRuneUI;
        }

        runeprefab = null;

        int curObjLeng = this.curRuneObj.Count;
        int selectTarLeng = this.curRuneList.Count;
        // Surplus slots are removed at index curRuneList.Count, as each removal shifts the next
        // one into that index.
        for (int i = selectTarLeng; i < curObjLeng; i++)
        {
            GameObject deleObj = this.curRuneObj[this.curRuneList.Count];
            this.curRuneObj.RemoveAt(this.curRuneList.Count);
            UnityEngine.Object.Destroy(deleObj);
        }
        if (this.grid != null)
        {
            this.grid.Reposition();
        }

    }

    /// <summary>
    /// 点击装备的回调
    /// </summary>
    /// <param name="_itemUI"></param>
    private void OnSelectRuneUI(RuneUI _itemUI)
    {
        // The last selected slot, available to other code through the public field.
        selectRuneUI = _itemUI;

        if (RuneDes != null)
        {
            RuneDes.text = "符文效果：" + _itemUI.CurRuneInfo.Des;
        }

        if (OnSelectItemRuneEvent != null)
        {
            OnSelectItemRuneEvent(selectRuneUI);
        }
    }

  

}
