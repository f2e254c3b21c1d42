using UnityEngine;

/// <summary>
/// 展示周常任务奖励
/// </summary>
public class ShowPostWeekReward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
