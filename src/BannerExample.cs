/*
 * Demo component that loads a unified banner ad and mounts its native Android view on screen, then
 * takes both down on request. LoadAndShowBanner creates the ad, attaches the listener and starts
 * loading, then hands the native view to AndroidDemoUtils. CloseBannerAdView reverses those steps
 * through the same ad field, so it must run after a load. ExampleBannerListener reports every ad
 * event the same way.
 */
using System;
using Tencent.GDT;
using UnityEngine;
using UnityEngine.UI;

public class BannerExample : MonoBehaviour
{
    /// <summary>
    /// Set by LoadAndShowBanner and null until then, so calling CloseBannerAdView first throws.
    /// </summary>
    private UnifiedBannerAd ad;

    /// <summary>
    /// Each callback shows a short toast and writes the same text to the Unity logger under
    /// Constants.tagForLog.
    /// </summary>
    private class ExampleBannerListener : IUnifiedBannerAdListener
    {
        public void OnAdLoaded()
        {
            String msg = "OnAdLoaded";
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        public void OnError(AdError error)
        {
            // The event name is joined directly to the SDK error text, with no separator.
            String msg = "OnError" + error.GetErrorMsg();
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        public void OnAdExposured()
        {
            String msg = "OnAdExposured";
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        public void OnAdClicked()
        {
            String msg = "OnAdClicked";
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        public void OnAdLeaveApp()
        {
            String msg = "OnAdLeaveApp";
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        public void OnAdClosed()
        {
            String msg = "OnAdClosed";
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        public void OnDetailPageShown()
        {
            String msg = "OnDetailPageShown";
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }

        public void OnDetailPageClosed()
        {
            String msg = "OnDetailPageClosed";
            ToastPlugin.ToastHelper.ShowToast(msg, false);
            Debug.unityLogger.Log(Constants.tagForLog, msg);
        }
    }

    public void LoadAndShowBanner()
    {
        // The banner is requested at 375 by 60. The listener is set before LoadAndShowAd so it is
        // already in place when load results are reported.
        ad = new UnifiedBannerAd(Constants.bannerPosId, new AdSize(375, 60));
        ad.SetListener(new ExampleBannerListener());
        ad.LoadAndShowAd();
        AndroidDemoUtils.ShowView(ad.GetAndroidNativeView());
    }

    public void CloseBannerAdView()
    {
        ad.CloseAd();
        // Closes the ad through the SDK first, then detaches its native view from the activity.
        AndroidDemoUtils.RemoveAdView(ad.GetAndroidNativeView());
    }
}
