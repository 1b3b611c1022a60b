/*
 * Persistent singleton that runs UnityWebRequest GET, POST and download calls in coroutines and
 * returns each response through a callback. Each request is disposed after its callback runs. A
 * download can also drive a Text and a Slider. UnityHTTPDownload stores them, and the coroutine
 * raises updateDownloadProgress when both are present. LateUpdate then copies downloadRequest's
 * progress into them each frame, until the coroutine clears the flag and the widget references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System;
using UnityEngine.UI;

public class UnityHttpHelper : SingletonMono<UnityHttpHelper>
{
    private UnityWebRequest downloadRequest;
    /// <summary>
    /// True only while a download with both progress widgets is running. UnityHTTPDownload ignores
    /// new calls while it is set.
    /// </summary>
    private bool updateDownloadProgress = false;
    private Text mProgressText;
    private Slider mProgressSlider;


    public void UnityHTTPGet(string url, Action<string> callback)
    {
        StartCoroutine(_UnityHTTPGet(url, callback));
    }


    private IEnumerator _UnityHTTPGet(string url, Action<string> callback)
    {
        UnityWebRequest request =  UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        // The yield ends once the request has finished, and the callback gets the response text
        // without any result-code check.
        if (request.isDone)
        {
            callback?.Invoke(request.downloadHandler.text);
        }
        request.Dispose();
    }


    public void UnityHTTPGet(string url, Action<byte[]> callback)
    {
        StartCoroutine(_UnityHTTPGet(url, callback));
    }


    private IEnumerator _UnityHTTPGet(string url, Action<byte[]> callback)
    {
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();

        if (request.isDone)
        {
            callback?.Invoke(request.downloadHandler.data);
        }
        request.Dispose();
    }

    public void UnityHTTPDownload(string url, Action<byte[]> callback, Text showText = null, Slider progressSlider = null)
    {
        if (updateDownloadProgress)
            return;
        // A null argument leaves the field as it is rather than clearing it.
        if (showText != null)
        {
            mProgressText = showText;
        }
        if (progressSlider != null)
        {
            mProgressSlider = progressSlider;
        }

        StartCoroutine(_UnityHTTPDownload(url, callback));
    }


    private IEnumerator _UnityHTTPDownload(string url, Action<byte[]> callback)
    {
        // StartCoroutine runs this part at once, so the flag is set before UnityHTTPDownload
        // returns. With only one widget the flag stays false, and neither widget is updated.
        if(mProgressSlider != null && mProgressText != null)
        {
            updateDownloadProgress = true;
        }
        
        UnityWebRequest request = UnityWebRequest.Get(url);
        downloadRequest = request;
        yield return request.SendWebRequest();
        if (request.isDone)
        {
            callback?.Invoke(request.downloadHandler.data);
        }
        request.Dispose();

        // Clearing the flag and the widgets ends the LateUpdate updates and lets the next download
        // register new ones.
        updateDownloadProgress = false;
        mProgressSlider = null;
        mProgressText = null;
    }


    public void UnityPost(string url, Dictionary<string, string> datas, Action<string> callback)
    {
        StartCoroutine(_UnityPost(url, datas, callback));
    }


    private IEnumerator _UnityPost(string url, Dictionary<string, string> datas, Action<string> callback)
    {
        UnityWebRequest request = UnityWebRequest.Post(url, datas);
        yield return request.SendWebRequest();

        if (request.isDone)
        {
            callback?.Invoke(request.downloadHandler.text);
        }
        request.Dispose();
    }


    private void LateUpdate()
    {
        if (updateDownloadProgress)
        {
            if (mProgressText != null)
            {
                // downloadProgress runs from 0 to 1. The P format shows 0.5 as a percentage such
                // as 50.00 %, with spacing that depends on culture.
                mProgressText.text = downloadRequest.downloadProgress.ToString("P");
            }

            if (mProgressSlider != null)
            {
                mProgressSlider.value = downloadRequest.downloadProgress;
            }
        }
    }
}
