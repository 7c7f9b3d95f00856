namespace Renvilia
{
	/// <summary>
	/// A plain (non-MonoBehaviour) singleton base; Static derives from it.
	/// </summary>
	public class Singleton<T> where T : class, new()
	{
	}
}
