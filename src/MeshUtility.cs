using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Measures what an object shows, in world units. The stand-in engine draws no meshes, so the
/// measure is taken from the parts that have a size: colliders, sliced sprites (their dimensions,
/// in pixels of LayerManager.PIXELS_PER_UNIT) and text meshes (the estimated bounds of their text).
/// </summary>
public static class MeshUtility
{
	/// <summary>
	/// The size of the box around the object's parts, and its children's with includeChildren
	/// (the inactive ones too with includeInactive); zero when none has a size.
	/// </summary>
	public static Vector3 GetSize(this GameObject go, bool includeChildren = true, bool includeInactive = true)
	{
		Transform[] parts = includeChildren ? go.GetComponentsInChildren<Transform>(includeInactive) : new[] { go.transform };

		bool found = false;
		Bounds bounds = new Bounds();
		foreach (Transform part in parts)
		{
			foreach (Bounds partBounds in GetPartBounds(part))
			{
				if (found)
				{
					bounds.Encapsulate(partBounds);
				}
				else
				{
					bounds = partBounds;
					found = true;
				}
			}
		}
		return bounds.size;
	}

	private static IEnumerable<Bounds> GetPartBounds(Transform part)
	{
		foreach (Collider collider in part.GetComponents<Collider>())
		{
			yield return collider.bounds;
		}

		foreach (tk2dSlicedSprite sprite in part.GetComponents<tk2dSlicedSprite>())
		{
			Vector3 size = new Vector3(sprite.dimensions.x * sprite.scale.x, sprite.dimensions.y * sprite.scale.y, 0f) / LayerManager.PIXELS_PER_UNIT;
			yield return new Bounds(part.position, Vector3.Scale(part.lossyScale, size));
		}

		foreach (tk2dTextMesh textMesh in part.GetComponents<tk2dTextMesh>())
		{
			yield return new Bounds(part.position, Vector3.Scale(part.lossyScale, textMesh.GetEstimatedMeshBoundsForString(textMesh.text).size));
		}
	}
}
