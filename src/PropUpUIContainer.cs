/*
 * Builds a column of stat-change rows under this object, one prefab instance per ProperSinger
 * entry. AddProperty and AddPropertyWithString copy the caller's entries into propertyList and
 * then run the matching refresh. That refresh reuses existing rows by index, creates only the
 * missing ones, fills each row, destroys any surplus from the end and asks the grid to lay them
 * out again. The integer path passes the slot along to each row; the string path does not.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One stat change: the int pair feeds the FillInfo path and the string pair feeds the
/// FillStringInfo path; whichever constructor is used, the other pair keeps its default values.
/// </summary>
public class ProperSinger
{
	public ActorPropertyTag tag;
    public int before;
    public int after;

    public string valueOne;
    public string valueTwo;
	public ProperSinger ()
	{
	}

    public ProperSinger(ActorPropertyTag _tag, int _before, int _after)
    {
        this.tag = _tag;
        this.before = _before;
        this.after = _after;
  
    }

    public ProperSinger(ActorPropertyTag _tag, string _value1, string _value2)
    {
        this.tag = _tag;
        this.valueOne = _value1;
        this.valueTwo = _value2;
    }
       
}

public class PropUpUIContainer : MonoBehaviour
{

	public UIGrid grid=null;
    /// <summary>
    /// Shared by every container; it is set back to null after each refresh, so the next refresh
    /// loads it again.
    /// </summary>
    protected static UnityEngine.Object propertyPrefab = null;

    /// <summary>
    /// Set only by AddProperty, so rows filled through the string path never see a new slot value.
    /// </summary>
    private int Solt = 0;
	public List<ProperSinger> propertyList=new List<ProperSinger> ();
	private List<PropUpUI> curPropObj = new List<PropUpUI>();

    // Use this for initialization
    void Start()
    {

	}
  
    /// <summary>
    /// 添加属性变化
    /// </summary>
    /// <param name="proList"></param>
    public void AddProperty(List<ProperSinger> proList, int slot=0)
    {
		// The entries are copied, so later changes to the caller's list don't affect the rows; a
		// null list leaves propertyList empty and the refresh then removes every row.
		this.propertyList.Clear ();
        Solt = slot;
			if (proList != null) {
				foreach (ProperSinger pro in proList) {
					this.propertyList.Add (pro);
				}
			}
			RefreshItems ();

	}

    public void AddPropertyWithString(List<ProperSinger> proList)
    {
        this.propertyList.Clear();
        if (proList != null)
        {
            foreach (ProperSinger pro in proList)
            {
                this.propertyList.Add(pro);
            }
        }
        RefreshItemsWithString();

    }
    /// <summary>
    /// 刷新对象
    /// </summary>
    public void RefreshItems()
    {
		if (propertyPrefab == null) {
			propertyPrefab =exResources.GetResource(ResourceType.GUI, "Hero_infors/propAssets_New");
		}
		if (propertyPrefab == null) {
			Debug.LogError ("找不到预制：Hero_infors/propAssets_New");
			return;
		}
		for (int i=0;i<this.propertyList.Count;i++){
			// Rows are reused by position: with 3 rows and 5 entries, only rows 3 and 4 are
			// instantiated and all 5 are refilled.
			if (this.curPropObj.Count<=i){
				GameObject obj=UnityEngine.Object.Instantiate(propertyPrefab) as GameObject;
				Transform parent=this.gameObject.transform;
				obj.transform.parent = parent;
				// UI重置
        		obj.transform.localPosition = Vector3.zero;
       	       obj.transform.localScale = Vector3.one;
				PropUpUI propUp=obj.GetComponent<PropUpUI>();
				this.curPropObj.Add(propUp);
			}
            curPropObj[i].FillInfo(this.propertyList[i], Solt);
		}
		propertyPrefab = null;
		//相同个数处装备对象
		int curObjLeng=this.curPropObj.Count;
		int selectTarLeng=this.propertyList.Count;
		// The index stays at propertyList.Count because each removal shifts the next surplus row
		// into it: with 5 rows and 2 entries, index 2 is removed three times.
		for(int i=selectTarLeng;i<curObjLeng;i++){
			GameObject deleObj=this.curPropObj[this.propertyList.Count].gameObject;
			this.curPropObj.RemoveAt(this.propertyList.Count);
			UnityEngine.Object.Destroy(deleObj);
		}
		// Rows were added or removed, so the grid has to recompute their positions.
		if (this.grid != null) {
			this.grid.Reposition ();
		}
	}

    /// <summary>
    /// 刷新对象
    /// </summary>
    public void RefreshItemsWithString()
    {
        if (propertyPrefab == null)
        {
            propertyPrefab = exResources.GetResource(ResourceType.GUI, "Hero_infors/propAssets_New");
        }
        if (propertyPrefab == null)
        {
            Debug.LogError("找不到预制：Hero_infors/propAssets_New");
            return;
        }
        for (int i = 0; i < this.propertyList.Count; i++)
        {
            if (this.curPropObj.Count <= i)
            {
                GameObject obj = UnityEngine.Object.Instantiate(propertyPrefab) as GameObject;
                Transform parent = this.gameObject.transform;
                obj.transform.parent = parent;
                // UI重置
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                PropUpUI propUp = obj.GetComponent<PropUpUI>();
                this.curPropObj.Add(propUp);
            }
            // Same reuse, trim and layout as RefreshItems, but each row is filled from the entry's
            // two strings and no slot is passed.
            curPropObj[i].FillStringInfo(this.propertyList[i]);
        }
        propertyPrefab = null;
        //相同个数处装备对象
        int curObjLeng = this.curPropObj.Count;
        int selectTarLeng = this.propertyList.Count;
        for (int i = selectTarLeng; i < curObjLeng; i++)
        {
            GameObject deleObj = this.curPropObj[this.propertyList.Count].gameObject;
            this.curPropObj.RemoveAt(this.propertyList.Count);
            UnityEngine.Object.Destroy(deleObj);
        }
        if (this.grid != null)
        {
            this.grid.Reposition();
        }
    }

}
