/*
 * Reads and writes string values under one registry key of the current user. A missing key or
 * value reads as an empty string, except Submitter, which falls back to the MediaWiki plug-in
 * type.
 */
using Microsoft.Win32;

namespace IxriLor.Client
{
    /// <summary>The add-in's settings, kept in the current user's registry.</summary>
    public static class Settings
    {
        private const string Key = @"HKEY_CURRENT_USER\Software\IxriLor\Client";

        public static string Get(string name)
        {
            return (string)Registry.GetValue(Key, name, null)
                ?? (name == "Submitter" ? "IxriLor.Client.Plugins.MediaWikiContentSubmitter, IxriLorClientPlugins" : "");
        }

        public static void Set(string name, string value)
        {
            Registry.SetValue(Key, name, value);
        }
    }
}
