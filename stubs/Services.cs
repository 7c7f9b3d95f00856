// Stand-ins for the sign-in and analytics plug-ins: no service is reached; each call prints one line.
using System;

public class GoogleUtil
{
	static GoogleUtil s_instance;

	public static GoogleUtil Instance { get { return s_instance ?? (s_instance = new GoogleUtil()); } }

	public void GoogleLogIn() { Console.WriteLine("[sign-in] Google sign-in asked (stand-in: not signed in)"); }
}

namespace SA.Analytics.Google
{
	public static class Manager
	{
		public static void StartTracking() { Console.WriteLine("[analytics] tracking started (stand-in)"); }
	}
}
