// Stand-in for Unity's UI (UnityEngine.UI) and UnityEvent: Text, Image, Toggle and Button, with
// only the members that the game scripts and the start call. Nothing is drawn; the start prints
// what they hold.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToList()) call(); }

		/// <summary>A copy whose calls on objects of a copied tree go to their copies, as Instantiate does.</summary>
		internal UnityEvent Remap(Dictionary<Object, Object> map)
		{
			var e = (UnityEvent)Activator.CreateInstance(GetType());
			foreach (UnityAction call in calls)
			{
				Object target;
				e.calls.Add(call.Target is Object o && map.TryGetValue(o, out target) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method) : call);
			}
			return e;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite overrideSprite;
		public float fillAmount = 1;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
