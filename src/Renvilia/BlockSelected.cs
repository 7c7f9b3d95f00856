/*
 * Holds the block last clicked through Block or BlockClick, and forgets it on OnEnter.
 */
namespace Renvilia
{
	public class BlockSelected : BaseInstance<BlockSelected>
	{
		public Block Selected
		{
			get
			{
				return m_selected;
			}
			set
			{
				m_selected = value;
			}
		}

		public override void OnEnter()
		{
			m_selected = null;
		}

		protected Block m_selected;
	}
}
