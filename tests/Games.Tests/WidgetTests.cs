/*
 * Tests UI components on bare GameObjects built by hand after a reset, with no server involved.
 * Each test wires the components' fields directly, then advances the shared frame loop with
 * Game.Frames or drives clicks through Game.Do. The tests cover number and label tweens, fill and
 * scale tweens, recursive greying, long-press repeats, scroll stepping buttons and keeping a gap
 * beside a widget. Frame counts are matched to durations: a 1 s tween is halfway after 15 frames.
 */
using UnityEngine;
using Xunit;

public class WidgetTests
{
    /// <summary>
    /// With a parent, the object's path runs through it, which lets Game.Do reach "root/right".
    /// </summary>
    static GameObject Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    [Fact]
    public void NumberTweensCountToTheirEndAndFinishOnce()
    {
        Game.Reset();
        UILabel num = Make("num", null).AddComponent<UILabel>();
        num.text = "10";
        int finished = 0;
        TweenNum tn = TweenNum.Begin(num.gameObject, 1f, 40);
        tn.onFinished.Add(new EventDelegate(() => finished++));
        UILabel plain = Make("plain", null).AddComponent<UILabel>();
        TweenerUILabel.Begin(plain.gameObject, 1f, 100, 0);

        // The plain label is exactly halfway, 50 of 100, after 15 frames, so 30 frames make a
        // second of tween time. The number tween is only checked to lie strictly between 10 and
        // 40, which leaves its easing free.
        Game.Frames(15);
        Assert.Equal("50", plain.text);
        int mid = int.Parse(num.text);
        Assert.True(mid > 10 && mid < 40);

        // 35 frames in all pass the 1 s end. Both labels sit on their end values, and onFinished
        // has run just once.
        Game.Frames(20);
        Assert.Equal("40", num.text);
        Assert.Equal("100", plain.text);
        Assert.Equal(1, finished);
    }

    [Fact]
    public void FillTweenDrivesFillAmountOrScaleAndHidesAnEmptyBar()
    {
        Game.Reset();
        UISprite filled = Make("filled", null).AddComponent<UISprite>();
        filled.type = UIBasicSprite.Type.Filled;
        // A Filled sprite has its fillAmount tweened from 1 to 0.25 over 1 s.
        TweenFill.Begin(filled.gameObject, 1f, 1f, 0.25f);
        GameObject barGo = Make("bar", null);
        barGo.transform.localScale = new Vector3(200, 20, 1);
        UISprite bar = barGo.AddComponent<UISprite>();
        // The bar is not a Filled sprite, so its fill is shown by scaling it instead.
        TweenFill.Begin(barGo, 0.5f, 1f, 0f);

        Game.Frames(40);
        Assert.Equal(0.25f, filled.fillAmount, 3);
        Assert.Equal(0f, barGo.transform.localScale.x, 3);
        // At an amount of 0 the bar's width is 0 and its sprite is switched off.
        Assert.False(bar.enabled);

        // A zero duration applies at once. Half of the original 200 by 20 scale gives 100 by 10,
        // so both axes scale from the size recorded before the bar shrank. A non-zero amount turns
        // the sprite back on.
        TweenFill.Begin(barGo, 0f, 0f, 0.5f);
        Assert.Equal(100f, barGo.transform.localScale.x, 3);
        Assert.Equal(10f, barGo.transform.localScale.y, 3);
        Assert.True(bar.enabled);
    }

    [Fact]
    public void SetGrayGreysTheParentAndChildrenAndRestoresThem()
    {
        Game.Reset();
        GameObject father = Make("father", null);
        UISpriteEx fatherSprite = father.AddComponent<UISpriteEx>();
        UISpriteEx child = Make("child", father.transform).AddComponent<UISpriteEx>();
        SetGray gray = Make("gray", null).AddComponent<SetGray>();
        // The SetGray sits on its own object and acts on fatherUI and that object's children.
        gray.fatherUI = father;

        gray.SetUIGray(true);
        Assert.Equal(UISpriteEx.ColorGray.Gray, fatherSprite.IsGray);
        Assert.Equal(UISpriteEx.ColorGray.Gray, child.IsGray);
        gray.SetUIGray(false);
        Assert.Equal(UISpriteEx.ColorGray.normal, fatherSprite.IsGray);
        Assert.Equal(UISpriteEx.ColorGray.normal, child.IsGray);
    }

