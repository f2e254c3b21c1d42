/*
 * Places a newbie-guide hint beside a target element and fills in its text. Each component takes a
 * guide record, the target's local position and its size. It hides its direction visuals, then
 * uses the record's direction to choose which visual to show and where to move so the hint sits
 * next to the target. The arrow version shifts on both axes by half the summed sizes plus an
 * offset; the banner version does so along one axis and moves a fixed offset along the other.
 */
using UnityEngine;

public class NewBieArrowTip : MonoBehaviour
{
    /// <summary>
    /// 精灵
    /// </summary>
    public UISprite showSprite;
    /// <summary>
    /// 方向标志
    /// </summary>
    public GameObject up, down, left, right;
    /// <summary>
    /// 提示文本
    /// </summary>
    public UILabel showText;

    /// <summary>
    /// 水平方向上的偏移量
    /// </summary>
    public float offsetX = 20f;
    /// <summary>
    /// 垂直方向上的偏移量
    /// </summary>
    public float offsetY = 40f;

    /// <summary>
    /// 填充条约信息
    /// </summary>
    /// <param name="curGuideRef">当前参照的条约配置表</param>
    /// <param name="sonPos">子物体的位置</param>
    /// <param name="range">子物体的响应范围</param>
    public void FillInfo(NewGuideRef curGuideRef, Vector3 sonPos, Vector3 range)
    {
        // All markers are hidden first, so a marker from a previous call never stays visible. A
        // direction that matches no case leaves every marker hidden and the hint exactly at
        // sonPos.
        Vector3 newPos = sonPos;
        up.SetActive(false);
        down.SetActive(false);
        left.SetActive(false);
        right.SetActive(false);

        switch (curGuideRef.direction)
        {
            case (int)GuideDirection.DOWN:
                // Half the target range plus half the sprite size puts their edges side by side,
                // and the offset adds a gap. With range (100, 60), sprite size (200, 80) and the
                // default offsets, DOWN moves x by +170 and y by -110.
                newPos.x += (range.x + showSprite.localSize.x) / 2 + offsetX;
                newPos.y -= (range.y + showSprite.localSize.y) / 2 + offsetY;
                // The marker shown is the opposite of the direction moved, so it points back
                // toward the target.
                up.SetActive(true);
                break;
            case (int)GuideDirection.UP:
                newPos.x -= (range.x + showSprite.localSize.x) / 2 + offsetX;
                newPos.y += (range.y + showSprite.localSize.y) / 2 + offsetY;
                down.SetActive(true);
                break;
            case (int)GuideDirection.RIGHT:
                newPos.x += (range.x + showSprite.localSize.x) / 2 + offsetX;
                newPos.y += (range.y + showSprite.localSize.y) / 2 + offsetY;
                left.SetActive(true);
                break;
            case (int)GuideDirection.LEFT:
                newPos.x -= (range.x + showSprite.localSize.x) / 2 + offsetX;
                newPos.y -= (range.y + showSprite.localSize.y) / 2 + offsetY;
                right.SetActive(true);
                break;
        }
        // The result is written as localPosition, so sonPos must be in the coordinate space of
        // this object's parent.
        gameObject.transform.localPosition = newPos;
        if (showText != null)
        {
            showText.text = curGuideRef.text;
        }
    }

}
public class NewBieTip : MonoBehaviour 
{
    /// <summary>
    /// 水平方向的横幅
    /// </summary>
    public UISprite horizontal;
    /// <summary>
    /// 垂直方向的横幅
    /// </summary>
    public UISprite vertical;
    /// <summary>
    /// 提示文本
    /// </summary>
    public UILabel showText;

    /// <summary>
    /// 水平方向上的偏移量
    /// </summary>
    public float offsetX = 80f;
    /// <summary>
    /// 垂直方向上的偏移量
    /// </summary>
    public float offsetY = 20f;

    /// <summary>
    /// 填充条约信息
    /// </summary>
    /// <param name="curGuideRef">当前参照的条约配置表</param>
    /// <param name="sonPos">子物体的位置</param>
    /// <param name="range">子物体的响应范围</param>
    public void FillInfo(NewGuideRef curGuideRef, Vector3 sonPos, Vector3 range)
    {
        Vector3 newPos = sonPos;
        horizontal.gameObject.SetActive(false);
        vertical.gameObject.SetActive(false);

        switch (curGuideRef.direction)
        {
            case (int)GuideDirection.DOWN:
                // Only the axis of the direction uses half the summed sizes; the other axis moves
                // by the fixed offset. With range.y 60 and a banner 100 high, DOWN lowers y by 80
                // and shifts x right by the default 80.
                newPos.y -= (range.y + vertical.localSize.y) / 2;
                newPos.x += offsetX;
                // Flip.Both turns the same banner sprite around for DOWN and RIGHT, while UP and
                // LEFT use it unflipped.
                vertical.flip = UIBasicSprite.Flip.Both;
                vertical.gameObject.SetActive(true);
                break;
            case (int)GuideDirection.UP:
                newPos.y += (range.y + vertical.localSize.y) / 2;
                newPos.x -= offsetX;
                vertical.flip = UIBasicSprite.Flip.Nothing;
                vertical.gameObject.SetActive(true);
                break;
            case (int)GuideDirection.RIGHT:
                newPos.x += (range.x + horizontal.localSize.x) / 2;
                newPos.y += offsetY;
                horizontal.flip = UIBasicSprite.Flip.Both;
                horizontal.gameObject.SetActive(true);
                break;
            case (int)GuideDirection.LEFT:
                newPos.x -= (range.x + horizontal.localSize.x) / 2;
                newPos.y -= offsetY;
                horizontal.flip = UIBasicSprite.Flip.Nothing;
                horizontal.gameObject.SetActive(true);
                break;
        }
        gameObject.transform.localPosition = newPos;
        if (showText != null)
        {
            showText.text = curGuideRef.text;
        }
    }
}
