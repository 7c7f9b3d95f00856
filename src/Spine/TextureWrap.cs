namespace Spine {
	/// <summary>
	/// Determines how images are wrapped when their texture coordinates are outside the [0, 1] range.</summary>
	public enum TextureWrap {
		/// <summary>
		/// MirroredRepeat is the default value 0.
		/// </summary>
		MirroredRepeat, ClampToEdge, Repeat
	}
}
