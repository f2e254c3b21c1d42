/*
 * The countdown window's feed: whoever opens the countdown (TIMER) tells it how many seconds to
 * count.
 */
public class CountDownMng
{
    /// <summary>
    /// 开始倒计时（秒）
    /// </summary>
    public System.Action<int> OnCountDownEvent;

    public static CountDownMng CreateNew()
    {
        if (GameCenter.countDownMng == null)
        {
            return new CountDownMng();
        }
        return GameCenter.countDownMng;
    }
}
