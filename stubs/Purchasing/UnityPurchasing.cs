// Stands in for Unity IAP's set-up (UnityEngine.Purchasing): UnityPurchasing.Initialize, ConfigurationBuilder, StandardPurchasingModule.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		/// <summary>Starts the stand-in store with the builder's products; the listener hears back on a later frame (see StandInStore).</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStore.Initialize(listener, builder.products);
		}
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		static StandardPurchasingModule instance;

		StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance()
		{
			return instance ?? (instance = new StandardPurchasingModule());
		}
	}

	/// <summary>The products to offer and the store settings, handed to UnityPurchasing.Initialize.</summary>
	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		readonly StoreConfiguration configuration = new StoreConfiguration();

		ConfigurationBuilder() { }

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		/// <summary>Adds a product; a second definition of the same id is ignored.</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			foreach (ProductDefinition d in products)
				if (d.id == id) return this;
			products.Add(new ProductDefinition(id, type));
			return this;
		}

		public T Configure<T>() where T : IStoreConfiguration
		{
			return (T)(IStoreConfiguration)configuration;
		}

		/// <summary>The store settings; the stand-in store keeps the Google Play key but checks no signatures.</summary>
		sealed class StoreConfiguration : IGooglePlayConfiguration
		{
			internal string publicKey;

			public void SetPublicKey(string key)
			{
				publicKey = key;
			}
		}
	}
}
