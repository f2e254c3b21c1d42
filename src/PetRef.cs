public class PetRef
{
	public int id;
	public int petItemId;
	public string res;
	public float speed;
	public string randIdle;
	public float randIdleTime;
	public float followDis;
	public float pickDis;
}
