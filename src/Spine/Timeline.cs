namespace Spine {
	/// <summary>
	/// The interface for all timelines.</summary>
	public interface Timeline {
		/// <summary>
		/// Applies this timeline to a skeleton.
		/// </summary>
		/// <param name="skeleton">The skeleton the timeline is being applied to.</param>
		/// <param name="lastTime">The last time in seconds the timeline has been applied.</param>
		/// <param name="time">The current time in seconds the timeline is being applied.</param>
		/// <param name="events">If the timeline is being applied forward, the event timelines may 
		/// fire events with times between <code>lastTime</code> (exclusive) and <code>time</code> (inclusive).</param>
		/// <param name="alpha">1 applies the full effect of the timeline, values &lt; 1 blend the effect
		/// with the current pose.</param>
		void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
