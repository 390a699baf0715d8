// Stand-in for the Unity engine (UnityEngine): animation timing, sound and the art's placeholders. Not the
// engine: nothing is drawn or heard; a clip plays for its length, and a sound that is heard prints "sound NAME".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		internal float clipLength;
		public AnimationClip(string name, float length) { this.name = name; clipLength = length; }
		public float length { get { return clipLength; } }
	}

	public sealed class AnimationState
	{
		public string name;
		public int layer;
		public float speed = 1;
		public WrapMode wrapMode;
		internal AnimationClip clip;
		internal bool playing;
		internal float time;
		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public sealed class Animation : Behaviour
	{
		internal List<AnimationState> states = new List<AnimationState>();
		public WrapMode wrapMode;

		// Unknown names give null, as in the engine.
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, clip = clip }); }

		// Stops the other clips of its layer; a clip that is already playing goes on from where it is.
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null)
				return false;
			foreach (AnimationState other in states)
				if (other != state && other.layer == state.layer)
					other.playing = false;
			if (!state.playing)
			{
				state.playing = true;
				state.time = 0;
			}
			return true;
		}

		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void Stop() { states.ForEach(s => s.playing = false); }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.playing = false; }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }
		public bool isPlaying { get { return states.Exists(s => s.playing); } }

		// A clip that does not loop stops at its length.
		internal void Advance(float dt)
		{
			foreach (AnimationState s in states)
				if (s.playing)
				{
					s.time += dt * s.speed;
					WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
					if (mode != WrapMode.Loop && s.time >= s.clip.length)
						s.playing = false;
				}
		}
	}

	public class AudioClip : Object
	{
		internal float clipLength;
		public AudioClip(string name, float length) { this.name = name; clipLength = length; }
		public float length { get { return clipLength; } }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1, minDistance = 1;
		internal bool playing;

		bool Heard { get { return Live && !mute && AudioListener.volume > 0; } }

		public void Play()
		{
			playing = clip != null;
			if (playing && Heard)
				Console.WriteLine("sound " + clip.name);
		}

		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null && Heard) Console.WriteLine("sound " + clip.name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip != null && AudioListener.volume > 0)
				Console.WriteLine("sound " + clip.name);
		}
	}

	public sealed class ParticleSystem : Component
	{
		internal bool playing;
		public void Play() { playing = true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Material : Object { }

	public class Texture : Object
	{
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
		public int width { get; private set; }
		public int height { get; private set; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Texture> loaded = new Dictionary<string, Texture>();

		// The art is missing: a blank placeholder texture named as asked.
		public static Object Load(string path, Type type)
		{
			if (!loaded.TryGetValue(path, out Texture texture))
				loaded[path] = texture = new Texture(path, 64, 64);
			return texture;
		}
	}
}
