/*
 * One reward card that slides to its slot in a centred grid, with its back showing first, and
 * turns over later. FillInfo stores the item and sets the tween target and timing. A stop request
 * zeroes the durations so the card jumps to its end state. FilpReward shows the front, fills the
 * child ItemUI and turns on the effect for quality 4 or 5. FigureLocalPosition places card number
 * _index (1-based) of _count cards.
 */
using UnityEngine;

/// <summary>
/// 每个展示物品
/// </summary>
public class GiftItem : MonoBehaviour
{
    /// <summary>
    /// 特效
    /// </summary>
    public GameObject effect;

    /// <summary>
    /// 第一层对象的parent
    /// </summary>
    public UIGrid firstGrid;

    /// <summary>
    /// 前面
    /// </summary>
    public GameObject front;

    /// <summary>
    /// 后面
    /// </summary>
    public UISprite back;

    protected EquipmentInfo curInfo;

    /// <summary>
    /// 展示延迟时间
    /// </summary>
    public float showDelay = 0.3f;

    /// <summary>
    /// 填充数据
    /// </summary>
    /// <param name="_info"></param>
	public void FillInfo(EquipmentInfo _info, PopoutGifts.PoPoutGiftsMode _mode, int _index, int _count, bool _isStopPlaying)
	{
        curInfo = _info;        
        gameObject.SetActive(true);
		// In IMMEDIATE mode, or when stopping, the back is hidden and the turn has no delay.
		bool isShowBack = _mode == PopoutGifts.PoPoutGiftsMode.IMMEDIATE || _isStopPlaying;
        back.gameObject.SetActive(!isShowBack);
        TweenPosition pos = gameObject.GetComponent<TweenPosition>();
		if (pos != null)
		{
            if (_isStopPlaying)
            {
                // Zero durations make the tweens jump straight to their end values.
                pos.duration = 0;
                var scale = gameObject.GetComponent<TweenScale>();
                if (scale != null)
                    scale.duration = 0;
            }
			// _index is 1-based; see FigureLocalPosition.
			pos.to = FigureLocalPosition(_index, _count);
            TweenRotation rot = gameObject.GetComponent<TweenRotation>();
            if (rot != null)
            {
                // The turn waits for the move plus showDelay. Example: a 0.5 s move and 0.3
                // showDelay start the turn after 0.8 s.
                if (!isShowBack)
                    rot.delay = pos.duration + showDelay;
                else
                    rot.delay = 0;
                if (_isStopPlaying)
                {
                    rot.duration = 0;
                }
            }
		}
		// Reparented after the target is set; the target is local to firstGrid.
		gameObject.transform.parent = firstGrid.transform;
	}

    /// <summary>
    /// 翻转奖品
    /// </summary>
    public void FilpReward()
    {
        back.gameObject.SetActive(false);
        front.SetActive(true);
        // With no item, the card turns over but stays empty.
        if (curInfo == null)
        {
            return;
        }
        ItemUI item = null;
        item = gameObject.GetComponentInChildren<ItemUI>();
        if (item != null)
        {
            item.FillInfo(curInfo);
            item.ShowName();
        }
        PlayEff(gameObject, curInfo);
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="go"></param>
    /// <param name="_info"></param>
    private void PlayEff(GameObject go, EquipmentInfo _info)
    {
        Color partColor = SetParticalColor(_info);
        // The colour only decides whether the effect is on (quality 4 or 5); it is not applied to
        // the effect.
        if (partColor != Color.clear)
        {
            effect.SetActive(true);
        }
    }

    /// <summary>
    /// 获取特效颜色
    /// </summary>
    /// <param name="_info"></param>
    /// <returns></returns>
    protected Color SetParticalColor(EquipmentInfo _info)
    {
        switch (_info.Quality)
        {
            case 1:
            case 2:
            case 3:
                return Color.clear;
            case 4:
                return Color.HSVToRGB(130, 130, 130);
            case 5:
                return Color.yellow;
            default:
                return Color.clear;
        }
    }

    /// <summary>
    /// figure localposition: x和y对布局的影响
    /// </summary>
    /// <param name="_curNum"></param>
    /// <returns></returns>
    protected Vector3 FigureLocalPosition(int _curNum,int _count)
    {
        // maxPerLine must be above zero. Example: with maxPerLine 5, _curNum 6 and _count 7: row
        // 2, col 1, rCount 2, rRow 2. The card is on the last row, so pX = -cellWidth/2 and x =
        // -cellWidth/2.
        float key = ((float)_curNum / firstGrid.maxPerLine);
        int row = Mathf.CeilToInt(key);
        // A multiple of maxPerLine maps to the last column (index 5 gives col 5), not 0.
        int col = _curNum % firstGrid.maxPerLine == 0 ? firstGrid.maxPerLine : _curNum % firstGrid.maxPerLine;
        int rCount = _count % firstGrid.maxPerLine == 0 ? firstGrid.maxPerLine : _count % firstGrid.maxPerLine;
        key = ((float)_count / firstGrid.maxPerLine);
        int rRow = Mathf.CeilToInt(key);
        //x
        float pX = 0;
        if(rRow-row > 0)
        {
            // Rows before the last get a fixed offset of -2 cell widths, which is the centring
            // offset of a five-wide row.
            pX = -4* (firstGrid.cellWidth / 2);
        }
        else
        {
            // The last row centres its rCount cards: 2 cards start half a cell left of the centre.
            pX = -firstGrid.cellWidth / 2 * (rCount - 1);
        }
        //y
        float pY = (firstGrid.cellHeight / 2 * (rRow - 1));
        // Rows step down from a top offset of half a cell height per extra row.
        float pX1 = (col - 1) * firstGrid.cellWidth + pX;
        float pY1 = -(row - 1) * firstGrid.cellHeight + pY;
        return new Vector3(pX1, pY1, 0);
    }
}
