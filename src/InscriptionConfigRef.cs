public class InscriptionConfigRef
{
	public int id;
}
