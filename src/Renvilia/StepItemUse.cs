using UnityEngine;

namespace Renvilia
{
	/// <summary>
	/// Step with no behaviour beyond the base activate and deactivate.
	/// </summary>
	public class StepItemUse : Step
	{
	} // class StepItemUse : Step
} // namespace Renvilia
