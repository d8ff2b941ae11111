// Stand-in for the Steamworks client bindings the game's scripts call (SteamAchievements,
// SteamLocalization, LocalizedImage): a plain in-memory Steam client. The host switches it on with
// SteamManager.Initialized and picks the language with SteamApps.Language. Achievements are set,
// read, reset and stored in memory; requesting the user's stats delivers UserStatsReceived_t to
// every live Callback<UserStatsReceived_t>. There is no licence or ownership check.
using System;
using System.Collections.Generic;

/// <summary>
/// Whether the Steam client is running. Off until the host turns it on. Outside the Steamworks
/// namespace: LocalizedImage names it without importing Steamworks.
/// </summary>
public static class SteamManager
{
    public static bool Initialized { get; set; }
}

namespace Steamworks
{
    public enum EResult
    {
        k_EResultOK = 1,
        k_EResultFail = 2,
    }

    public struct CSteamID
    {
        public ulong m_SteamID;

        public CSteamID(ulong id) { m_SteamID = id; }
    }

    /// <summary>Sent when the stats of a user have been requested: OK when they are there, Fail when not.</summary>
    public struct UserStatsReceived_t
    {
        public EResult m_eResult;
    }

    public static class SteamUser
    {
        /// <summary>The logged-in user's id; settable by the host.</summary>
        public static CSteamID SteamID { get; set; } = new CSteamID(76561197960265729UL);

        public static CSteamID GetSteamID() => SteamID;
    }

    public static class SteamApps
    {
        /// <summary>The language the user runs the game in (Steam's names: "english", "russian", ...).</summary>
        public static string Language { get; set; } = "english";

        public static string GetCurrentGameLanguage() => Language;
    }

    /// <summary>
    /// Achievements of the current user: set ones are held until StoreStats writes them to the stored
    /// set (what the Steam servers would keep).
    /// </summary>
    public static class SteamUserStats
    {
        private static readonly HashSet<string> achieved = new HashSet<string>();
        private static readonly HashSet<string> stored = new HashSet<string>();

        /// <summary>The achievements StoreStats has written, for the host to read.</summary>
        public static IReadOnlyCollection<string> StoredAchievements => stored;

        /// <summary>Asks for the user's stats; the answer goes to the UserStatsReceived_t callbacks.</summary>
        public static bool RequestUserStats(CSteamID steamIDUser)
        {
            var result = new UserStatsReceived_t
            {
                m_eResult = SteamManager.Initialized ? EResult.k_EResultOK : EResult.k_EResultFail,
            };
            Callback<UserStatsReceived_t>.Dispatch(result);
            return SteamManager.Initialized;
        }

        /// <summary>Whether the achievement is set; false (and not achieved) when Steam is not running.</summary>
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            if (!SteamManager.Initialized || string.IsNullOrEmpty(pchName))
            {
                pbAchieved = false;
                return false;
            }
            pbAchieved = achieved.Contains(pchName);
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            if (!SteamManager.Initialized || string.IsNullOrEmpty(pchName)) return false;
            achieved.Add(pchName);
            return true;
        }

        /// <summary>Resets the user's stats; the achievements too when asked. StoreStats makes it stick.</summary>
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (!SteamManager.Initialized) return false;
            if (bAchievementsToo) achieved.Clear();
            return true;
        }

        /// <summary>Writes the current achievements to the stored set.</summary>
        public static bool StoreStats()
        {
            if (!SteamManager.Initialized) return false;
            stored.Clear();
            stored.UnionWith(achieved);
            return true;
        }
    }

    /// <summary>A registration for Steam's T messages; each live one gets every message sent after Create.</summary>
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        private static readonly List<Callback<T>> registered = new List<Callback<T>>();
        private readonly DispatchDelegate func;

        private Callback(DispatchDelegate func) { this.func = func; }

        public static Callback<T> Create(DispatchDelegate func)
        {
            if (func == null) throw new ArgumentNullException(nameof(func));
            var callback = new Callback<T>(func);
            registered.Add(callback);
            return callback;
        }

        internal static void Dispatch(T message)
        {
            foreach (var callback in registered.ToArray())
                callback.func(message);
        }
    }
}
