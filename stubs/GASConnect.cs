// Stand-in for the Google Analytics connector, which no registry here serves: it prints the page it is given.
using System;

namespace Myapp
{
	public static class GASConnect
	{
		public static void Track_App_Page(string page)
		{
			Console.WriteLine("page view: " + page);
		}
	}
}
