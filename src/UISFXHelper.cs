/*
 * Loads the named UI clips from Resources once, when the class is first used, into a dictionary
 * keyed by name. A clip that fails to load is left out, so looking up its name finds no key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI sounds, loaded from Resources/sounds by their names.
/// </summary>
public static class UISFXHelper
{
	private static readonly string[] c_clipNames = { "_UI_HOME_EXIT", "_UI_BUTTON_TAP_QUICK", "_UI_MENU", "_UI_MAP_MOVEMENT", "_UI_FIGHT_FEEDBACK" };

	public static Dictionary<string, AudioClip> uiSfxDict = LoadClips();

	private static Dictionary<string, AudioClip> LoadClips()
	{
		var clips = new Dictionary<string, AudioClip>();
		foreach (string clipName in c_clipNames)
		{
			AudioClip clip = Resources.Load("sounds/" + clipName, typeof(AudioClip)) as AudioClip;
			if (clip != null)
				clips[clipName] = clip;
		}
		return clips;
	}
}
