/*
 * Shows a number as lit slots: SetValue hides every object, then activates the first value of
 * them; for example 3 lights slots 0 to 2, while counts past the array and null slots are skipped.
 */
using UnityEngine;

public class ProgressItemUI:MonoBehaviour
{
	public GameObject[] objs;

	public void SetValue(int value)
	{
		for (int i = 0; i < objs.Length; i++)
		{
			if(objs[i] != null)
			{
				objs[i].SetActive(false);
			}
		}
		
		for (int i = 0; i < value; i++)
		{
			if(i < objs.Length && objs[i] != null)
			{
				objs[i].SetActive(true);
			}
		}
	}
}
