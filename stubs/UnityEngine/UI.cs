// Stand-in for Unity's UI (UnityEngine.UI and UnityEngine.Events): widgets keep their state; host/
// shows them as text and runs a button's or toggle's handlers.
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		private UnityAction calls;
		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { if (calls != null) calls(); }

		/// <summary>A copy whose calls go to the remapped targets, as Instantiate wires a clone.</summary>
		internal UnityEvent Copy(System.Func<object, object> remap)
		{
			var copy = new UnityEvent();
			if (calls != null)
				foreach (UnityAction call in calls.GetInvocationList())
					copy.calls += call.Target == null ? call : (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), remap(call.Target), call.Method);
			return copy;
		}
	}

	public class UnityEvent<T0>
	{
		private UnityAction<T0> calls;
		public void AddListener(UnityAction<T0> call) { calls += call; }
		public void Invoke(T0 arg0) { if (calls != null) calls(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }

		/// <summary>Sizes the picture for the renderer, which is not here.</summary>
		public void SetNativeSize() { }
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	/// <summary>Setting isOn to a new value runs onValueChanged, as in Unity.</summary>
	public class Toggle : Selectable
	{
		private bool on = true;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	/// <summary>What is typed shows in its text component, the Text that the game reads.</summary>
	public class InputField : Selectable
	{
		public Text textComponent;
		private string value = "";

		public string text
		{
			get { return value; }
			set
			{
				this.value = value;
				if (textComponent != null) textComponent.text = value;
			}
		}
	}
}

namespace UnityEngine.Assertions
{
	/// <summary>AdtechStudio imports this namespace and calls none of it.</summary>
	internal static class Assert { }
}
