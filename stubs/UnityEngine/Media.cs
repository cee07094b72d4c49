// Stand-in for the Unity engine: sprites, animation, sound and the camera; sound is a line on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool flipX;
		public int sortingOrder;
	}

	public class Animator : Component
	{
		private Dictionary<string, object> m_parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => m_parameters[name] = value;

		public bool GetBool(string name) => m_parameters.TryGetValue(name, out object value) && (bool)value;

		public void SetInteger(string name, int value) => m_parameters[name] = value;

		public int GetInteger(string name) => m_parameters.TryGetValue(name, out object value) ? (int)value : 0;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => PlayOneShot(clip);

		public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound: {gameObject.name} plays {clip?.name}");

		public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"sound: {gameObject.name} plays {clip?.name} at volume {volumeScale}");
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;
		/// <summary>
		/// The aspect is fixed at 16:9 here, whereas Unity takes it from the screen or target
		/// texture.
		/// </summary>
		public float aspect = 16f / 9f;
	}
}
