namespace Spine {
	/// <summary>
	/// Describes image formats.</summary>
	public enum Format {
		/// <summary>
		/// Values follow member order from 0, so reordering changes any stored integer.
		/// </summary>
		Alpha, Intensity, LuminanceAlpha, RGB565, RGBA4444, RGB888, RGBA8888
	}
}
