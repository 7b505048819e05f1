// Stand-in for the StartApp ad SDK: each call prints one line. showAd shows the ad that loadAd
// loaded last and uses it up; a rewarded video is watched to its end and the listener is told.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { TOP }
        public enum AdMode { FULLPAGE, REWARDED_VIDEO }

        public interface VideoListener
        {
            void onVideoCompleted();
        }

        static VideoListener listener;
        static AdMode? loaded;

        public static void init() => Console.WriteLine("StartApp: init");

        public static void setVideoListener(VideoListener videoListener)
        {
            listener = videoListener;
            Console.WriteLine("StartApp: video listener set");
        }

        public static void addBanner(BannerType type, BannerPosition position) =>
            Console.WriteLine("StartApp: banner " + type + " shown at " + position);

        public static void removeBanner(BannerPosition position) =>
            Console.WriteLine("StartApp: banner removed from " + position);

        public static void loadAd(AdMode mode)
        {
            loaded = mode;
            Console.WriteLine("StartApp: " + mode + " ad loaded");
        }

        public static void showAd()
        {
            AdMode? shown = loaded;
            loaded = null;
            Console.WriteLine(shown == null ? "StartApp: no ad loaded to show" : "StartApp: " + shown + " ad shown");
            if (shown == AdMode.REWARDED_VIDEO) listener?.onVideoCompleted();
        }
    }
}
