// Stand-in for the leaderboard and achievement sign-in service behind UnityEngine.Social: it keeps
// what was reported, so it can be read back, and answers success. No service is reached.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progressValue, Action<bool> callback)
        {
            progress[achievementID] = progressValue;
            callback(true);
        }
    }
}
