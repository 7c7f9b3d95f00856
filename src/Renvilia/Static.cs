/*
 * Holds shared constants for the Renvilia code: preference and save names, flag strings, layer
 * indices, damage limits and delegate shapes for callbacks and coroutines. Nearly all of it is
 * static and read through the type, not the singleton instance.
 */
using UnityEngine;
using System.Collections;

namespace Renvilia
{
	public class Static : Singleton<Static>
	{
		static readonly string _sKey = "YOUR_SAVE_KEY";
		/// <summary>
		/// SKey is the only instance member here, so it is read through the Singleton&lt;Static&gt;
		/// instance while the other values are read through the type.
		/// </summary>
		public string SKey { get { return _sKey; } }
		public static readonly string _saveName       = "Save";
		public static readonly string _noMoreNotice   = "NoMoreNotice";

		public static readonly string _noMoreViewNotice   = "NoMoreViewNotice";

		public static readonly string _prefKeyFBLogin = "autoFacebookLogin";
		public static readonly string _createMailIdenty = "@createdmail@";
		
		public static readonly string _oldSaveFileName = "game.sav";
		public static readonly string _newSaveFileName = "game.v2s";

		public static readonly string _dayChecker = "yyyymmdd";

		public static readonly string _language = "emong_lang";

		public static readonly string _data = "Data";

		public static readonly string _true= "true";
		public static readonly string _false= "false";

		public enum eReserveString
		{
			FakeGoogleID = 0,
			FakeNick = 1,
			Data = 2,
			ReserveString = 3,

			MaxReqFriendCount = 4,
		}

		public delegate void function();
		public delegate void functionParam1(System.Object o);
		public delegate IEnumerator funcCoroutine(System.Object o);
		public delegate IEnumerator funcCoroutineParams(System.Object[] objs);
		public delegate void callBack(params System.Object[] objs);

		/// <summary>
		/// The layer indices run 0 to 2, and _maxLayer is their count of 3, so a loop from
		/// _bottomLayer while below _maxLayer visits each layer once.
		/// </summary>
		public static readonly int _bottomLayer     = 0;
		public static readonly int _targetLayer     = 1;
		public static readonly int _topLayer        = 2;
		public static readonly int _maxLayer        = 3;

		public static readonly int _maxDamage       = 1000000;
		public static readonly int _invincibleHP    = 10000000;

		public static readonly bool _isDebugLog     = false;
	}
}
