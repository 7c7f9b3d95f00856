using UnityEngine;

public class emSystemLanguage
{

	//핸드폰 기본언어를 가져온다.
	//안드로이드나 IOS는 프리퍼런스로도 지원되지 않는다.
	public static int Language ()
	{
		// Korean gives 0, and every other system language gives 1.
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Korean:
			return 0;
		}
		
		return 1;
	}
}
