// Stand-in for the phone's store (Google Play, the App Store, the KT and SKT markets): not a real store, and nothing is
// paid in it. It records each purchase that the game sends (product id and name, the web server's key) and answers it
// cancelled (unpaid). Only a test's own call sets Paid, so that it answers paid; no setting or key does. The web server
// checks a receipt (the order id of a paid answer) here, as a real one asks the store.
using System;
using System.Collections.Generic;

namespace Store
{
	public sealed class PhoneStore
	{
		public sealed class Order
		{
			public string id, pid, pname, key;
			public bool paid, consumed;
		}

		static PhoneStore instance;

		public static PhoneStore Singleton
		{
			get
			{
				if (null == instance)
					instance = new PhoneStore();
				return instance;
			}
		}

		/// <summary>
		/// A new store with no orders that answers unpaid (each test starts with one).
		/// </summary>
		public static void Reset()
		{
			instance = null;
		}

		/// <summary>
		/// The purchases that the game sent, in their order.
		/// </summary>
		public readonly List<Order> orders = new List<Order>();

		/// <summary>
		/// Whether the player pays: false (cancelled) unless a test sets it.
		/// </summary>
		public bool Paid;

		/// <summary>
		/// The store's purchase of a product: records it and answers at once, with the order id when paid, else null
		/// (cancelled).
		/// </summary>
		public void Purchase(string Pid, string Pname, string Key, Action<string> Answer)
		{
			Order order = new Order { id = Guid.NewGuid().ToString("N"), pid = Pid, pname = Pname, key = Key, paid = Paid };
			lock (orders)
				orders.Add(order);
			Answer(order.paid ? order.id : null);
		}

		/// <summary>
		/// The store's check of a receipt: the paid order of this id, once (it is consumed then); else null.
		/// </summary>
		public Order Consume(string OrderId)
		{
			lock (orders)
			{
				Order order = orders.Find(o => o.id == OrderId && o.paid && false == o.consumed);
				if (null != order)
					order.consumed = true;
				return order;
			}
		}
	}
}
