// Stand-in for the Appodeal ad network's Unity plugin: no network and no ads, only what the
// scripts call. A shown ad is a printed line; a video plays to its end at once.
using System;

namespace AppodealAds.Unity.Common
{
    public interface IVideoAdListener
    {
        void onVideoLoaded();
        void onVideoFailedToLoad();
        void onVideoShown();
        void onVideoFinished();
        void onVideoClosed();
        void onVideoClicked();
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 1, VIDEO = 2;
        static int initialized;
        static IVideoAdListener videoListener;

        public static void initialize(string appKey, int adTypes) => initialized |= adTypes;
        public static void setVideoCallbacks(IVideoAdListener listener) => videoListener = listener;

        /// <summary>Shows an ad of a type given to initialize; the video listener hears the whole
        /// video: shown, finished, closed.</summary>
        public static bool show(int adType)
        {
            if ((initialized & adType) == 0) return false;
            Console.WriteLine(adType == VIDEO ? "Appodeal: video ad" : "Appodeal: interstitial ad");
            if (adType == VIDEO && videoListener != null)
            {
                videoListener.onVideoShown();
                videoListener.onVideoFinished();
                videoListener.onVideoClosed();
            }
            return true;
        }
    }
}
