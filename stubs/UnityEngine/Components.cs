// Stand-in for the game engine's built-in components and assets (UnityEngine): they hold the state
// that the game sets and reads; nothing is drawn, played or simulated.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public sealed class OneShot
		{
			public AudioSource source;
			public AudioClip clip;
			public float volume;
			public override string ToString() { return source.name + ": " + clip + " x" + volume; }
		}

		/// <summary>Every one-shot played, in order; the host empties it when it shows them.</summary>
		public static readonly List<OneShot> OneShots = new List<OneShot>();
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale) { OneShots.Add(new OneShot { source = this, clip = clip, volume = volumeScale }); }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public bool isPlaying { get; private set; }

		public void AddState(string name) { states.Add(new AnimationState { name = name }); }

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera mainCamera
		{
			get { return Runtime.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public enum RenderingPath { UsePlayerSettings, VertexLit, Forward }

	public class Light : Behaviour { }

	public class Terrain : Behaviour
	{
		public float basemapDistance = 1000f;

		public static Terrain activeTerrain
		{
			get { return Runtime.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Terrain>()).FirstOrDefault(t => t != null && t.enabled); }
		}
	}

	public class Mesh : Object
	{
		readonly List<int[]> subMeshes = new List<int[]> { new int[0] };
		public Vector3[] vertices = new Vector3[0];

		public int subMeshCount
		{
			get { return subMeshes.Count; }
			// Only grows in this stub: a smaller count is ignored, whereas Unity drops the extra
			// sub-meshes.
			set { while (subMeshes.Count < value) subMeshes.Add(new int[0]); }
		}

		/// <summary>All sub-meshes' triangles; setting it leaves one sub-mesh.</summary>
		public int[] triangles
		{
			get { return subMeshes.SelectMany(t => t).ToArray(); }
			set { subMeshes.Clear(); subMeshes.Add(value); }
		}

		public int[] GetTriangles(int submesh) { return subMeshes[submesh]; }

		public void SetTriangles(int[] triangles, int submesh) { subMeshCount = submesh + 1; subMeshes[submesh] = triangles; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// Here mesh is the shared mesh itself; Unity's mesh getter gives the object its own copy
		/// of the shared mesh.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material material
		{
			// Returns the shared first material; Unity's material getter makes and returns an
			// instance for this renderer.
			get { return sharedMaterials.FirstOrDefault(); }
			set { sharedMaterials = new[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class ParticleSystem : Component { }

	public class BoxCollider : Component { }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		/// <summary>The sum of the forces added.</summary>
		public Vector3 force;

		public void AddForce(Vector3 force) { this.force = this.force + force; }
	}
}
