/*
 * A numbered tile on the game board: Type is its value and also names its sprite, and Index places
 * it in a slot and sets its draw depth. BlockScroll marks State for merges, and Move slides the
 * tile toward its target slot over m_moveTime seconds, then reports arrival to EventCountManager.
 * BlockUpdate then applies the State: commit the slot, commit and double the value, or remove the
 * tile.
 */
using UnityEngine;

namespace Renvilia
{
	public class Block : MonoBehaviour
	{
		/// <summary>
		/// The sprite is renamed to the value's decimal text, so a 16 shows sprite "16"; the number
		/// label only changes in ShowNumber.
		/// </summary>
		public long Type
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
				m_uiSpriteBlock.spriteName = value.ToString();
				if(null != m_labelNumberForBlockList)
				{
					m_labelNumberForBlockList.text = value.ToString();
				}
			}
		}
		public int Index
		{ 
			get
			{ 
				return m_index; 
			}
			set
			{ 
				m_index = value; 
				UpdateSpriteDepth(m_index);
			}
		}
		public eBlockState State
		{
			get
			{
				return m_state;
			}
			set
			{
				m_state = value;
			}
		}
		public int Depth
		{
			set
			{
				m_depth = value;
			}
		}
		public Vector3 TargetPos
		{
			set
			{
				m_targetPos = value;
			}
		}
		public int TargetIndex
		{
			set
			{
				m_targetIndex = value;
			}
		}

		/// <summary>
		/// Update only animates a move, so the component stays disabled until Move enables it.
		/// </summary>
		void Start()
		{
			enabled = false;
			ShowNumber(false);
		}

		/// <summary>
		/// Elapsed time is clamped on the frame it passes m_moveTime, so the lerp lands exactly on
		/// the target. With 0.15 s and 0.1 s frames, the first frame lerps 0.67 of the way and the
		/// second clamps to 1, disables the component and calls Arrive.
		/// </summary>
		void Update()
		{
			if(m_moveTime > m_elapsedMoveTime)
			{
				m_elapsedMoveTime += Time.deltaTime;
				if(m_moveTime <= m_elapsedMoveTime)
				{
					enabled = false;
					m_elapsedMoveTime = m_moveTime;					
					transform.position = Vector3.Lerp(m_startPos, m_targetPos, m_elapsedMoveTime / m_moveTime);
					Arrive();
				}
				else
				{
					transform.position = Vector3.Lerp(m_startPos, m_targetPos, m_elapsedMoveTime / m_moveTime);
				}
			}
		}

		void OnClick()
		{
			BlockSelected.Instance.Selected = this;
		}

		public void Init()
		{
			State = eBlockState.NONE;

			ShowNumber(false);
			ShowUpgrade(false);
		}

		/// <summary>
		/// Doubles the value on a merge, for example 4 to 8, and passes it to BlockManager and
		/// GameStartManager. It also awards a carrot below the cap, may open the review popup once
		/// the first stage is cleared, and shows the upgrade effect.
		/// </summary>
		public void Next()
		{
			Type *= 2;
			BlockManager.Instance.MaxBlockType = Type;
			ActAni("block_create");

			if(BunnyTown.Instance.haveCarrot < BunnyTown.Instance.haveCarrotMax)
				BunnyTown.Instance.GetCarrot();

			if(GameStartManager.Instance.clearStage[0] && !UiManager.Instance.boolReview)
			{
				UiManager.Instance.OnReviewPop();
			}
			FrontAdsManager.Instance.IncreaseAdsMove();


			GameStartManager.Instance.blockType = Type;
			GameStartManager.Instance.CheckIcreaseType();


			EffectManager.Instance.CreateEffect("fx_upgrade", BlockManager.Instance.transform, transform.position);
		}

		/// <summary>
		/// Same manager updates as Next(), but with no carrot, review, ads or effect.
		/// </summary>
		public void Next(long type)
		{
			Type = type;
			BlockManager.Instance.MaxBlockType = Type;
			ActAni("block_create");

			GameStartManager.Instance.blockType = Type;
			GameStartManager.Instance.CheckIcreaseType();
		}

		/// <summary>
		/// Only starts the slide; Index and BlockManager's slot stay unchanged until PositionUpdate
		/// commits m_targetIndex.
		/// </summary>
		public void Move(int index)
		{
			m_elapsedMoveTime = 0;
			TargetIndex = index;
			TargetPos = InstanceAvatar.Get<SlotManager>().GetPosition(index);
			m_startPos = transform.position;
			enabled = true;
		}

		public void Arrive()
		{
			InstanceAvatar.Get<EventCountManager>().Remove(this);
		}

		/// <summary>
		/// NEXT commits the slot before doubling, so the mission check sees the doubled Type. Every
		/// case ends with State back at NONE for the next move scan.
		/// </summary>
		public void BlockUpdate()
		{
			switch(State)
			{
			case eBlockState.NONE:
				PositionUpdate();
				break;
			case eBlockState.NEXT:
				PositionUpdate();
				Next();

				StageManager.Instance.currStage.MissionCount(Type);
				break;
			case eBlockState.REMOVE:
				Remove();
				break;
			}

			State = eBlockState.NONE;
		}

		public void PositionUpdate()
		{
			Index = m_targetIndex;
			InstanceAvatar.Get<BlockManager>().SetBlock(m_index, this);
		}

		public void PositionChange(int index)
		{
			Index = index;
			TargetIndex = index;
			InstanceAvatar.Get<BlockManager>().SetBlock(index, this);
			
			transform.position = SlotManager.Instance.GetPosition(index);
		}

		/// <summary>
		/// Depth is slotSize - y + x: with slotSize 4 and point (1,2), m_uiSpriteFloat gets 3 and
		/// the block sprite gets 4. The label depth of slotSize² + slotSize + 2 stays above every
		/// block sprite.
		/// </summary>
		public void UpdateSpriteDepth(int index)
		{
			int slotSize = StageManager.Instance.currStage.m_slotSize;

			Point point = PlayManager.Instance.ChangeToPoint(index);
			m_depth = slotSize - point.y + point.x;
			m_uiSpriteFloat.depth = m_depth;
			m_uiSpriteBlock.depth = m_depth + 1;
			m_labelNumber.depth = slotSize * slotSize + slotSize + 2;
		}

		/// <summary>
		/// Horizontal moves order depth row by row, and other moves order it column by column. With
		/// slotSize 4, point (1,0) gets 3*4+1 = 13 for LEFT or RIGHT and 1*4+3 = 7 otherwise.
		/// </summary>
		public void UpdateSpriteDepth(int index, eDir dir)
		{
			int slotSize = StageManager.Instance.currStage.m_slotSize;
			Point point = PlayManager.Instance.ChangeToPoint(index);
			switch(dir)
			{
			case eDir.LEFT:
			case eDir.RIGHT:
				m_depth = (slotSize - 1 - point.y) * slotSize + point.x;
				break;
			default:
				m_depth = point.x * slotSize + (slotSize - 1 - point.y);
				break;
			}
			SetDepth(m_depth);
		}

		protected void SetDepth(int depth)
		{
			int slotSize = StageManager.Instance.currStage.m_slotSize;
			m_uiSpriteFloat.depth = depth;
			m_uiSpriteBlock.depth = depth + 1;
			m_labelNumber.depth = slotSize * slotSize + slotSize + 2;
		}

		public void Remove()
		{
			InstanceAvatar.Get<BlockManager>().RemoveBlock(this);
		}

		/// <summary>
		/// Stopping first makes the clip restart from its beginning even if it is already playing.
		/// </summary>
		public void ActAni(string aniName)
		{
			if(null != m_animation[aniName])
			{
				if(m_animation.isPlaying)
				{
					m_animation.Stop();
				}
				m_animation.Play(aniName);
			}
		}

		public void ShowNumber(bool show)
		{
			m_labelNumber.enabled = show;
			if(show)
			{
				m_labelNumber.text = Type.ToString();
			}
		}

		/// <summary>
		/// Uses the disable colour when Type is at least min_limit_type and no lower than
		/// MaxBlockType, or at least the stage's m_maxType. Hiding restores the plain highlight.
		/// </summary>
		public void ShowUpgrade(bool show)
		{
			if(show)
			{
				long minType = XmlManager.Instance.GetXml("Environment", string.Empty).Getlong("min_limit_type", "DATA");
				bool check = true;
				if(minType <= Type && BlockManager.Instance.MaxBlockType <= Type)
					check = false;
				if(StageManager.Instance.currStage.m_maxType <= Type)
					check = false;
				SetBlockColor(check ? Color.white : m_colorUpgradeDisableColor);
			}
			else
			{
				ShowHighlight(true);
			}
		}

		public void ShowHighlight(bool highlight)
		{
			m_uiSpriteBlock.color = highlight ? Color.white : m_colorDishighLight;
		}


		public void SetBlockColor(Color color)
		{
			m_uiSpriteBlock.color = color;
		}

		public void EndAniCreate()
		{

		}

		public static int GetGrade(long type)
		{
			return XmlManager.Instance.GetXml("BlockInfo", string.Empty).GetInt(type, "GRADE");
		}

		protected long m_type = 2;
		public UISprite m_uiSpriteBlock;
		public UILabel m_labelNumber;
		public UILabel m_labelNumberForBlockList;
		public UISprite m_uiSpriteFloat;
		public Animation m_animation;
		public float m_moveTime = 0.15f;
		protected float m_elapsedMoveTime = 0;

		protected int m_index;
		public int m_targetIndex;
		protected Vector3 m_startPos;
		protected Vector3 m_targetPos;
		protected eBlockState m_state = eBlockState.NONE;

		public int m_stringNameIndex = 1000100;

		protected int m_depth = 0;

		public Color m_colorDishighLight = Color.black;
		public Color m_colorUpgradeDisableColor = Color.black;
	}
}
