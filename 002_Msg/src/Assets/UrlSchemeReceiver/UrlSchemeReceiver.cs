using System;

namespace Assets.UrlSchemeReceiver
{
    /// <summary>
    /// The page URL the game was opened with through its URL scheme: on this platform a command
    /// line argument "scheme://Page?k=v", of which the part after "://" is the URL.
    /// </summary>
    public class UrlSchemeReceiver
    {
        private static string url_;
        private static bool read_;

        public static string OpenUrl
        {
            get
            {
                if (!read_)
                {
                    read_ = true;
                    foreach (var arg in Environment.GetCommandLineArgs())
                    {
                        var index = arg.IndexOf("://", StringComparison.Ordinal);
                        if (index > 0)
                        {
                            url_ = arg.Substring(index + 3);
                            break;
                        }
                    }
                }
                return url_;
            }
        }

        public static bool OpenFromUrlScheme
        {
            get { return !string.IsNullOrEmpty(OpenUrl); }
        }

        public static bool HasUrlScheme()
        {
            return OpenFromUrlScheme;
        }

        public static string GetUrlScheme()
        {
            return OpenUrl;
        }
    }
}
