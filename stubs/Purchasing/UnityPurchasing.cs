// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service that cannot be had here. The store
// answers unpaid: nothing is owned and no price is known, unless a test's own call says so.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
	using UnityEngine.Purchasing.Extension;

	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public interface IStoreExtension { }
	public interface IStoreConfiguration { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public interface IStoreController { ProductCollection products { get; } }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> dicStoreIds = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) { dicStoreIds[s] = id; } }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return dicStoreIds.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class ProductMetadata
	{
		public string localizedPriceString = "";
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;
		public bool hasReceipt;
	}

	public class ProductCollection
	{
		public Product[] all;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
		public PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> listProducts = new List<ProductDefinition>();
		class GooglePlayConfiguration : IGooglePlayConfiguration { public void SetPublicKey(string key) { } }

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public T Configure<T>() where T : IStoreConfiguration
		{
			// Whatever T asks for, this stub hands back a Google Play configuration whose
			// SetPublicKey does nothing, whereas Unity IAP returns the configuration of the
			// requested type.
			return (T)(object)new GooglePlayConfiguration();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// The store IDs are dropped here, unlike Unity IAP, which maps a product to
			// store-specific ids; products are matched by their plain id only.
			listProducts.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static readonly HashSet<string> setOwned = new HashSet<string>();
		static readonly Dictionary<string, string> dicPrices = new Dictionary<string, string>();

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public ProductCollection products { get; set; }
			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
			// the store has no purchases to restore
			public void RestoreTransactions(Action<bool> callback) { callback(true); }
		}

		/// <summary>For tests only: the store now knows this product's price.</summary>
		public static void testSetPrice(string id, string price) { dicPrices[id] = price; }

		/// <summary>For tests only: the store now says this product is owned (a purchase made earlier).</summary>
		public static void testMarkOwned(string id) { setOwned.Add(id); }

		/// <summary>For tests only: a store that knows nothing again.</summary>
		public static void testReset() { setOwned.Clear(); dicPrices.Clear(); }

		/// <summary>Starts the store: the listener gets the builder's products in order, then every owned non-consumable, as on restore.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store
			{
				products = new ProductCollection
				{
					all = builder.listProducts.Select(d => new Product
					{
						definition = d,
						metadata = new ProductMetadata { localizedPriceString = dicPrices.TryGetValue(d.id, out string p) ? p : "" },
						hasReceipt = setOwned.Contains(d.id),
					}).ToArray()
				}
			};
			// OnInitialized and each restored ProcessPurchase run inside this call, whereas Unity
			// IAP reports them later and asynchronously. Code after Initialize therefore sees the
			// listener already done.
			listener.OnInitialized(store, store);
			foreach (Product product in store.products.all.Where(pr => pr.hasReceipt && pr.definition.type == ProductType.NonConsumable))
			{
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}
		}
	}
}
