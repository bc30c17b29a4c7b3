// Stands in for the app store behind Unity IAP (UnityEngine.Purchasing): lists the configured products and answers every purchase unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// The store the game talks to through IStoreController. It answers on the frame loop (a hidden
	/// DontDestroyOnLoad object's Update), never inside the call, as a real store does:
	/// initialisation succeeds with the configured products (no prices known; fails with
	/// NoProductsAvailable when none were added), and every purchase ends in OnPurchaseFailed with
	/// PaymentDeclined: nothing here is paid for. Only a test may make one purchase go through, by
	/// setting NextPurchaseSucceeds.
	/// </summary>
	public static class StandInStore
	{
		/// <summary>
		/// TESTS ONLY. When a test sets this, the next purchase of a known product succeeds: the product
		/// gets a receipt and the listener's ProcessPurchase is called. It falls back to false after
		/// that one purchase. Nothing in the game, the player or any setting may set it.
		/// </summary>
		public static bool NextPurchaseSucceeds;

		static readonly Queue<Action> answers = new Queue<Action>();
		static StoreDriver driver;

		internal static void Initialize(IStoreListener listener, List<ProductDefinition> definitions)
		{
			var products = new List<Product>();
			foreach (ProductDefinition d in definitions)
				products.Add(new Product(d, new ProductMetadata("", d.id)));
			if (products.Count == 0)
			{
				Answer(() => listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable));
				return;
			}
			var controller = new Controller(listener, new ProductCollection(products));
			Answer(() => listener.OnInitialized(controller, controller));
		}

		static void Answer(Action answer)
		{
			if (driver == null)
			{
				var go = new GameObject("[StandInStore]");
				go.hideFlags = HideFlags.HideAndDontSave;
				Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<StoreDriver>();
			}
			answers.Enqueue(answer);
		}

		internal sealed class StoreDriver : MonoBehaviour
		{
			void Update()
			{
				int n = answers.Count;
				for (int i = 0; i < n; i++) answers.Dequeue()();
			}

			void OnDestroy()
			{
				if (driver != this) return;
				driver = null;
				answers.Clear();
			}
		}

		sealed class Controller : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;
			readonly HashSet<Product> pending = new HashSet<Product>();
			Action<Product> deferredListener;

			internal Controller(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(string productId)
			{
				Product product = products.WithID(productId);
				if (product == null)
				{
					var unknown = new Product(new ProductDefinition(productId, ProductType.Consumable), new ProductMetadata("", productId));
					Answer(() => listener.OnPurchaseFailed(unknown, PurchaseFailureReason.ProductUnavailable));
					return;
				}
				if (pending.Contains(product))
				{
					Answer(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending));
					return;
				}
				if (!NextPurchaseSucceeds)
				{
					Answer(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
					return;
				}
				NextPurchaseSucceeds = false;
				string transaction = Guid.NewGuid().ToString("N");
				product.transactionID = transaction;
				product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + transaction + "\",\"Payload\":\"" + productId + "\"}";
				pending.Add(product);
				Answer(() =>
				{
					if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete)
						pending.Remove(product);
				});
			}

			public void ConfirmPendingPurchase(Product product)
			{
				if (product != null) pending.Remove(product);
			}

			public T GetExtension<T>() where T : IStoreExtension
			{
				return (T)(IStoreExtension)this;
			}

			/// <summary>Purchases are never deferred (awaiting a parent's approval) here, so the listener is only kept.</summary>
			public void RegisterPurchaseDeferredListener(Action<Product> callback)
			{
				deferredListener = callback;
			}
		}
	}
}
