/*
 * Base for one state of the step sequence. Entering activates its GameObject and leaving
 * deactivates it; Init and OnUpdate do nothing unless overridden.
 */
using UnityEngine;

namespace Renvilia
{
	public class Step : MonoBehaviour
	{
		public virtual void Init ()
		{
		}
		public virtual void OnEnter ()
		{
			gameObject.SetActive(true);
		}
		public virtual void OnUpdate()
		{
		}
		public virtual void OnLeave ()
		{
			gameObject.SetActive(false);
		}
	} // class Step : MonoBehaviour
} // namespace Renvilia
