// Stand-in for the engine's Animation: nothing moves; it knows its clips and which one plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
		private string m_playing;

		public bool isPlaying
		{
			get { return m_playing != null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip != null)
				m_clips[newName] = clip;
		}

		/// <summary>Plays the default animation.</summary>
		public void Play()
		{
			m_playing = string.Empty;
		}

		public void Play(string animation)
		{
			if (m_clips.ContainsKey(animation))
				m_playing = animation;
		}

		public bool IsPlaying(string name)
		{
			return m_playing == name;
		}
	}
}
