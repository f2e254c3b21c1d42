/*
 * The player's outfits: the owned ones (active) by their dress id, as the server sends them
 * (pt_model_clothes_d263, an outfit of state 0 is not owned); the outfit a window previews; the
 * request to wear one.
 */
using System;
using st.net.NetBase;

public class FashionMng
{
    protected FDictionary fashionDic = new FDictionary();

    /// <summary>
    /// 预览时装（时装ID）
    /// </summary>
    public Action<int> OnPreviewFashionEvent;

    public static FashionMng CreateNew()
    {
        if (GameCenter.fashionMng == null)
        {
            FashionMng mng = new FashionMng();
            mng.Init();
            return mng;
        }
        GameCenter.fashionMng.UnRegist();
        GameCenter.fashionMng.Init();
        return GameCenter.fashionMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD263, S2C_FashionList);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD263, S2C_FashionList);
        fashionDic.Clear();
    }

    /// <summary>
    /// 拥有的时装（时装ID → CosmeticInfo）
    /// </summary>
    public FDictionary FashionDic
    {
        get { return fashionDic; }
    }

    protected void S2C_FashionList(Pt _pt)
    {
        pt_model_clothes_d263 pt = _pt as pt_model_clothes_d263;
        if (pt == null) return;
        for (int i = 0; i < pt.item_model_clothes.Count; i++)
        {
            item_model_clothes data = pt.item_model_clothes[i];
            CosmeticInfo info = fashionDic[(int)data.type] as CosmeticInfo;
            if (data.state == 0)
            {
                fashionDic.Remove((int)data.type);
            }
            else if (info != null)
            {
                info.UpdateCosmetic(data);
            }
            else
            {
                fashionDic[(int)data.type] = new CosmeticInfo(new CosmeticData(data));
            }
        }
    }

    /// <summary>
    /// 穿上时装_id
    /// </summary>
    public void C2S_AskWear(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = 87,
            data = (ulong)_id
        });
    }
}
