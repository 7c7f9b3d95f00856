using UnityEngine;

/// <summary>
/// UI의 Data를 전달해주기위해 사용 <br />
/// UI는 Instance_가 Null인 상태에서 Load된다.
/// 잦은 호출이 필요없는 부분만 쓰자.
/// void Start() {
///     UIData.Instance._num_data = 1;
///     UIData.Instance._str_data = "one";
///     Application.LoadLevel("Title");
/// }
/// </summary>
public class UIData : MonoBehaviour
{
	private static UIData _instance;

	/// <summary>
	/// Searches the scene on first access and caches the result. Returns null when no UIData
	/// exists.
	/// </summary>
	public static UIData Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(UIData)) as UIData;
			}

			return _instance;
		}
	}

	public int _num_data;
	public string _str_data;
}
