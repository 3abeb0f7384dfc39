// Stand-in for the Unity 4 engine's components (nothing is drawn or heard): Renderer, Material,
// LineRenderer, Collider, AudioSource, Animation, GUITexture and the textures keep the state that
// the scripts read back or the start shows; clips run for the lengths that level 0 gives them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Texture : Object {
}

public class Texture2D : Texture {
}

public class Material : Object {
	public Color color = Color.white;
	public Texture mainTexture;
	public Vector2 mainTextureOffset;

	public void SetColor(string propertyName, Color value) {
		color = value;
	}

	public void SetTextureOffset(string propertyName, Vector2 offset) {
		mainTextureOffset = offset;
	}

	public void SetTextureScale(string propertyName, Vector2 scale) {
	}

	internal Material Copy() {
		return (Material)MemberwiseClone();
	}
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();

	internal override Component Copy(GameObject to) {
		Renderer r = (Renderer)base.Copy(to);
		r.material = material.Copy();
		return r;
	}
}

public class LineRenderer : Renderer {
	public void SetPosition(int index, Vector3 position) {
	}
}

/// <summary>
/// A sphere of the given radius at its object's world position.
/// </summary>
public class Collider : Component {
	public bool enabled = true;
	public float radius;
}

public class GUITexture : Behaviour {
}

public class AudioSource : Behaviour {
	public float volume = 1;
	public bool mute, isPlaying;

	public void Play() {
		isPlaying = true;
	}

	public void Pause() {
		isPlaying = false;
	}
}

public class AnimationState {
	public string name;
	public float length;
	internal float time;
}

public class Animation : Behaviour {
	Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
	AnimationState playing, queued;

	public void AddClip(string name, float length) {
		clips[name] = new AnimationState { name = name, length = length };
	}

	public AnimationState this[string name] { get { return clips[name]; } }

	/// <summary>
	/// Starts the clip from its beginning and stops the others.
	/// </summary>
	public void Play(string animation) {
		playing = clips[animation];
		playing.time = 0;
		queued = null;
	}

	/// <summary>
	/// Starts the clip when the playing one ends, or now when none plays.
	/// </summary>
	public void PlayQueued(string animation) {
		if (playing == null)
			Play(animation);
		else
			queued = clips[animation];
	}

	public bool IsPlaying(string name) {
		return playing != null && playing.name == name;
	}

	internal void Advance(float seconds) {
		if (playing == null)
			return;
		playing.time += seconds;
		if (playing.time >= playing.length - 0.0001f) {
			playing = null;
			if (queued != null)
				Play(queued.name);
		}
	}

	internal override Component Copy(GameObject to) {
		Animation a = (Animation)base.Copy(to);
		a.clips = clips.Values.ToDictionary(c => c.name, c => new AnimationState { name = c.name, length = c.length });
		a.playing = a.queued = null;
		return a;
	}
}

}
