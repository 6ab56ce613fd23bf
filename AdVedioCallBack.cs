/*
 * Relays video-completed messages, sent to a persistent GameObject, to the one parameterless
 * handler last set with SetCallback.
 */
using UnityEngine;
using System;

public class AdVedioCallBack : MonoBehaviour {

    private static AdVedioCallBack mInstance;

    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }

    private Action callback;

    private void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetCallback(Action action)
    {
        callback = action;
        // Debug mode treats the video as finished as soon as a handler is set.
        if (Adunion4Unity.Instance.isDebug)
        {
            Debug.Log("+++ [Debug]VideoAd callback");
            callback();
        }
    }

    public void OnVideoCompleted(string type)
    {
        callback();
    }
}
