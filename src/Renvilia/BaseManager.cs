/*
 * Adds nothing to BaseInstance<T>; managers derive from it to get the same registered-singleton
 * access.
 */
using UnityEngine;

namespace Renvilia
{
	public class BaseManager<T> : BaseInstance<T>
	{
	}
}
