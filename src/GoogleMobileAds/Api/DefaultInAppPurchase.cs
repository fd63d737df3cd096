namespace GoogleMobileAds.Api
{
    /// <summary>Class used to process default in-app purchases. </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>Called on the default in-app purchase request for subscribed products</summary>
        /// <param name="result"> Contains data about the in-app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary> In addition to server side verification, there's optional purchase verification
        ///on the client, which is done by calling the isValidPurchase.
        ///details can be found at the following link.
        ///http://developer.android.com/training/in-app-billing/verify-purchase.html</summary>
        /// <returns>true if purchase verified, false otherwise.</returns>
        bool IsValidPurchase(string sku);

        ///<summary>Android Only: Gets the InappBilling public key provided by Google.</summary>
        string AndroidPublicKey { get; }
    }

    /// <summary> This class provides details about the in-app purchase and allows the user
    /// to record the resolution for the purchase. The resolution states if the item has
    /// been successfully delivered or not. </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary> Gets the product Id of the non-consumable in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary> Records the resolution for in-app purchase handling. </summary>
        void FinishPurchase();
    }
}
