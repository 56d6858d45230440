// Stand-in for EasyMobile's GameServices (the game-services sign-in and leaderboards), not the
// plug-in: Init signs the local player in, each leaderboard keeps its best reported score while
// the program runs, and the leaderboard UI is written to the output.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EasyMobile
{
    public static class GameServices
    {
        static bool signedIn;
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static bool IsInitialized()
        {
            return signedIn;
        }

        public static void Init()
        {
            signedIn = true;
            Debug.Log("Game services: local player signed in");
        }

        public static void ReportScore(long score, string leaderboardName, Action<bool> callback = null)
        {
            if (!signedIn)
            {
                Debug.Log("Game services: no player is signed in, score not reported");
                callback?.Invoke(false);
                return;
            }
            if (!best.ContainsKey(leaderboardName) || score > best[leaderboardName])
                best[leaderboardName] = score;
            callback?.Invoke(true);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards:");
            foreach (KeyValuePair<string, long> board in best)
                Debug.Log("  " + board.Key + ": " + board.Value);
        }
    }
}
