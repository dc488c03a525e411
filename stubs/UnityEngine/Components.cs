// Stand-in for Unity's built-in components (audio, Animator, SpriteRenderer, Camera) and touch Input.
// Sound and pictures are not produced: the components keep the state that the game sets.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		private bool playing;
		private double end;

		public bool isPlaying { get { return playing && (loop || Runtime.now < end); } }

		public void Play()
		{
			playing = clip != null;
			end = Runtime.now + (clip == null ? 0 : clip.length);
		}

		public void Stop() { playing = false; }
	}

	public class AudioListener : Behaviour { }

	/// <summary>
	/// Plays its clip each time its object is enabled: after length seconds it sends endEvent, the
	/// clip's animation event, to its object. host/ sets both.
	/// </summary>
	public class Animator : Behaviour
	{
		public float length = 0.5f;
		public string endEvent = "OnAnimationEnd";
		/// <summary>The clip is the same whatever its parameters say: nothing is drawn here.</summary>
		public void SetBool(string name, bool value) { }

		private void OnEnable() { Runtime.StartCoroutine(this, Play()); }

		private IEnumerator Play()
		{
			yield return new WaitForSeconds(length);
			if (enabled) gameObject.SendMessage(endEvent, null);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>An orthographic camera over a 1080x1920 screen; the one tagged MainCamera is main.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Runtime.Objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		private float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 at = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit + at.x, (p.y - Screen.height / 2f) / PixelsPerUnit + at.y, p.z + at.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 at = transform.position;
			return new Vector3((p.x - at.x) * PixelsPerUnit + Screen.width / 2f, (p.y - at.y) * PixelsPerUnit + Screen.height / 2f, p.z - at.z);
		}
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>One finger, fed by host/ one frame at a time.</summary>
	public static class Input
	{
		private static Touch? touch;

		public static int touchCount { get { return touch == null ? 0 : 1; } }
		public static Touch GetTouch(int index) { return touch.Value; }
		public static Vector3 mousePosition { get; private set; }

		public static void SetTouch(TouchPhase phase, Vector3 position)
		{
			touch = new Touch { phase = phase };
			mousePosition = position;
		}

		public static void ClearTouch() { touch = null; }
	}
}
