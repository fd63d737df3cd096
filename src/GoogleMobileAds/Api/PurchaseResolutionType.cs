namespace GoogleMobileAds.Api
{
    /// <summary> Purchase resolution handling for in-app purchases. </summary>
    public enum PurchaseResolutionType
    {
        /// <summary> Specifies that there was a failure with the item
        /// that was intended for purchase. </summary>
        Failure,

        /// <summary> Specifies that purhcase was successfully
        /// handled by user code. </summary>
        Success,

        /// <summary> Specifies that an in-app purchase was cancelled. </summary>
        Cancelled,

        /// <summary> Specifies that an in-app purchase had an invalid Product ID. </summary>
        InvalidProduct
    }
}
