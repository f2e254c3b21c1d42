/*
 * Requests waiting for their answer, by serial id: a request locks while it is on the list.
 */
using System.Collections.Generic;

public class MsgLoackingMng
{
    protected List<int> serializeList = new List<int>();

    public static MsgLoackingMng CreateNew()
    {
        if (GameCenter.msgLoackingMng == null)
        {
            return new MsgLoackingMng();
        }
        GameCenter.msgLoackingMng.serializeList.Clear();
        return GameCenter.msgLoackingMng;
    }

    /// <summary>
    /// 请求_seq开始(_lock为true)或结束等待；_showWait为等待时是否显示等待界面
    /// </summary>
    public void UpdateSerializeList(int _seq, bool _lock, bool _showWait)
    {
        if (_lock)
        {
            if (!serializeList.Contains(_seq)) serializeList.Add(_seq);
        }
        else
        {
            serializeList.Remove(_seq);
        }
    }
}
