/*
 * Forwards a click on this object to BlockSelected as a selection of m_block.
 */
using UnityEngine;

namespace Renvilia
{
	public class BlockClick : MonoBehaviour
	{
		public Block m_block;

		void OnClick()
		{
			BlockSelected.Instance.Selected = m_block;
		}
	}
}
