using System;
using System.Collections.Generic;
using System.Collections.Specialized;

/// <summary>
/// SKU queries deliver results only through callbacks. The logging calls return nothing and give
/// the caller no failure signal.
/// </summary>
public interface IIxty
{
    /// <summary>
    /// Initializes Ixty on the game
    /// </summary>
    /// <param name="apiKey">Given keys from Ixty's team</param>
    /// <param name="secretKey">Given keys from Ixty's team</param>
    /// <param name="isDebug">We advise you set to true for debugging pourpouse</param>
    void Init(string apiKey, string secretKey, bool isDebug = false, string endpoint = null);

    ///<summary>
    /// Gets suggested SKUs if available o if not available or limited, defaultSkus will be returned (order is gotten from order.
    ///</summary>
    ///<param name="onSuccess">callback that contains OrderedDictionary with sku and price at value format. In case is default SKUs, Price will be -1.</param>
    ///<param name="defaultSKUs">Parameter tha wont be used if we already have suggested SKUs or AppMode is set to ALL PRODUCTS</param>
    ///<param name="limitSKUs">Parameter that you can define which skus to request for pricing, if defaultSKUs will be Dictionary of price=0, if SuggestedSKUS will be Dictionary of SKUS, price (AppMode is not taken into account since we already get prices for the SKUS sent by the game)</param>
    void GetSuggestedSKUs(Action<OrderedDictionary> onSuccess, string[] defaultSKUs, string[] limitSKUs);

    ///<summary>
    /// Gets suggested SKUs if available o if not available or limited, defaultSkusGot from server will be returned (order is gotten from order)
    ///</summary>
    ///<param name="onSuccess">callback that contains OrderedDictionary with sku and price at value format. In case is default SKUs, Price will be -1.</param>
    ///<param name="onFailure">Error message</param>
    ///<param name="limitSKUs">Parameter that you can define which skus to request for pricing AppMode is not taken into account since we already get prices for the SKUS sent by the game)</param>
    void GetSuggestedSKUs(Action<OrderedDictionary> onSuccess, Action<string> onFailure, string[] limitSKUs);

    ///<summary>
    /// Gets ALL SKUs regardless AppMode Type
    ///</summary>
    ///<param name="onSuccess">callback that contains OrderedDictionary with sku, price and country code for all the skus prices at value format and the country code for that price.</param>
    ///<param name="onFailure">Error message</param>
    ///<param name="limitSKUs">Parameter that you can define which skus to request for pricing, (AppMode is not taken into account since we already get prices for the SKUS sent by the game)</param>
    void GetAllSKUs(Action<Dictionary<string, string>> onSuccess, Action<string> onFailure, string[] limitSKUs = null);

    /// <summary>
    /// This event is used to log individual purchases
    /// </summary>
    /// <param name="sku">Product identifier</param>
    /// <param name="orderId">Order ID</param>
    /// <param name="timestamp">When purchase started, Unix time format, UTC</param>
    void LogPurchase(string sku, string orderId, long timestamp);

    /// <summary>
    /// This event is used to log individual purchases
    /// </summary>
    /// <param name="sku">Product identifier</param>
    /// <param name="orderId">Order ID</param>
    void LogPurchase(string sku, string orderId);

    ///<summary>
    /// Indicates begining of game session
    ///</summary>
    void LogSessionStart();
    /// <summary>
    /// This pairs with LogSessionStart.
    /// </summary>
    void LogSessionEnd();
}
