/*
 * Lays out the board's slots for the current stage size. Init reads slot{N}_position as
 * comma-separated x, y, z and slot{N}_scale from the "Environment" XML and applies them to the
 * slot panel. It then activates only the slot transforms that fit an N by N board and files them
 * by row and column. GetPosition returns a slot's world position, by x and y or by flat index.
 */
using UnityEngine;
using System.Globalization;

namespace Renvilia
{
	public class SlotManager : BaseInstance<SlotManager> 
	{
		protected Transform[,] m_positions;
		public Transform[] m_slotTransPositions;

        public Transform m_transSlotPanel;
		
		public override void Init()
		{
			int squareSize = BaseInstance<StageManager>.Instance.currStage.m_slotSize;
			
			XmlBaseDoc doc = BaseInstance<XmlManager>.Instance.GetXml("Environment", string.Empty);
			
			Vector3 originalPos = m_transSlotPanel.localPosition;
			string[] data = doc.GetString(string.Format("slot{0}_position", squareSize), "DATA").Split(new char[]{','});
			// InvariantCulture keeps the dot as the decimal separator whatever the device locale,
			// so "1.5,-2,0" becomes (1.5, -2, 0).
			originalPos.x = float.Parse(data[0], CultureInfo.InvariantCulture);
			originalPos.y = float.Parse(data[1], CultureInfo.InvariantCulture);
			originalPos.z = float.Parse(data[2], CultureInfo.InvariantCulture);
			m_transSlotPanel.localPosition = originalPos;
			
			float scale = float.Parse(doc.GetString(string.Format("slot{0}_scale", squareSize), "DATA"), CultureInfo.InvariantCulture);
			// Scale is uniform in x and y, and z stays 1.
			m_transSlotPanel.localScale = new Vector3(scale, scale, 1.0f);

            // 사이즈에 따른 활성화
            m_positions = new Transform[squareSize, squareSize];
			foreach (Transform item in m_slotTransPositions)
			{
				// Slot names are read as row-then-column numbers: "23" is row 2, column 3, and "7"
				// is row 0, column 7. On a 3x3 board "23" is hidden, because column 3 is out of
				// range.
				int name = int.Parse(item.name);
				int row = name / 10;
				int col = name % 10;
				
				if(row >= squareSize || col >= squareSize) // 사이즈는 순진하게 제곱수로 가정
				{
					item.gameObject.SetActive(false);
					continue;
				}
				
				item.gameObject.SetActive(true);
				// Stored as [row, col], so GetPosition's [y, x] reads row y, column x.
				m_positions[row, col] = item;				
			}
		}
		
		public void AllClear()
		{
			foreach (Transform item in m_slotTransPositions)
			{
				item.gameObject.SetActive(false);
			}
		}
		
		public Vector3 GetPosition(int x, int y)
		{
			return m_positions[y, x].position;			
		}
		
		public Vector3 GetPosition(int index)
		{
            Point point = BaseInstance<PlayManager>.Instance.ChangeToPoint(index);
			return GetPosition(point.x, point.y);
		}
		
		public int GetBlockSquare()
		{
			return  Help.FindSquareNumber(m_slotTransPositions.Length);
		}
	}
}
