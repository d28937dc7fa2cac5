// Part of the stand-in for the Unity engine: audio, animation, navigation agent, colliders, rigidbody,
// renderer and camera, each doing only its plain work (no sound, no renderer, no physics engine, no nav mesh).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

/// <summary>A placeholder: no samples.</summary>
public class AudioClip : Object { }

/// <summary>Each play is written to the engine's log with the clip's name.</summary>
public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool isPlaying { get; private set; }
	public void Play() {
		isPlaying = true;
		PlayClipAtPoint(clip, transform.position);
	}
	public void Stop() => isPlaying = false;
	public void PlayOneShot(AudioClip clip) => PlayClipAtPoint(clip, transform.position);
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Log.Add("audio " + clip?.name);
}

public class AudioListener {
	public static float volume = 1;
	public static bool pause;
}

public class AnimationState {
	public string name;
	public float length = 1, speed = 1, normalizedTime;
}

public enum PlayMode { StopSameLayer, StopAll }

/// <summary>The playing state advances by deltaTime x speed / length and, at its end, stops and returns to 0.</summary>
public class Animation : Behaviour, IEnumerable {
	readonly List<AnimationState> states = new List<AnimationState>();
	AnimationState playing;
	public AnimationState this[string name] => states.Find(s => s.name == name);
	public IEnumerator GetEnumerator() => states.GetEnumerator();
	/// <summary>Host side: adds a clip of the given length in seconds.</summary>
	public void Add(string name, float length) => states.Add(new AnimationState { name = name, length = length });
	public bool Play(string name) {
		AnimationState next = this[name];
		if (playing != null && playing != next) playing.normalizedTime = 0;
		playing = next;
		return next != null;
	}
	public void CrossFade(string name, float fadeLength, PlayMode mode) => Play(name);
	internal override void Tick(float dt) {
		if (playing == null) return;
		playing.normalizedTime += dt * playing.speed / playing.length;
		if (playing.normalizedTime < 1) return;
		playing.normalizedTime = 0;
		playing = null;
	}
}

/// <summary>Moves in a straight line toward its destination at its speed, facing it.</summary>
public class NavMeshAgent : Behaviour {
	public float speed = 3.5f;
	public Vector3 destination;
	bool hasPath, stopped;
	public bool SetDestination(Vector3 target) {
		destination = target;
		hasPath = true;
		stopped = false;
		return true;
	}
	public void Stop() => stopped = true;
	public void Resume() => stopped = false;
	internal override void Tick(float dt) {
		if (!hasPath || stopped) return;
		Vector3 way = destination - transform.position;
		if (way.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(way);
		if (way.magnitude <= speed * dt) {
			transform.position = destination;
			hasPath = false;
		}
		else transform.position += way.normalized * (speed * dt);
	}
}

/// <summary>Tested as a sphere: centre (local) and radius.</summary>
public class Collider : Behaviour {
	public Vector3 center;
	public float radius = 0.5f;
	internal Vector3 Centre => transform.position + transform.rotation * center;
}

public class SphereCollider : Collider { }

public class CapsuleCollider : Collider { }

public struct RaycastHit {
	public Vector3 point;
	public float distance;
	public Collider collider;
	public Transform transform => collider.transform;
}

public class Physics {
	/// <summary>The nearest enabled collider on an active object along the ray.</summary>
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
		hitInfo = new RaycastHit { distance = float.MaxValue };
		Vector3 d = direction.normalized;
		foreach (GameObject g in Engine.Objects)
			foreach (Component c in g.components)
				if (c is Collider col && col.enabled) {
					Vector3 oc = col.Centre - origin;
					float along = Vector3.Dot(oc, d), miss2 = Vector3.Dot(oc, oc) - along * along, r2 = col.radius * col.radius;
					if (miss2 > r2) continue;
					float t = along - System.MathF.Sqrt(r2 - miss2);
					if (t < 0) t = along + System.MathF.Sqrt(r2 - miss2);
					if (t >= 0 && t < hitInfo.distance) hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = col };
				}
		return hitInfo.collider != null;
	}
}

/// <summary>Plain values: nothing moves it.</summary>
public class Rigidbody : Component {
	public Vector3 velocity { get; set; }
	public bool isKinematic;
}

public class Collision {
	public GameObject gameObject;
}

public class Material {
	public Color color = Color.white;
}

public class Renderer : Component {
	public Material material = new Material();
}

public class Camera : Behaviour { }
}
