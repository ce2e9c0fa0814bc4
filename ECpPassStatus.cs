/*
 * Serializable enum recording no pass, a positive pass or a negative pass.
 */
using UnityEngine;
using System;

[Serializable]
public enum ECpPassStatus {
	NoPass,
	PositivePass,
	NegativePass
}
