/*
 * Merges every enabled child mesh into one mesh per material at start, then hides the original
 * renderers. Meshes are grouped in a table keyed by material. With a single material the result
 * goes on this object; otherwise each material gets its own child object. It does nothing on
 * systems with less than 513 MB of memory unless the object is static.
 */
using System;
using System.Collections;
using UnityEngine;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour
{
	public bool generateTriangleStrips = true;

	public CombineChildren()
	{
	}

	private void Start()
	{
		if (SystemInfo.systemMemorySize < 513 && !base.gameObject.isStatic)
		{
			return;
		}
		Component[] filters = base.GetComponentsInChildren(typeof(MeshFilter));
		Matrix4x4 worldToLocalMatrix = base.transform.worldToLocalMatrix;
		Hashtable materialToMesh = new Hashtable();
		int index = 0;
		while (index < (int)filters.Length)
		{
			MeshFilter filter = (MeshFilter)filters[index];
			Renderer renderer = filters[index].renderer;
			MeshCombineUtility.MeshInstance meshInstance = new MeshCombineUtility.MeshInstance();
			meshInstance.mesh = filter.sharedMesh;
			if (renderer != null && renderer.enabled && meshInstance.mesh != null)
			{
				// Moves child vertices into this object's local space, so the combined mesh lines
				// up under this transform.
				meshInstance.transform = worldToLocalMatrix * filter.transform.localToWorldMatrix;
				Material[] sharedMaterials = renderer.sharedMaterials;
				for (int i = 0; i < (int)sharedMaterials.Length; i++)
				{
					// Materials beyond the mesh's submesh count reuse the last submesh: with 3
					// materials and 2 submeshes the indices are 0, 1, 1.
					meshInstance.subMeshIndex = Math.Min(i, meshInstance.mesh.subMeshCount - 1);
					ArrayList instances = (ArrayList)materialToMesh[sharedMaterials[i]];
					if (instances != null)
					{
						instances.Add(meshInstance);
					}
					else
					{
						instances = new ArrayList();
						instances.Add(meshInstance);
						materialToMesh.Add(sharedMaterials[i], instances);
					}
				}
				renderer.enabled = false;
			}
			index++;
		}
		foreach (DictionaryEntry entry in materialToMesh)
		{
			ArrayList elements = (ArrayList)entry.Value;
			MeshCombineUtility.MeshInstance[] meshInstances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
			// With only one material, the combined mesh replaces this object's own filter and
			// renderer instead of going on a child.
			if (materialToMesh.Count == 1)
			{
				if (base.GetComponent(typeof(MeshFilter)) == null)
				{
					base.gameObject.AddComponent(typeof(MeshFilter));
				}
				if (!base.GetComponent("MeshRenderer"))
				{
					base.gameObject.AddComponent("MeshRenderer");
				}
				((MeshFilter)base.GetComponent(typeof(MeshFilter))).mesh = MeshCombineUtility.Combine(meshInstances, this.generateTriangleStrips);
				base.renderer.material = (Material)entry.Key;
				base.renderer.enabled = true;
			}
			else
			{
				GameObject gameObject = new GameObject("Combined mesh");
				gameObject.transform.parent = base.transform;
				// The identity local transform keeps the local-space vertices where they were
				// computed.
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.localRotation = Quaternion.identity;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.AddComponent(typeof(MeshFilter));
				gameObject.AddComponent("MeshRenderer");
				gameObject.renderer.material = (Material)entry.Key;
				((MeshFilter)gameObject.GetComponent(typeof(MeshFilter))).mesh = MeshCombineUtility.Combine(meshInstances, this.generateTriangleStrips);
			}
		}
	}
}
