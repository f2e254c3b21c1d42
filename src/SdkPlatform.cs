/// <summary>
/// Seven members with implicit values, running from UnKown at 0 to IOS at 6.
/// </summary>
public enum SdkPlatform
{
		UnKown,
     
        f360,

        XiaoMi,
      
        UC,
        
        DangLe,
        
        YiDong,
        IOS
}
