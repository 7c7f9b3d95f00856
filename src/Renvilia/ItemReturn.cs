/*
 * Undo item. It pools every active block and rebuilds the board from the newest snapshot in
 * RememberBlocksManager, which GetRemember removes from the history. Then it spends one item.
 */
using UnityEngine;

namespace Renvilia
{
	public class ItemReturn : Item
	{
		public ItemReturn()
		{
		}
		
		public void UseItem()
		{
			if(ItemCountManager.Instance.returnCount == 0)
			{
				UiManager.Instance.OnShop();
				return;
			}
			
			if(ItemCountManager.Instance.returnCount >= 1)
			{
				OnActive();
			}
		}
		
		public override void OnActive ()
		{
			// With no snapshot the item does nothing and is not spent.
			if(!BaseInstance<RememberBlocksManager>.Instance.hasRemember)
			{
				return;
			}
			
			BlockManager blockManager = BaseInstance<BlockManager>.Instance;
					
			// 블록 제거
			blockManager.ClearBlock(true);
			
			// 과거 블록의 state 만큼 블록 재현
			blockManager.SetPlayBlock(BaseInstance<RememberBlocksManager>.Instance.GetRemember().m_blocks);
			
			ItemCountManager.Instance.ReturnItemUse();
		}
	}
}