    [Fact]
    public void LongPressFiresAtOnceThenAfterItsHoldTimeUntilStopped()
    {
        Game.Reset();
        ButtonLongPress press = Make("press", null).AddComponent<ButtonLongPress>();
        int fired = 0;
        press.OnPressEvent = () => fired++;
        press.OnLongPressBtn();
        // The press fires once straight away, before any frame runs.
        Assert.Equal(1, fired);

        Game.Frames(40);
        // The second fire comes between frame 41 and frame 50 after the press, between about 1.37
        // s and 1.67 s at 30 frames a second.
        Assert.Equal(1, fired);
        Game.Frames(10);
        Assert.Equal(2, fired);

        // After StopPress, 90 more frames, about three seconds, bring no further fire.
        press.StopPress();
        Game.Frames(90);
        Assert.Equal(2, fired);
    }

    [Fact]
    public void DragButtonsMoveTheScrollViewByAStepEachClick()
    {
        Game.Reset();
        GameObject root = Make("root", null);
        UIScrollView scroll = Make("scroll", root.transform).AddComponent<UIScrollView>();
        UIButton left = Make("left", root.transform).AddComponent<UIButton>();
        UIButton right = Make("right", root.transform).AddComponent<UIButton>();
        ButtonDrag drag = root.AddComponent<ButtonDrag>();
        drag.LeftButton = left;
        drag.RightButton = right;
        drag.Scro = scroll;
        // One frame lets the components start before the clicks reach ButtonDrag.
        Game.Frames(1);

        Game.Do("click root/right");
        Game.Do("click root/right");
        // Each right click adds a step of 180 to the spring's target, so two clicks give 360 even
        // before the panel moves.
        Assert.Equal(360f, scroll.GetComponent<SpringPanel>().target.x, 3);
        Game.Frames(120);
        Assert.Equal(360f, scroll.transform.localPosition.x, 0);

        Game.Do("click root/left");
        Game.Frames(120);
        // One left click takes a step back, from 360 to 180.
        Assert.Equal(180f, scroll.transform.localPosition.x, 0);
    }

    [Fact]
    public void CheckGapKeepsItsGapBesideTheTargetAndReturnsWhenItGoes()
    {
        Game.Reset();
        GameObject parent = Make("panel", null);
        UIWidget target = Make("target", parent.transform).AddComponent<UIWidget>();
        target.pivot = UIWidget.Pivot.TopLeft;
        target.SetRect(0, 0, 100, 20);
        target.transform.localPosition = new Vector3(10, 5, 0);
        GameObject me = Make("me", parent.transform);
        me.transform.localPosition = new Vector3(-50, -50, 0);
        me.AddComponent<UIWidget>();
        UIcheckgap gap = me.AddComponent<UIcheckgap>();
        gap.target = target;
        gap.xGap = 4;
        gap.yGap = 2;
        gap.isReplaceWhenGone = true;
        Game.Frames(1);

        target.onChange();
        // The target's top-left is at (10, 5) with width 100 and height 20. That gives x = 10 +
        // 100 + 4 = 114 and y = 5 - 20 - 2 = -17, so the object sits xGap to the right of the
        // target and yGap below its bottom edge.
        Assert.Equal(new Vector3(114, -17, 0), me.transform.localPosition);

        target.gameObject.SetActive(false);
        Game.Frames(5);
        // isReplaceWhenGone returns the object to its starting position (-50, -50) once the target
        // is inactive.
        Assert.Equal(new Vector3(-50, -50, 0), me.transform.localPosition);
    }
}
