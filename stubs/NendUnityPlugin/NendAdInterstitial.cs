// Stand-in for the nend ad SDK's interstitial (not nend's code). No ad network here: a load is
// reported as loaded on the next frame, and Show prints that the ad was shown.
using System;
using NendUnityPlugin.Common;
using UnityEngine;

namespace NendUnityPlugin.AD
{
    public class NendAdInterstitial : MonoBehaviour
    {
        static NendAdInterstitial instance;
        bool loading;

        public event EventHandler<NendAdInterstitialLoadEventArgs> AdLoaded;

        public static NendAdInterstitial Instance
        {
            get {
                if (instance == null)
                    instance = new GameObject("NendAdInterstitial").AddComponent<NendAdInterstitial>();
                return instance;
            }
        }

        public void Load(string apiKey, string spotId)
        {
            loading = true;
        }

        public void Show()
        {
            Debug.Log("(nend: interstitial ad shown)");
        }

        void Update()
        {
            if (loading) {
                loading = false;
                if (AdLoaded != null)
                    AdLoaded(this, new NendAdInterstitialLoadEventArgs());
            }
        }
    }
}

namespace NendUnityPlugin.Common
{
    public class NendAdInterstitialLoadEventArgs : EventArgs
    {
    }
}
