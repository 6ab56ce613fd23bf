/*
 * Forwards payment result strings, delivered as messages to a persistent GameObject, to the one
 * handler last passed to SetCallback.
 */
using System;
using UnityEngine;


public class AdPayCallback : MonoBehaviour
{
    private static AdPayCallback mInstance;

    public static AdPayCallback Instance
    {
        get
        {
            return mInstance;
        }
    }

    private Action<string> callback;

    private void Awake()
    {
        Debug.Log("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetCallback(Action<string> action)
    {
        callback = action;
        // In debug mode the handler runs at once with the stored debug string.
        if (Adunion4Unity.Instance.isDebug)
            callback(Adunion4Unity.Instance.debugPayStr);
    }

    public void OnPayResult(string result)
    {
        callback(result);
    }
}
