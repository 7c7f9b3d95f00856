namespace Spine {
	/// <summary>
	/// Determines how images are filtered when they are not displayed at their native resolution.</summary>
	/// <seealso cref="TextureLoader.Load(AtlasPage, string)"/>
	public enum TextureFilter {
		/// <summary>
		/// Nearest is the default value 0, and values follow member order.
		/// </summary>
		Nearest, Linear, MipMap, MipMapNearestNearest, MipMapLinearNearest, MipMapNearestLinear, MipMapLinearLinear
	}
}
