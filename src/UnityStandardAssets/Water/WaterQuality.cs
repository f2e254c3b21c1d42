/*
 * Quality levels rise with value, so Low is 0 and the zero default.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// 水面渲染质量
    /// </summary>
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}
