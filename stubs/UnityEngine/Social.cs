// Stand-in of the Unity engine, written for BBQ Dad from the scripts' calls (not Unity's code):
// a plain stand-in of the sign-in and leaderboard service (Game Center). The local player signs in;
// reported progress and scores are kept in memory and answered true.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        static readonly SortedDictionary<string, SortedSet<long>> boards = new SortedDictionary<string, SortedSet<long>>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board))
                boards[board] = new SortedSet<long>();
            boards[board].Add(score);
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        // hands back what was reported
        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(achievements.Select(a => (IAchievement)new Achievement()).ToArray());
        }

        // prints each board's scores, highest first
        public static void ShowLeaderboardUI()
        {
            foreach (var board in boards)
                Engine.Log("[leaderboard] " + board.Key + ": " + string.Join(", ", board.Value.Reverse()));
        }

        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                callback(true);
            }
        }

        class Achievement : IAchievement
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}
