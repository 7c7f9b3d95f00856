namespace Spine {
	namespace Unity.MeshGeneration {
		public interface ISubmeshSetMeshGenerator {
			/// <summary>Takes a list of instructions and builds a UnityEngine.Mesh data and materials</summary>
			/// <param name="instructions">the submesh instructs needed for building the mesh</param>
			/// <param name="startSubmesh">the starting point in the submeshinstruction list</param>
			/// <param name="endSubmesh">the ending point in the submeshinstruction list</param>
			MeshAndMaterials GenerateMesh(ExposedList<SubmeshInstruction> instructions, int startSubmesh, int endSubmesh);
	
			bool GenerateNormals { get; set;}
		}
	}
}
