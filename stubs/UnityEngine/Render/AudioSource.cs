// Stand-in for Unity's UnityEngine.AudioSource: no sound; remembers clip, volume, mute and the clips played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool isPlaying { get; private set; }

		List<string> played;
		AudioSource playedOwner;

		// Names of the clips played, in order, by Play and PlayOneShot (for tests); a copy made by Instantiate starts empty.
		public List<string> Played
		{
			get
			{
				if (played == null || !ReferenceEquals(playedOwner, this))
				{
					played = new List<string>();
					playedOwner = this;
				}
				return played;
			}
		}

		public void Play()
		{
			isPlaying = clip != null;
			if (clip != null) Played.Add(clip.name);
		}

		public void PlayOneShot(AudioClip clip) { if (clip != null) Played.Add(clip.name); }

		public void Stop() { isPlaying = false; }
	}
}
