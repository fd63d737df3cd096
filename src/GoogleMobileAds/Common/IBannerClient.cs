/*
 * Defines the banner contract: CreateBannerView takes an ad unit ID, size and AdPosition, LoadAd
 * requests content, Show, Hide and Destroy manage the view, and five events report loading,
 * failure, opening, closing and leaving the app.
 */
using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // The private interface that methods for banner ad objects must implement.
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
