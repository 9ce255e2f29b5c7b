// Billing stand-in for the store (Unity IAP): it starts, and answers that nothing is owned. Only a
// test's own call to SetOwned makes it answer otherwise.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class Store
	{
		private static readonly List<string> s_owned = new List<string>();

		public static int InitializeCount { get; private set; }

		public static IList<string> OwnedProducts
		{
			get { return s_owned.AsReadOnly(); }
		}

		public static void Initialize()
		{
			InitializeCount++;
		}

		/// <summary>For a test only.</summary>
		public static void SetOwned(string productId)
		{
			s_owned.Add(productId);
		}
	}
}
