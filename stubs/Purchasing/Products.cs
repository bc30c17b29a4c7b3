// Stands in for Unity IAP's products (UnityEngine.Purchasing): Product, ProductDefinition, ProductMetadata, ProductCollection, PurchaseEventArgs.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}

		public string id { get; private set; }
		public ProductType type { get; private set; }
	}

	/// <summary>What the store says about a product. The stand-in store knows no prices, so the price string is empty.</summary>
	public class ProductMetadata
	{
		public ProductMetadata(string localizedPriceString, string localizedTitle)
		{
			this.localizedPriceString = localizedPriceString;
			this.localizedTitle = localizedTitle;
		}

		public string localizedPriceString { get; private set; }
		public string localizedTitle { get; private set; }
	}

	/// <summary>A product; after a paid purchase it carries the receipt until the next one.</summary>
	public class Product
	{
		internal Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }
		public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
	}

	public class ProductCollection
	{
		readonly List<Product> list;

		internal ProductCollection(List<Product> products)
		{
			list = products;
		}

		public Product[] all { get { return list.ToArray(); } }

		/// <summary>The product with this id, or null.</summary>
		public Product WithID(string id)
		{
			foreach (Product p in list)
				if (p.definition.id == id) return p;
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}
}
