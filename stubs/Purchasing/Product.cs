// Stands in for Unity IAP's (UnityEngine.Purchasing) Product and its definition and metadata.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public class PayoutDefinition
    {
        public double quantity { get; private set; }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; private set; }
        public ProductType type { get; private set; }
        // AddProduct(id, type) declares no payout.
        public PayoutDefinition payout { get; private set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public string localizedTitle { get; internal set; }
    }

    /// <summary>
    /// This Product has only a definition and metadata; Unity IAP's Product also carries
    /// availableToPurchase, receipt and transactionID.
    /// </summary>
    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata)
        {
            this.definition = definition;
            this.metadata = metadata;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
    }

    public class ProductCollection
    {
        private readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

        internal void Add(Product product)
        {
            byId[product.definition.id] = product;
        }

        internal int count
        {
            get { return byId.Count; }
        }

        public Product WithID(string id)
        {
            Product product;
            byId.TryGetValue(id, out product);
            return product;
        }
    }
}
