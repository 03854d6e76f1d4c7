// Stand-in for Unity: legacy Animation with clips of straight-line curves, the Animator with the
// states that the start gives it, and the audio members that the sound player calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class AnimationCurve
	{
		readonly SortedList<float, float> keys = new SortedList<float, float>();

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			var curve = new AnimationCurve();
			curve.AddKey(timeStart, valueStart);
			curve.AddKey(timeEnd, valueEnd);
			return curve;
		}

		public int AddKey(float time, float value)
		{
			keys[time] = value;
			return keys.IndexOfKey(time);
		}

		internal float length { get { return keys.Keys.Last(); } }

		/// <summary>Straight lines between the keys; before the first and after the last, their values.</summary>
		public float Evaluate(float time)
		{
			int i = 1;
			while (i < keys.Count - 1 && keys.Keys[i] < time) i++;
			float t0 = keys.Keys[i - 1], t1 = keys.Keys[i];
			float k = Math.Clamp((time - t0) / (t1 - t0), 0f, 1f);
			return keys.Values[i - 1] + (keys.Values[i] - keys.Values[i - 1]) * k;
		}
	}

	public sealed class AnimationClip : Object
	{
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
	}

	/// <summary>Legacy Animation: a playing clip moves its object's localPosition and stops after its last key.</summary>
	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		float time;

		public bool isPlaying { get { return playing != null; } }
		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public AnimationClip GetClip(string name) { AnimationClip c; return clips.TryGetValue(name, out c) ? c : null; }
		public void RemoveClip(string clipName) { clips.Remove(clipName); }

		public bool Play(string animation)
		{
			playing = GetClip(animation);
			time = 0;
			return playing != null;
		}

		internal override void Tick(float deltaTime)
		{
			if (playing == null) return;
			time += deltaTime;
			Vector3 p = transform.localPosition;
			foreach (KeyValuePair<string, AnimationCurve> c in playing.curves)
			{
				if (c.Key == "localPosition.x") p.x = c.Value.Evaluate(time);
				if (c.Key == "localPosition.y") p.y = c.Value.Evaluate(time);
			}
			transform.localPosition = p;
			if (time >= playing.curves.Values.Max(c => c.length)) playing = null;
		}

		internal override Component CloneFor(GameObject go)
		{
			var a = (Animation)base.CloneFor(go);
			a.clips = new Dictionary<string, AnimationClip>(clips);
			a.playing = null;
			return a;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>
	/// The controller is a scene asset, so the start gives each Animator its states: the parameter
	/// change that enters a state, and how long the state lasts before the default state returns.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, KeyValuePair<string, float>> states = new Dictionary<string, KeyValuePair<string, float>>();
		string current = "";
		float left;

		/// <summary>For the start: a trigger name, or "name=value" for an integer.</summary>
		public void AddState(string parameter, string state, float seconds) { states[parameter] = new KeyValuePair<string, float>(state, seconds); }

		public void SetTrigger(string name) { Enter(name); }
		public void SetInteger(string name, int value) { Enter(name + "=" + value); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = current }; }

		void Enter(string parameter)
		{
			KeyValuePair<string, float> s;
			if (!states.TryGetValue(parameter, out s)) return;
			current = s.Key;
			left = s.Value;
		}

		internal override void Tick(float deltaTime)
		{
			left -= deltaTime * speed;
			if (left <= 0) current = "";
		}

		internal override Component CloneFor(GameObject go)
		{
			var a = (Animator)base.CloneFor(go);
			a.states = new Dictionary<string, KeyValuePair<string, float>>(states);
			return a;
		}
	}

	public sealed class AudioClip : Object { }

	/// <summary>There is no sound device here: a played clip is said on the console.</summary>
	public sealed class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + clip.name); }
	}
}
