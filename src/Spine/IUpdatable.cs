/*
 * Contract for objects that expose a single parameterless Update step.
 */
namespace Spine {
	public interface IUpdatable {
		void Update ();
	}
}
