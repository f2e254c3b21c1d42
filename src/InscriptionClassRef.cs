public class InscriptionClassRef
{
	public int inClass;
	public int skillMainId;
}
