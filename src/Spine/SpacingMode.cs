namespace Spine {
	/// <summary>
	/// The possible type of spacing to use in a <see cref="PathConstraint"/>
	/// </summary>
	public enum SpacingMode {
		/// <summary>
		/// Length is the default value 0.
		/// </summary>
		Length, Fixed, Percent
	}
}
