// Stands in for Unity IAP (UnityEngine.Purchasing, .Extension and .Security) and the key classes it
// generates into a game (GooglePlayTangle, AppleTangle). It is a billing stand-in that never takes
// money: UnityPurchasing.Initialize calls OnInitialized at once with the products the game added,
// priced from StandInStore's settings; a purchase ends in OnPurchaseFailed unless a test's own call
// (StandInStore.PayNextPurchase) said the next one is paid; restoring finds nothing. Receipts cannot
// be checked here, so CrossPlatformValidator always refuses (IAPSecurityException), and the Tangle
// classes give an empty key: the game's keys are not in its sources, and nothing decodes any.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, Subscription }
    /// <summary>No member: the stand-in store always initialises.</summary>
    public enum InitializationFailureReason { }
    public enum PurchaseFailureReason { PurchasingUnavailable }
    public enum PurchaseProcessingResult { Pending }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    /// <summary>The stand-in store's settings, read when the game initialises purchasing; EngineHost.Reset restores them.</summary>
    public static class StandInStore
    {
        static StandInStore() => EngineHost.AddFrameHook(() => { }, () => { Prices.Clear(); CurrencyCode = "USD"; nextIsPaid = false; });

        /// <summary>Localized price by product id; other products cost 0.99.</summary>
        public static readonly Dictionary<string, decimal> Prices = new Dictionary<string, decimal>();
        public static string CurrencyCode = "USD";
        internal static bool nextIsPaid;

        /// <summary>For tests only: the next purchase is paid and reaches ProcessPurchase.</summary>
        public static void PayNextPurchase() => nextIsPaid = true;
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) byStore[s] = id; }
        public IEnumerator GetEnumerator() => byStore.GetEnumerator();
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        ConfigurationBuilder() { }
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            definitions.Add(new ProductDefinition(id));
            return this;
        }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id) { this.id = id; storeSpecificId = id; }
        public string id { get; }
        /// <summary>The stand-in store is none of the stores an IDs list names: a product keeps its own id there.</summary>
        public string storeSpecificId { get; }
    }

    public class ProductMetadata
    {
        internal ProductMetadata(decimal price, string currency, string title) { localizedPrice = price; isoCurrencyCode = currency; localizedTitle = title; }
        public decimal localizedPrice { get; }
        public string isoCurrencyCode { get; }
        public string localizedTitle { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; }
        public bool availableToPurchase => true;
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all) { this.all = all; }
        public Product[] all { get; }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public Product purchasedProduct { get; }
    }

    /// <summary>The receipt's wrapper, as the game reads it from JSON.</summary>
    [Serializable]
    public class UnifiedReceipt { public string Payload; }
    [Serializable]
    public class UnityChannelPurchaseReceipt { }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = builder.definitions.Select(d => new Product(d, new ProductMetadata(
                StandInStore.Prices.TryGetValue(d.id, out var price) ? price : 0.99m, StandInStore.CurrencyCode, d.id))).ToArray();
            var store = new Store(listener, new ProductCollection(products));
            listener.OnInitialized(store, store);
        }

        sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            int transactions;
            public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }
            public ProductCollection products { get; }
            public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;
            public void RestoreTransactions(Action<bool> callback) => callback(false);

            public void InitiatePurchase(string productId)
            {
                Product product = products.all.FirstOrDefault(p => p.definition.id == productId);
                if (product == null) return;
                if (!StandInStore.nextIsPaid) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable); return; }
                StandInStore.nextIsPaid = false;
                product.transactionID = "stand-in-" + ++transactions;
                product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt { }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googleKey, byte[] appleKey, string appId) { }

        /// <summary>Always refuses: no receipt can be checked without the store's keys.</summary>
        public IPurchaseReceipt[] Validate(string receipt) => throw new IAPSecurityException("The receipt cannot be validated here");
    }

    public static class GooglePlayTangle { public static byte[] Data() => new byte[0]; }
    public static class AppleTangle { public static byte[] Data() => new byte[0]; }
}
