// Stand-in for the HOTween tweening library: To() moves the named field or property of the target
// linearly from its value to the end value over the given seconds of scaled time, frame by frame,
// and lands on the end value.
using System;
using UnityEngine;

namespace Holoville.HOTween {

	public enum EaseType { Linear }

	public class TweenParms {
		internal string property;
		internal object endValue;

		public TweenParms Prop(string propertyName, object endValue) {
			property = propertyName;
			this.endValue = endValue;
			return this;
		}

		public TweenParms Ease(EaseType easeType) { return this; }
	}

	public class HOTween : MonoBehaviour {
		object target;
		System.Reflection.FieldInfo field;
		float from, to, duration, elapsed;

		public static void Init(bool permanentInstance, bool renameInstance, bool allowEditor) { }

		public static void To(object target, float duration, TweenParms parms) {
			HOTween t = new GameObject("HOTween").AddComponent<HOTween>();
			t.target = target;
			t.field = target.GetType().GetField(parms.property);
			t.from = Convert.ToSingle(t.field.GetValue(target));
			t.to = Convert.ToSingle(parms.endValue);
			t.duration = duration;
		}

		void Update() {
			elapsed += Time.deltaTime;
			float k = Math.Min(1, elapsed / duration);
			field.SetValue(target, Convert.ChangeType(from + (to - from) * k, field.FieldType));
			if (k >= 1) Destroy(gameObject);
		}
	}
}
