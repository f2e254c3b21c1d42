public enum OpenShow
{
    None=0,
	Turn=1//翻开
}
