using System.Collections.Generic;
using UnityEngine.Purchasing;

public class IAPProductsBuilder
{
    private ConfigurationBuilder productBuilder;

    public IAPProductsBuilder(string googlePublicKey)
    {
        productBuilder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        productBuilder.Configure<IGooglePlayConfiguration>().SetPublicKey(googlePublicKey);
    }

    public ConfigurationBuilder builder()
    {
        return productBuilder;
    }

    public void build(List<IAPModel> products)
    {
        foreach (var product in products)
        {
            IDs storeId = CreateProductId(product.uid);
            AddProduct(product, storeId);
        }
    }

    private IDs CreateProductId(string productId)
    {
        string store = AppleAppStore.Name;
#if TARGET_STORE_GOOGLE
		store = GooglePlay.Name;
#endif
        IDs storeId = new IDs();
        storeId.Add(productId, store);
        return storeId;
    }

    private void AddProduct(IAPModel product, IDs storeId)
    {
        switch (product.subscriptionType)
        {
            case "consumable":
                productBuilder.AddProduct(product.uid, ProductType.Consumable, storeId);
                break;
            case "nonconsumable":
                productBuilder.AddProduct(product.uid, ProductType.NonConsumable, storeId);
                break;
            case "subscription":
                productBuilder.AddProduct(product.uid, ProductType.Subscription, storeId);
                break;
            default:
                break;
        }
    }
}
