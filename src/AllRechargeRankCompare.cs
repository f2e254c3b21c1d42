/*
 * Sorts AllRechargeRankData ascending by indexId through one lazily created shared comparer; a
 * null entry logs an error and counts as equal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AllRechargeRankCompare : IComparer<AllRechargeRankData> {
	private static AllRechargeRankCompare instance;
	public AllRechargeRankCompare() { }

	public static AllRechargeRankCompare Instance {
		get {
			if (instance == null) {
				instance = new AllRechargeRankCompare ();
			}
			return instance;
		}
	}

	public int Compare(AllRechargeRankData x, AllRechargeRankData y) {
		if (x != null && y != null) {
			// Example: indexId 3 against 7 gives a negative value, so 3 sorts first.
			int value = x.indexId.CompareTo(y.indexId);
			return value;
		}
		Debug.LogError ("比较数据为空，比较失败");
		return 0;
	}
}
