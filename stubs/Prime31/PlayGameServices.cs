// Stand-in for Prime31's Play Game Services sign-in (Prime31.PlayGameServices): signing in, silent
// or not, signs in one local player at once, whose id is the setting PLAY_GAMES_PLAYER_ID
// (environment variable; default g1000). A server auth code is issued to a signed-in player and
// kept, so that the game-server stand-in can check the codes it is sent.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GPGPlayerInfo
    {
        public string playerId;
        public string name;
    }

    public static class PlayGameServices
    {
        static bool signedIn;
        static readonly HashSet<string> issuedCodes = new HashSet<string>();

        static string PlayerId => Environment.GetEnvironmentVariable("PLAY_GAMES_PLAYER_ID") ?? "g1000";

        public static void enableDebugLog(bool shouldEnable) { }

        public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { }

        public static void attemptSilentAuthentication() => signedIn = true;

        public static void authenticate() => signedIn = true;

        public static bool isSignedIn() => signedIn;

        public static void signOut()
        {
            signedIn = false;
            Debug.Log("Play Games: signed out");
        }

        public static GPGPlayerInfo getLocalPlayerInfo() => signedIn ? new GPGPlayerInfo { playerId = PlayerId, name = "Player " + PlayerId } : null;

        public static string getGamesServerAuthCode(string scope)
        {
            if (!signedIn) return null;
            string code = Guid.NewGuid().ToString("N");
            lock (issuedCodes) issuedCodes.Add(code);
            return code;
        }

        /// <summary>Whether the code was issued here (for the game-server stand-in).</summary>
        internal static bool WasIssued(string code)
        {
            lock (issuedCodes) return code != null && issuedCodes.Contains(code);
        }
    }
}
