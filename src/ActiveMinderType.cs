/*
 * What a festival reminder leads to: walking to an NPC or opening a window.
 */
public enum ActiveMinderType
{
    Road = 1,       //寻路到NPC
    OpenWnd = 2,    //打开界面
}
