/*
 * Keeps the item in use and drives the item UI animation: OnItem(true) plays "item_use" and
 * OnItem(false) plays "item_cancel". Nothing plays if no Animation is assigned.
 */
using UnityEngine;

namespace Renvilia
{
	public class ItemManager : BaseManager<ItemManager> 
	{
		protected Item m_activeItem;
		public Item ActiveItem
		{
			get {
				return m_activeItem;
			}
			set {
				m_activeItem = value;
			}
		}
		
		public Animation m_aniItemUI;

        public void OnItem(bool show)
        {
            if(m_aniItemUI != null)
            {
                m_aniItemUI.Play(show ? "item_use" : "item_cancel");
            }
        }
	}
}
