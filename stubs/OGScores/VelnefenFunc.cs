// Stands in for the Facebook Open Graph scores kit's helper functions (VelnefenFunc): tables kept as a
// flat List<object> of rows with a fixed number of columns (rows 0-based, columns 1-based), the OG object
// text, and picking values out of a JSON answer or a "name<number>" item.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class VelnefenFunc : MonoBehaviour
{
    public int noItemsTable(List<object> table, int cols)
    {
        return table.Count / cols;
    }

    public object getTable(List<object> table, int cols, int row, int col)
    {
        return table[row * cols + col - 1];
    }

    public void replaceTable(List<object> table, int cols, int row, int col, object value)
    {
        table[row * cols + col - 1] = value;
    }

    /// <summary>The OG object definition: its properties as a JSON object.</summary>
    public string dictToOGobj(Dictionary<string, string> properties)
    {
        return JsonConvert.SerializeObject(properties);
    }

    /// <summary>
    /// Finds the n1-th find1, then the n3-th find3 after it, or before it when mode is "backfind", and
    /// gives the JSON value that follows find3 ("" when one is missing). The game passes no find2.
    /// </summary>
    public string jsonParseTo(string json, string mode, string find1, int n1, string find2, int n2, string find3, int n3)
    {
        int start = Nth(json, find1, n1, 0);
        if (start < 0) return "";
        int from = start + find1.Length;
        int at = -1;
        if (mode == "backfind")
        {
            for (int i = 0, end = start; i < n3 && end > 0; i++, end = at) at = json.LastIndexOf(find3, end - 1, StringComparison.Ordinal);
        }
        else at = Nth(json, find3, n3, from);
        if (at < 0) return "";
        string rest = json.Substring(at + find3.Length).TrimStart(' ', ':');
        if (rest.StartsWith("\"")) return rest.Substring(1, rest.IndexOf('"', 1) - 1);
        int stop = rest.IndexOfAny(new[] { ',', '}', ']' });
        return (stop < 0 ? rest : rest.Substring(0, stop)).Trim();
    }

    /// <summary>The text after the n-th name, up to the next ':' ("level12", "level", 1 gives "12").</summary>
    public string getItem(string text, string name, int n)
    {
        int at = Nth(text, name, n, 0);
        if (at < 0) return "";
        string rest = text.Substring(at + name.Length);
        int stop = rest.IndexOf(':');
        return stop < 0 ? rest : rest.Substring(0, stop);
    }

    static int Nth(string text, string find, int n, int from)
    {
        int at = from - find.Length;
        for (int i = 0; i < n; i++)
        {
            at = text.IndexOf(find, at + find.Length, StringComparison.Ordinal);
            if (at < 0) return -1;
        }
        return find == "" ? from : at;
    }
}
