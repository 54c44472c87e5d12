/*
 * Stand-in for the Unity engine (4.x API): the built-in components and assets that the game's
 * scripts use. Nothing is drawn or simulated; placeholder clips and blank textures stand in for art.
 */
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object { }

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUIElement : Behaviour { }

	public sealed class GUITexture : GUIElement {
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// A point hits the texture when it lies in its pixel rectangle.
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public sealed class GUIText : GUIElement {
		public string text = "";
		public Vector2 pixelOffset;
		public Font font;
		public Material material = new Material();
	}

	public sealed class AnimationState {
		public string name;
		public float speed = 1;
	}

	public sealed class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		float playedAt = float.NegativeInfinity;

		// Every clip is a placeholder of one second.
		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState state)) {
					state = new AnimationState { name = name };
					states[name] = state;
				}
				return state;
			}
		}

		public bool isPlaying { get { return Time.time - playedAt < 1f; } }

		public bool Play(string animation) {
			AnimationState state = this[animation];
			playedAt = Time.time;
			return state != null;
		}
	}

	public sealed class AudioSource : Behaviour {
		public float volume = 1;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }

		public void Stop() {
			isPlaying = false;
			time = 0;
		}
	}

	public sealed class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public sealed class Camera : Behaviour {
		public float fov = 60;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public sealed class Rigidbody : Component {
		public float drag;
		public Vector3 velocity;
	}

	public class Joint : Component {
		public float breakForce = float.PositiveInfinity;
		public float breakTorque = float.PositiveInfinity;
	}

	public sealed class HingeJoint : Joint { }
}
