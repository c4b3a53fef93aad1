// Stand-in for the Unity engine, not Unity itself: the UI components and events the scripts use.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float alpha = 1;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		/// <summary>A press, as the host's input sends it: a disabled or hidden button ignores it.</summary>
		public void Press ()
		{
			if (enabled && gameObject.activeInHierarchy)
				onClick.Invoke ();
		}

		public class ButtonClickedEvent : UnityEvent { }
	}

	public class Toggle : Behaviour
	{
		bool on;
		public ToggleEvent onValueChanged = new ToggleEvent ();

		public bool isOn {
			get => on;
			set {
				if (on == value)
					return;
				on = value;
				onValueChanged.Invoke (value);
			}
		}

		public class ToggleEvent : UnityEvent<bool> { }
	}

	/// <summary>Keeps its value within minValue..maxValue.</summary>
	public class Slider : Behaviour
	{
		float min, max = 1, current;

		public float minValue { get => min; set { min = value; this.value = current; } }
		public float maxValue { get => max; set { max = value; this.value = current; } }
		public float value { get => current; set => current = value < min ? min : value > max ? max : value; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	public abstract class UnityEventBase { }

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call) => calls.Add (call);
		public void RemoveAllListeners () => calls.Clear ();
		public void Invoke () { foreach (UnityAction c in calls.ToArray ()) c (); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) => calls.Add (call);
		public void Invoke (T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray ()) c (arg0); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Holds the namespace that Points.cs imports; the scripts load scenes through Application.</summary>
	public static class SceneManager { }
}
