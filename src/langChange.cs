//商店说明，语言同GameTIshi
public static class langChange
{
    /// <summary>
    /// Detail texts 1 to 3 are GameTIshi.getInfo entries 5, 6 and 7.
    /// </summary>
    public static string GetstoreDetil1()
    {
        return GameTIshi.getInfo(5);
    }

    public static string GetstoreDetil2()
    {
        return GameTIshi.getInfo(6);
    }

    public static string GetstoreDetil3()
    {
        return GameTIshi.getInfo(7);
    }
}
