// Stand-in for Unity IAP (legacy UnityEngine.Purchasing API): the store answers every purchase unpaid unless a test calls StoreStandIn.AnswerNextPurchasePaid(); it knows no prices (a product's localizedPrice is 0).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing.Security
{
    // Imported by the scripts; nothing from it is used. A namespace is only seen through a type in it.
    internal static class SecurityNamespace { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    /// <summary>
    /// Unity also has Pending, which leaves a purchase unconfirmed; here the value that
    /// ProcessPurchase returns is never read.
    /// </summary>
    public enum PurchaseProcessingResult { Complete }

    /// <summary>
    /// Empty here, and IStoreListener below has no OnInitializeFailed, so initialization cannot
    /// fail; Unity's enum names failure reasons and its listener has that callback.
    /// </summary>
    public enum InitializationFailureReason { }

    /// <summary>
    /// Only two of Unity's failure reasons, so a test never sees others such as UserCancelled.
    /// </summary>
    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    /// <summary>
    /// Empty, unlike Unity's, whose GetExtension&lt;T&gt; gives store-specific extensions.
    /// </summary>
    public interface IExtensionProvider
    {
    }

    public interface IPurchasingModule
    {
    }

    public interface IStoreConfiguration
    {
    }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        StandardPurchasingModule() { }

        public static StandardPurchasingModule Instance() { return instance; }
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    /// <summary>Store-specific ids of a product: id -> stores.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> storeToId = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) storeToId[store] = id;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return storeToId.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }

        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }
    }

    public class ProductMetadata
    {
        public string localizedTitle = "";
        /// <summary>
        /// Fixed at USD here, while Unity gives the store's currency.
        /// </summary>
        public string isoCurrencyCode = "USD";
        public decimal localizedPrice;
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
            metadata = new ProductMetadata { localizedTitle = definition.id };
            // Always true here, while in Unity it depends on what the store reports.
            availableToPurchase = true;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; private set; }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        readonly Product[] products;

        internal ProductCollection(Product[] products)
        {
            this.products = products;
        }

        public Product WithID(string id)
        {
            return products.FirstOrDefault(p => p.definition.id == id);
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

    public class ConfigurationBuilder
    {
        internal class StoreConfiguration : IGooglePlayConfiguration
        {
            public string publicKey;

            public void SetPublicKey(string key) { publicKey = key; }
        }

        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        readonly StoreConfiguration configuration = new StoreConfiguration();

        ConfigurationBuilder() { }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // Both module arguments are ignored here; in Unity they supply the store.
            return new ConfigurationBuilder();
        }

        public T Configure<T>() where T : IStoreConfiguration
        {
            return (T)(object)configuration;
        }

        /// <summary>The store-specific id is the one given for this platform's store, else the id.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeId = id;
            if (storeIDs != null)
            {
                foreach (KeyValuePair<string, string> p in storeIDs)
                {
                    // Unity takes the id given for the store it runs on; here an Apple or Google
                    // Play id is taken on any platform, and if both are given, the one the
                    // enumeration reaches last wins.
                    if (p.Key == AppleAppStore.Name || p.Key == GooglePlay.Name) storeId = p.Value;
                }
            }
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, storeId, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The stand-in store knows every product added; OnInitialized comes on the next frame.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Product[] products = builder.definitions.Select(d => new Product(d)).ToArray();
            StoreStandIn.Controller controller = new StoreStandIn.Controller(listener, new ProductCollection(products));
            Debug.Log("[IAP stand-in] Initialize with " + products.Length + " product(s)");
            EngineLoop.Post(() => listener.OnInitialized(controller, controller));
        }
    }

    /// <summary>The billing stand-in. No store here: every purchase is answered unpaid (PaymentDeclined). Only a test may
    /// make the next purchase paid.</summary>
    public static class StoreStandIn
    {
        static int paidPurchasesToAnswer;
        static int transactionCounter;

        /// <summary>Test hook: the next InitiatePurchase (that one only) is answered paid, through ProcessPurchase with
        /// a filled transactionID and receipt.</summary>
        public static void AnswerNextPurchasePaid()
        {
            paidPurchasesToAnswer = 1;
        }

        internal class Controller : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;

            internal Controller(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            public void InitiatePurchase(Product product)
            {
                if (product == null || products.WithID(product.definition.id) == null)
                {
                    Debug.Log("[IAP stand-in] purchase of an unknown product -> ProductUnavailable");
                    EngineLoop.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable));
                    return;
                }
                if (paidPurchasesToAnswer > 0)
                {
                    paidPurchasesToAnswer--;
                    string transactionId = "standin-" + (++transactionCounter) + "-" + Guid.NewGuid().ToString("N");
                    product.transactionID = transactionId;
                    product.receipt = Newtonsoft.Json.JsonConvert.SerializeObject(new
                    {
                        Store = "StandIn",
                        TransactionID = transactionId,
                        // A Google Play receipt's Payload: the purchase data and its signature.
                        Payload = Newtonsoft.Json.JsonConvert.SerializeObject(new
                        {
                            json = "stand-in receipt for " + product.definition.storeSpecificId,
                            signature = "stand-in"
                        })
                    });
                    Debug.Log("[IAP stand-in] purchase of " + product.definition.id + " -> paid (test), " + transactionId);
                    EngineLoop.Post(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
                    return;
                }
                Debug.Log("[IAP stand-in] purchase of " + product.definition.id + " -> PaymentDeclined (unpaid)");
                EngineLoop.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
            }
        }
    }
}
