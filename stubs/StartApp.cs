// Stand-in for the StartApp ad SDK (an ad service, not rebuilt): a rewarded video that is loaded
// plays to its end and tells the listener; the splash ad only says that it is up.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface VideoListener
        {
            void onVideoCompleted();
        }

        public enum AdMode { REWARDED_VIDEO }

        static VideoListener listener;
        static bool loaded, splashShown;

        public static void setVideoListener(VideoListener videoListener) => listener = videoListener;

        public static void loadAd(AdMode mode) => loaded = true;

        public static void showAd()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("StartApp rewarded video played to its end");
            listener?.onVideoCompleted();
        }

        public static void showSplash()
        {
            if (splashShown) return;
            splashShown = true;
            Console.WriteLine("StartApp splash ad is up");
        }
    }
}
