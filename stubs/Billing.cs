// Stand-in for the Android in-app billing plug-in (namespace UnionAssets.FLE). Google Play's billing
// service can't be had here, so it answers as the store does for a player who does not pay: setup
// and product retrieval succeed, the inventory holds nothing, a purchase fails, and consuming a
// product that is not owned fails. Each answer arrives on a later frame, never inside the call that
// asked. dispatch is public so that a test, and only a test, can deliver a paid result.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE
{
	public delegate void EventHandlerFunction(CEvent e);

	public class CEvent
	{
		public string name;
		public object data;
	}

	public class SA_Singleton<T> where T : class, new()
	{
		private static T _instance;

		public static T instance
		{
			get { return _instance ?? (_instance = new T()); }
		}
	}

	public class GooglePurchaseTemplate
	{
		public string SKU;
	}

	public class BillingResult
	{
		public bool isSuccess;
		public int response;
		public string message;
		public GooglePurchaseTemplate purchase;
	}

	public class AndroidInventory
	{
		/// <summary>A player who does not pay owns nothing.</summary>
		public bool IsProductPurchased(string sku)
		{
			return false;
		}
	}

	public class AndroidInAppPurchaseManager
	{
		// Google Play's response codes for these answers.
		private const int BILLING_RESPONSE_RESULT_OK = 0;
		private const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
		private const int BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 8;

		private readonly List<string> products = new List<string>();
		private readonly Dictionary<string, List<EventHandlerFunction>> listeners = new Dictionary<string, List<EventHandlerFunction>>();
		private readonly List<CEvent> answers = new List<CEvent>();

		public AndroidInventory inventory = new AndroidInventory();

		public AndroidInAppPurchaseManager()
		{
			Engine.FrameStarted += Deliver;
		}

		public void addProduct(string sku)
		{
			products.Add(sku);
		}

		public void addEventListener(string eventName, EventHandlerFunction handler)
		{
			if (!listeners.ContainsKey(eventName))
			{
				listeners[eventName] = new List<EventHandlerFunction>();
			}
			listeners[eventName].Add(handler);
		}

		public void removeEventListener(string eventName, EventHandlerFunction handler)
		{
			if (listeners.ContainsKey(eventName))
			{
				listeners[eventName].Remove(handler);
			}
		}

		public void loadStore(string base64Key)
		{
			Answer("on_billing_setup_finished", null, true, BILLING_RESPONSE_RESULT_OK, "Setup successful.");
		}

		public void retrieveProducDetails()
		{
			Answer("on_retrieve_produc_finished", null, true, BILLING_RESPONSE_RESULT_OK, products.Count + " products retrieved.");
		}

		public void purchase(string sku)
		{
			Answer("on_product_purchased", sku, false, BILLING_RESPONSE_RESULT_USER_CANCELED, "User canceled.");
		}

		public void consume(string sku)
		{
			Answer("on_product_consumed", sku, false, BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED, "Item not owned.");
		}

		/// <summary>Delivers a result to the listeners at once.</summary>
		public void dispatch(string eventName, object data)
		{
			List<EventHandlerFunction> handlers;
			if (listeners.TryGetValue(eventName, out handlers))
			{
				foreach (EventHandlerFunction handler in handlers.ToArray())
				{
					handler(new CEvent { name = eventName, data = data });
				}
			}
		}

		private void Answer(string eventName, string sku, bool isSuccess, int response, string message)
		{
			BillingResult result = new BillingResult { isSuccess = isSuccess, response = response, message = message };
			if (sku != null)
			{
				result.purchase = new GooglePurchaseTemplate { SKU = sku };
			}
			answers.Add(new CEvent { name = eventName, data = result });
		}

		private void Deliver()
		{
			CEvent[] due = answers.ToArray();
			answers.Clear();
			foreach (CEvent e in due)
			{
				dispatch(e.name, e.data);
			}
		}
	}

	public class AndroidMessage
	{
		/// <summary>The dialog's stand-in: prints it.</summary>
		public static AndroidMessage Create(string title, string message)
		{
			Console.WriteLine("dialog: " + title + " / " + message);
			return new AndroidMessage();
		}
	}
}
