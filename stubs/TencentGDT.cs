// Stand-in for the Tencent GDT ad SDK (Tencent.GDT), an ad service that is not rebuilt here: a
// banner loads and shows at once and tells its listener so; no ad is fetched or shown.
using UnityEngine;

namespace Tencent.GDT
{
    public interface IUnifiedBannerAdListener
    {
        void OnAdLoaded();
        void OnError(AdError error);
        void OnAdExposured();
        void OnAdClicked();
        void OnAdLeaveApp();
        void OnAdClosed();
        void OnDetailPageShown();
        void OnDetailPageClosed();
    }

    public class AdError
    {
        readonly string message;
        public AdError(string message) => this.message = message;
        public string GetErrorMsg() => message;
    }

    public struct AdSize
    {
        public AdSize(int width, int height) { }
    }

    public class UnifiedBannerAd
    {
        readonly AndroidJavaObject view = new AndroidJavaObject("UnifiedBannerView");
        IUnifiedBannerAdListener listener;

        public UnifiedBannerAd(string posId, AdSize adSize) { }

        public void SetListener(IUnifiedBannerAdListener listener) => this.listener = listener;

        public void LoadAndShowAd()
        {
            listener?.OnAdLoaded();
            listener?.OnAdExposured();
        }

        public AndroidJavaObject GetAndroidNativeView() => view;
        public void CloseAd() => listener?.OnAdClosed();
    }
}
