/*
 * Lists the native ad formats; CustomTemplate is its only member.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
