/*
 * Returns page N of a level's help text as line N-1.
 */
using UnityEngine;

//提示文字：Data/help<level>，一行一页
public static class readTipData
{
    public static string getInfo(int level, int page)
    {
        TextAsset ta = Resources.Load("Data/help" + level) as TextAsset;
        if (ta == null)
        {
            return string.Empty;
        }
        string[] lines = ta.text.Split('\n');
        // Out-of-range pages or a missing file give an empty string; TrimEnd drops what is left of
        // CRLF line endings.
        if (page < 1 || page > lines.Length)
        {
            return string.Empty;
        }
        return lines[page - 1].TrimEnd('\r');
    }
}
