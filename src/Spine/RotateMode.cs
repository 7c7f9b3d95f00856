namespace Spine {
	/// <summary>
	/// The possible rotate mixes for a <see cref="PathConstraint"/></summary>
	public enum RotateMode {
		/// <summary>
		/// Tangent is the default value 0.
		/// </summary>
		Tangent,
        Chain,
        ChainScale
    }
}
