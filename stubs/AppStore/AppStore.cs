// A plain stand-in for the app store's billing service, not a store: it charges nothing and grants
// nothing. Every purchase is answered unpaid, through the failure handler given to Connect.
using System;

namespace AppStore
{
	public static class Store
	{
		static Action<string, string> failed;

		// purchased is what the store calls when a product is paid for; this stand-in never calls it.
		public static void Connect (Action<string> purchased, Action<string, string> purchaseFailed)
		{
			failed = purchaseFailed;
		}

		public static void Buy (string productId)
		{
			failed (productId, "unpaid: the store stand-in charges nothing, so " + productId + " was not bought");
		}
	}
}
