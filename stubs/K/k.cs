/*
 * Stand-in for k.az(int), the table of strings that Helper hides (task names, file names, log
 * formats). Its data is not here and nothing is decoded: each id gives a neutral token, "k" and the
 * id's digits, preceded by the format items {0}.. that the callers of that id fill (task-name and
 * file-name formats take one, two for the installer arguments and the per-schedule list file, five
 * for a log line), so names stay distinct and string.Format does not throw.
 */
using System.Collections.Generic;
using System.Linq;

public static class k
{
    /// <summary>Number of format items per id; ids not listed take none.</summary>
    static readonly Dictionary<int, int> Items = new Dictionary<int, int>
    {
        { -1487995245, 1 }, { -1487995291, 1 }, { -1487995266, 1 }, { -1487995314, 1 },
        { -1487995297, 1 }, { -1487995348, 1 }, { -1487995330, 1 }, { -1487995420, 1 },
        { -1487995902, 2 }, { -1487995138, 2 }, { -1488001292, 5 },
    };

    public static string az(int id)
    {
        int n;
        Items.TryGetValue(id, out n);
        return string.Concat(Enumerable.Range(0, n).Select(i => "{" + i + "} ")) + "k" + (-(long)id);
    }
}
