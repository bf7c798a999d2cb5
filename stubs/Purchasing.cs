/*
 * Stand-in for Unity IAP (UnityEngine.Purchasing): the game only imports the namespace, so it
 * holds a single billing stand-in that reports every product as not bought.
 */
namespace UnityEngine.Purchasing
{
	public static class BillingStandIn
	{
		public static bool IsPurchased (string productId)
		{
			return false;
		}
	}
}
