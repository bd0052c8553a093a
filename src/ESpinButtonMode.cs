/*
 * Three spin button modes, numbered 0, 1 and 2 by declaration order.
 */
using UnityEngine;

public enum ESpinButtonMode
{
	spin,
	stop,
	win
};
