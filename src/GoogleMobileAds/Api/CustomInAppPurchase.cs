namespace GoogleMobileAds.Api
{
    /// <summary> This interface provides the informtion of a custom in-app purchase. </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary> Gets the product ID of the custom in-app purchase.</summary>
        string ProductId { get; }

        /// <summary> Records the resolution for the custom in-app purchase handling.</summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary> This interface processes custom in-app purchases. </summary>
    /// <remarks> ICustomInAppPurchaseProcessor implementations can handle
    /// custom in-app purchases by implementing ProcessInAppPurchase.</remarks>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary> Called on the custom in-app purchase request. </summary>
        /// <param name="purchase">
        /// Contains data pertaining to the relevant in-app purchase.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
