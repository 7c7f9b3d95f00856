/*
 * Contract for creating each attachment type for a skin; only the region and mesh creators also
 * receive a path.
 */
using System;

namespace Spine {
	public interface AttachmentLoader {
		RegionAttachment NewRegionAttachment (Skin skin, String name, String path);

		MeshAttachment NewMeshAttachment (Skin skin, String name, String path);

		BoundingBoxAttachment NewBoundingBoxAttachment (Skin skin, String name);

		PathAttachment NewPathAttachment (Skin skin, String name);
	}
}
