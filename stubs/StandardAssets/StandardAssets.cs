// Stand-in for Unity's Standard Assets (not on this machine): the cross-platform input's virtual axes, which
// the on-screen joystick sets (here the host's "axis" command), and the first person controller's gravity.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string name) { return axes.TryGetValue(name, out var v) ? v : 0f; }
		public static void SetAxis(string name, float value) { axes[name] = Mathf.Clamp(value, -1f, 1f); }
	}

	public class Joystick : MonoBehaviour { }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
	public class FirstPersonController : MonoBehaviour
	{
		public bool enableGravity = true;
	}
}
