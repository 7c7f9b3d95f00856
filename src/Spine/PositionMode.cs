namespace Spine {
	/// <summary>
	/// The possible rule to use for the position in a <see cref="PathConstraint"/></summary>
	public enum PositionMode {
		/// <summary>
		/// Fixed is the default value 0.
		/// </summary>
		Fixed, Percent
	}
}
