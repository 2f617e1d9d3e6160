// Stands in for the Google Mobile Ads (AdMob) plugin, GoogleMobileAds.Api: banners that appear once
// loaded and can be shown and hidden, and interstitials that load, play and close.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int Width { get; private set; }
        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom,
    }

    public class BannerView
    {
        static readonly List<BannerView> s_shown = new List<BannerView>();

        // The banners on screen, in the order they appeared.
        public static IReadOnlyList<BannerView> Shown { get { return s_shown; } }

        public string AdUnitId { get; private set; }
        public AdSize Size { get; private set; }
        public AdPosition Position { get; private set; }

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            AdUnitId = adUnitId;
            Size = size;
            Position = position;
        }

        // A banner appears as soon as its ad has loaded.
        public void LoadAd(AdRequest request)
        {
            Show();
        }

        public void Show()
        {
            if (!s_shown.Contains(this))
                s_shown.Add(this);
        }

        public void Hide()
        {
            s_shown.Remove(this);
        }

        public void Destroy()
        {
            Hide();
        }

        public override string ToString()
        {
            return string.Format("banner {0}x{1} at {2} ({3})", Size.Width, Size.Height, Position, AdUnitId);
        }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdClosed;

        readonly string m_adUnitId;
        bool m_isLoaded;

        public InterstitialAd(string adUnitId)
        {
            m_adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            m_isLoaded = true;
        }

        public bool IsLoaded()
        {
            return m_isLoaded;
        }

        // Plays the loaded ad once; it closes by itself and raises OnAdClosed.
        public void Show()
        {
            if (!m_isLoaded)
                return;
            m_isLoaded = false;
            AdPlayback.Play("AdMob interstitial " + m_adUnitId, () =>
            {
                if (OnAdClosed != null)
                    OnAdClosed(this, EventArgs.Empty);
            });
        }

        public void Destroy()
        {
            m_isLoaded = false;
        }
    }
}
