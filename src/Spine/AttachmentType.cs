namespace Spine {
	/// <summary>
	/// Determines how a slot attachment is loaded.</summary>
	public enum AttachmentType {
		/// <summary>
		/// Member order sets the underlying values 0 to 4, so reordering changes any stored
		/// integer.
		/// </summary>
		Region, Boundingbox, Mesh, Linkedmesh, Path
	}
}
