// Stand-in for the AppC store SDK (not the SDK itself), a billing stand-in that answers unpaid: the store
// view opens empty, item counts start at 0 and nothing is ever bought; only a caller's own Add/Set changes a count.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class AppC
{
    /// <summary>The key that identifies this installed app to support: made at the first call, then kept in
    /// the save folder.</summary>
    public static string GetInquiryKey()
    {
        var file = Path.Combine(Application.persistentDataPath, "AppCInquiryKey.txt");
        if (!File.Exists(file)) {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, System.Guid.NewGuid().ToString("N").Substring(0, 12));
        }
        return File.ReadAllText(file);
    }

    public static class ItemStore
    {
        static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

        public static void OpenItemStoreView() { Debug.Log("store: nothing can be bought here"); }
        public static int GetItemCount(string groupId) { int n; return counts.TryGetValue(groupId, out n) ? n : 0; }
        public static void AddItemCount(string groupId, int value) { counts[groupId] = GetItemCount(groupId) + value; }
        public static void SetItemCount(string groupId, int value) { counts[groupId] = value; }
    }
}
