// Stand-in for the AppC store SDK (not the SDK itself), a billing stand-in that answers unpaid: the store
// view opens empty, item counts start at 0 and nothing is ever bought; only a caller's own Add/Set changes a count.
using System.Collections.Generic;
using UnityEngine;

public static class AppC
{
    static readonly string inquiryKey = System.Guid.NewGuid().ToString("N").Substring(0, 12);

    /// <summary>The key that identifies this user to support.</summary>
    public static string GetInquiryKey() { return inquiryKey; }

    public static class ItemStore
    {
        static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

        public static void OpenItemStoreView() { Debug.Log("store: nothing can be bought here"); }
        public static int GetItemCount(string groupId) { int n; return counts.TryGetValue(groupId, out n) ? n : 0; }
        public static void AddItemCount(string groupId, int value) { counts[groupId] = GetItemCount(groupId) + value; }
        public static void SetItemCount(string groupId, int value) { counts[groupId] = value; }
    }
}
