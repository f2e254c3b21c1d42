/*
 * The player's heroes (entourages) as far as this slice needs them: the star count of each hero
 * the server reports, and an event with the new star count when one changes.
 */
using st.net.NetBase;

public class EntourageMng
{
    public System.Action<int> OnEntourageEvent;

    protected FDictionary entourageDic = new FDictionary();
    public FDictionary EntourageDic
    {
        get { return entourageDic; }
    }

    public int CurActiveEntourageNum
    {
        get
        {
            int num = 0;
            foreach (EntourageInfo info in entourageDic.Values)
            {
                if (info.IsActive) num++;
            }
            return num;
        }
    }

    public static EntourageMng CreateNew()
    {
        if (GameCenter.entourageMng == null)
        {
            EntourageMng mng = new EntourageMng();
            mng.Init();
            return mng;
        }
        GameCenter.entourageMng.UnRegist();
        GameCenter.entourageMng.Init();
        return GameCenter.entourageMng;
    }

    protected void Init()
    {
        entourageDic.Clear();
        MsgHander.Regist(0xD167, S2C_EntourageStar);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD167, S2C_EntourageStar);
    }

    protected void S2C_EntourageStar(Pt _pt)
    {
        pt_entourage_star_d167 pt = _pt as pt_entourage_star_d167;
        if (pt != null)
        {
            EntourageInfo info = entourageDic[pt.uid] as EntourageInfo;
            if (info == null)
            {
                info = new EntourageInfo(pt.uid);
                entourageDic[pt.uid] = info;
            }
            info.CurStarNum = (int)pt.star;
            if (OnEntourageEvent != null)
            {
                OnEntourageEvent(info.CurStarNum);
            }
        }
    }
}
