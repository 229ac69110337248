// Stand-in of the in-app purchase plug-in: it lists the products and prices the host gives it,
// and the store answers every purchase "not paid", so nothing is ever granted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Brarozo.InAppPurchase
{
	[Serializable]
	public class PurchaseItem
	{
		public string id;
		public string formattedPrice;

		public PurchaseItem(string id, string formattedPrice)
		{
			this.id = id;
			this.formattedPrice = formattedPrice;
		}

		public void Buy()
		{
			Debug.Log("store: " + id + " not paid");
		}
	}

	public class PurchaseController : MonoBehaviour
	{
		// Set by the host.
		public List<PurchaseItem> purchaseItems = new List<PurchaseItem>();

		public bool isLoadedPurchaseItems
		{
			get { return purchaseItems.Count > 0; }
		}

		public List<PurchaseItem> GetPurchases()
		{
			return purchaseItems;
		}

		public PurchaseItem GetPurchaseByID(string id)
		{
			return purchaseItems.Find(p => p.id == id);
		}

		public void RestoreCompletedTransactions()
		{
			Debug.Log("store: nothing restored");
		}
	}
}
