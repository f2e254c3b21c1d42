/*
 * Passes an error message on to Unity's Debug.LogError.
 */
using UnityEngine;

public class GameSys
{
	public static void LogError(string _msg)
	{
		Debug.LogError(_msg);
	}
}
