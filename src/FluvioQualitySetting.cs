/*
 * Defines four ordered quality levels, Low through Ultra, with underlying values zero to three.
 */
using UnityEngine;

public enum FluvioQualitySetting
{

	Low,
	Medium,
	High,
	Ultra

}
