// Stand-in for Unity's renderers, materials, terrain, particles, animation and audio: they hold their values and draw or sound nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;

		public Material() { colors["_Color"] = Color.white; }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			mainTexture = source.mainTexture;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Color GetColor(string property) => colors.GetValueOrDefault(property, Color.white);
		public void SetColor(string property, Color value) => colors[property] = value;
		public Vector2 GetTextureOffset(string property) => offsets.GetValueOrDefault(property);
		public void SetTextureOffset(string property, Vector2 value) => offsets[property] = value;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material() };
		bool instanced;

		/// <summary>Like Unity, the first read gives this renderer its own copies of its materials.</summary>
		public Material[] materials
		{
			get
			{
				if (!instanced) { mats = mats.Select(m => new Material(m)).ToArray(); instanced = true; }
				return (Material[])mats.Clone();
			}
			set { mats = (Material[])value.Clone(); instanced = true; }
		}
		public Material material { get => materials[0]; set => materials = new[] { value }; }
		public Material sharedMaterial { get => mats[0]; set => mats = new[] { value }; }
		internal override void Copied(Dictionary<Object, Object> map) => instanced = false;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public float startWidth { get; private set; } = 1;
		public float endWidth { get; private set; } = 1;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
		internal override void Copied(Dictionary<Object, Object> map)
		{
			base.Copied(map);
			positions = (Vector3[])positions.Clone();
		}
	}

	public class SplatPrototype
	{
		public Vector2 tileOffset;
	}

	public class TerrainData : Object
	{
		SplatPrototype[] splats = { new SplatPrototype() };
		/// <summary>Like Unity, hands out and takes copies: a change counts once the array is set back.</summary>
		public SplatPrototype[] splatPrototypes { get => Copy(splats); set => splats = Copy(value); }
		static SplatPrototype[] Copy(SplatPrototype[] from) => from.Select(p => new SplatPrototype { tileOffset = p.tileOffset }).ToArray();
		/// <summary>
		/// Does nothing here; setting splatPrototypes already stores the copies.
		/// </summary>
		public void RefreshPrototypes() { }
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
	}

	public class Canvas : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 velocity;
		}

		Particle[] particles = new Particle[0];
		public bool isPlaying { get; private set; }
		public bool enableEmission = true;
		public float startDelay;
		public int particleCount => particles.Length;

		/// <summary>
		/// Only sets the flag: nothing is emitted, so particleCount changes only through
		/// SetParticles, unlike Unity's Play, which starts emitting.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public int GetParticles(Particle[] into)
		{
			int n = Math.Min(into.Length, particles.Length);
			Array.Copy(particles, into, n);
			return n;
		}
		public void SetParticles(Particle[] from, int size) => particles = from.Take(size).ToArray();
		internal override void Copied(Dictionary<Object, Object> map) => particles = (Particle[])particles.Clone();
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
		public AnimationState this[string name] => states.GetValueOrDefault(name);
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, unlike Unity, where it turns false once the
		/// clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;

		/// <summary>Makes a "One shot audio" object playing the clip, gone after the clip's length.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			if (clip is null) throw new ArgumentNullException(nameof(clip));
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			var source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Engine.Destroy(go, clip.length);
		}
	}
}
