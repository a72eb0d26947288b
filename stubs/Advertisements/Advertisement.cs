// Stand-in for the outside ad SDK that the game's UnityADWrap wraps (Unity Ads' classic API,
// UnityEngine.Advertisements). It is not an ad service: it initializes, reports a video ready,
// "plays" it over a few seconds of unscaled time and reports it finished, and shows and hides a
// banner. The host's frame call drives it. A test's own call makes the next video skip or fail.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public enum BannerPosition
    {
        BOTTOM_CENTER
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>How long a video plays, in unscaled seconds.</summary>
        public const float VideoSeconds = 5f;

        private static ShowOptions _playing;
        private static float _playedFor;
        private static ShowResult _nextResult = ShowResult.Finished;

        public static bool isInitialized { get; private set; }

        public static bool isShowing
        {
            get { return _playing != null; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        /// <summary>A video is ready once the SDK is initialized and while none is playing.</summary>
        public static bool IsReady(string placementId)
        {
            return isInitialized && _playing == null;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady(placementId))
            {
                showOptions.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            _playing = showOptions;
            _playedFor = 0f;
            Debug.Log("Ad: video " + placementId + " playing");
        }

        /// <summary>Host call (tests): the next video ends with this result instead of Finished;
        /// a failed one ends at once, a skipped one when the viewer skips it halfway.</summary>
        public static void EndNextVideoWith(ShowResult result)
        {
            _nextResult = result;
        }

        // Called by the host's frame: the playing video runs on unscaled time.
        internal static void Update(float unscaledDeltaTime)
        {
            if (_playing == null)
            {
                return;
            }
            _playedFor += unscaledDeltaTime;
            float length = _nextResult == ShowResult.Failed ? 0f : _nextResult == ShowResult.Skipped ? VideoSeconds / 2f : VideoSeconds;
            if (_playedFor >= length)
            {
                ShowOptions ended = _playing;
                ShowResult result = _nextResult;
                _playing = null;
                _nextResult = ShowResult.Finished;
                Debug.Log("Ad: video " + result);
                ended.resultCallback?.Invoke(result);
            }
        }

        internal static void Reset()
        {
            isInitialized = false;
            _playing = null;
            _nextResult = ShowResult.Finished;
            Banner.Hide();
        }

        public static class Banner
        {
            /// <summary>Host-facing: whether the banner is on the screen.</summary>
            public static bool IsShown { get; private set; }

            public static void SetPosition(BannerPosition position)
            {
            }

            public static void Show(string placementId)
            {
                IsShown = isInitialized;
                Debug.Log("Ad: banner " + (IsShown ? "shown" : "not ready"));
            }

            public static void Hide()
            {
                if (IsShown)
                {
                    Debug.Log("Ad: banner hidden");
                }
                IsShown = false;
            }
        }
    }
}
