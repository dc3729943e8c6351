// Stand-in for Unity IAP's products (UnityEngine.Purchasing, a billing service, not rebuilt).
using System.Linq;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; }
    }

    /// <summary>
    /// Holds only its definition; Unity IAP's Product also carries metadata, a receipt and a
    /// transaction ID.
    /// </summary>
    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product[] all { get; }

        public Product WithID(string id)
        {
            return all.FirstOrDefault(product => product.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }
}
