using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sounds of the fight under way, which the fight loads by name; cleared when it is left.
/// </summary>
public static class FightSFXHelper
{
	public static Dictionary<string, AudioClip> roboFightSfxDict = new Dictionary<string, AudioClip>();
}
