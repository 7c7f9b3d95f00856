/*
 * Contract for building a Unity mesh from a Skeleton at a write-only scale, exposing the latest
 * result.
 */
using UnityEngine;
using Spine.Unity.MeshGeneration;

namespace Spine {
	namespace Unity.MeshGeneration {
		public interface ISimpleMeshGenerator {
			float Scale {
				set;
			}

			UnityEngine.Mesh GenerateMesh(Skeleton skeleton);
			
			UnityEngine.Mesh LastGeneratedMesh { get; }
		}
	}
}
