// Stand-in for the engine's standard-asset mesh combiner: merges mesh parts into one mesh.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	/// <summary>One mesh with each instance's vertices through its matrix and its sub-mesh's
	/// triangles; the result is a triangle list whatever generateStrips asks.</summary>
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		List<Vector3> vertices = new List<Vector3>();
		List<int> triangles = new List<int>();
		foreach (MeshInstance combine in combines)
		{
			int offset = vertices.Count;
			foreach (Vector3 vertex in combine.mesh.vertices) vertices.Add(combine.transform.MultiplyPoint(vertex));
			foreach (int index in combine.mesh.GetTriangles(combine.subMeshIndex)) triangles.Add(index + offset);
		}
		return new Mesh { name = "Combined Mesh", vertices = vertices.ToArray(), triangles = triangles.ToArray() };
	}
}
