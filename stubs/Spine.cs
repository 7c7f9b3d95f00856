// Stand-in for the Spine runtime types that the interfaces in src/Spine name. Nothing calls their
// members, so they are empty.
namespace Spine
{
	public class Skeleton { }
	public class Skin { }
	public class Slot { }
	public class Event { }
	public class AtlasPage { }
	public class RegionAttachment { }
	public class MeshAttachment { }
	public class BoundingBoxAttachment { }
	public class PathAttachment { }
	public class ExposedList<T> { }
	public class SubmeshInstruction { }
	public class SubmeshedMeshInstruction { }
	public class MeshAndMaterials { }
}
