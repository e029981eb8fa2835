// Stand-in for Unity's ad service: always ready; an ad is only printed, so none is ever showing.

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static bool isShowing { get { return false; } }

		public static bool IsReady () {
			return true;
		}

		public static void Show () {
			System.Console.WriteLine ("ad shown");
		}
	}
}
