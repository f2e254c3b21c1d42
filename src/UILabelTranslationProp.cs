/// <summary>
/// One label-translation row, which holds a single des string and no id.
/// </summary>
public class UILabelTranslationProp
{
	public string des;
}
