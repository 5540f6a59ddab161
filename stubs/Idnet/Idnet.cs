// Stand-in for the id.net SDK (sign-in, leaderboard, achievements, portal links), written from its callers.
// Nothing leaves this machine: the signed-in user is a local one, scores and achievements are kept for
// the run, and what the SDK would show in its windows is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Idnet
{
    public class User
    {
        public static User Current;
        public string Nickname;
        public static bool LoggedIn() { return Current != null; }
    }

    public class AchievementUnlocker
    {
        public string Name, Key;
        public AchievementUnlocker(string name, string key) { Name = name; Key = key; }
    }

    public static class I
    {
        public static string GameName;
        // Setting: who LoginRegister signs in.
        public static string Nickname = "player";
        static List<(string nickname, int score)> scores = new List<(string, int)>();
        static List<(string nickname, string name)> achievements = new List<(string, string)>();

        public static void Initialize(string appId, bool debug) { Console.WriteLine("[id.net] initialised for " + appId); }

        public static void AutoLogin(Action<User, Exception> callback)
        {
            if (User.LoggedIn()) callback(User.Current, null);
            else callback(null, new InvalidOperationException("nobody is signed in"));
        }

        public static void LoginRegister(Action<Exception> callback)
        {
            User.Current = new User { Nickname = Nickname };
            Console.WriteLine("[id.net] signed in as " + Nickname);
            callback(null);
        }

        public static void Logout()
        {
            Console.WriteLine("[id.net] signed out " + User.Current.Nickname);
            User.Current = null;
        }

        public static void PostHighscore(int score, Action<Exception> callback = null)
        {
            scores.Add((User.Current.Nickname, score));
            Console.WriteLine("[id.net] score " + score + " posted for " + User.Current.Nickname);
            callback?.Invoke(null);
        }

        public static void Leaderboard(Action<Exception> callback = null)
        {
            Console.WriteLine("[id.net] leaderboard: " + string.Join(", ", scores.OrderByDescending(s => s.score).Select(s => s.nickname + " " + s.score)));
            callback?.Invoke(null);
        }

        public static void UnlockAchievement(AchievementUnlocker achievement, Action<Exception> callback = null)
        {
            achievements.Add((User.Current.Nickname, achievement.Name));
            Console.WriteLine("[id.net] achievement unlocked: " + achievement.Name + " (" + achievement.Key + ")");
            callback?.Invoke(null);
        }

        public static void ListAchievements()
        {
            if (!User.LoggedIn()) { Console.WriteLine("[id.net] achievements: nobody is signed in"); return; }
            Console.WriteLine("[id.net] achievements of " + User.Current.Nickname + ": "
                + string.Join(", ", achievements.Where(a => a.nickname == User.Current.Nickname).Select(a => a.name).Distinct()));
        }

        public static void Y8LogoClicked() { Console.WriteLine("[id.net] link: y8 logo, for " + GameName); }
        public static void IdnetLogoClick() { Console.WriteLine("[id.net] link: id.net logo, for " + GameName); }
        public static void MoreGamesClick() { Console.WriteLine("[id.net] link: more games, for " + GameName); }
    }
}
