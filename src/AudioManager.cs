using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the game's sounds on audio sources grouped by tag, on an object kept across scene loads,
/// and the background music.
/// </summary>
public class AudioManager
{
	public static AudioManager Instance { get; } = new AudioManager();

	public static AudioClip acBGMusic;

	private static GameObject m_root;

	public static AudioSource PlayClip(AudioClip clip, float volume, bool loop, string tag)
	{
		if (m_root == null)
		{
			m_root = new GameObject("AudioManager");
			UnityEngine.Object.DontDestroyOnLoad(m_root);
		}
		Transform group = m_root.transform.Find(tag);
		if (group == null)
		{
			group = new GameObject(tag).transform;
			group.parent = m_root.transform;
		}
		AudioSource source = Array.Find(group.GetComponentsInChildren<AudioSource>(), s => !s.isPlaying) ?? group.gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.loop = loop;
		source.Play();
		return source;
	}

	public static void UpdateVolumeForTag(string tag, float volume)
	{
		Transform group = m_root == null ? null : m_root.transform.Find(tag);
		if (group != null)
			foreach (AudioSource source in group.GetComponentsInChildren<AudioSource>())
				source.volume = volume;
	}

	public static void StopAllInstancesWithClip(string clipName)
	{
		foreach (AudioSource source in SourcesWithClip(clipName))
			source.Stop();
	}

	/// <summary>Brings the volume of the clip's sources to the new one over the seconds, in unscaled time.</summary>
	public static IEnumerator UpdateVolumeSmoothlyForClip(string clipName, float volume, float seconds)
	{
		AudioSource[] sources = SourcesWithClip(clipName);
		float[] from = Array.ConvertAll(sources, s => s.volume);
		for (float elapsed = 0f; elapsed < seconds; elapsed += Time.unscaledDeltaTime)
		{
			for (int i = 0; i < sources.Length; i++)
				sources[i].volume = from[i] + (volume - from[i]) * elapsed / seconds;
			yield return null;
		}
		foreach (AudioSource source in sources)
			source.volume = volume;
	}

	/// <summary>After the delay, starts the background music silent and fades it in.</summary>
	public IEnumerator PlayBgMusic(float fadeSeconds, float delay)
	{
		yield return new WaitForSeconds(delay);
		acBGMusic = Resources.Load("music/bg_music", typeof(AudioClip)) as AudioClip;
		StopAllInstancesWithClip(acBGMusic.name);
		PlayClip(acBGMusic, 0f, true, "amtag_BGMusic");
		yield return UpdateVolumeSmoothlyForClip(acBGMusic.name, Globals.MusicSetting == eSettingType.OFF ? 0f : Globals.MusicVol, fadeSeconds);
	}

	private static AudioSource[] SourcesWithClip(string clipName)
	{
		if (m_root == null)
			return new AudioSource[0];
		return Array.FindAll(m_root.transform.GetComponentsInChildren<AudioSource>(), s => s.clip != null && s.clip.name == clipName);
	}
}
