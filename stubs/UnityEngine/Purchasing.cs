// Stand-in for Unity's in-app purchasing (not Unity's code). The store is not here: no purchase
// completes; only a test's own call hands IAPManager a Product.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; }
        public ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public Product(ProductDefinition definition) { this.definition = definition; }
    }
}
