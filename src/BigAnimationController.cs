using UnityEngine;

/// <summary>
/// Holds each symbol's big animation time, indexed by symbol id.
/// </summary>
public class BigAnimationController : MonoBehaviour
{
	public static BigAnimationController current;
	public float[] animationTimes = new float[0];

	void Awake()
	{
		current = this;
	}

	public static float GetAnimationTime(int symbol_id)
	{
		return current.animationTimes[symbol_id];
	}
}
