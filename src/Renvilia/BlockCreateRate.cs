namespace Renvilia
{
	/// <summary>
	/// 블럭 타입별 생성 확률
	/// </summary>
	[System.Serializable]
	public class BlockCreateRate
	{
		/// <summary>
		/// Block type value this entry can spawn.
		/// </summary>
		public int m_type;
		/// <summary>
		/// Weight, not a percentage; the chance is this divided by the stage total.
		/// </summary>
		public int m_rate;
	} // class BlockCreateRate
} // namespace Renvilia
