using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and empty PlayerPrefs, with the billing stand-in unpaid.
public abstract class World
{
    protected World()
    {
        EngineHost.Reset();
        PurchaseManager.GetInstance().pays = false;
        PurchaseManager.GetInstance().held.Clear();
    }

    // The example's game scene for a level, after its first frame.
    protected static GameObject Scene(int level)
    {
        Example.BuildScene(level);
        EngineHost.Frame();
        return Example.scene;
    }

    protected static Transform Find(string path) => Example.scene.transform.Find(path);

    protected static void Click(string path)
    {
        Example.Click(path);
        EngineHost.Frame();
    }

    // Objects as a level scene would hold them, from a .prefab layout, under the scene's panel root.
    protected static GameObject Build(string layout)
    {
        GameObject go = Object.Instantiate(EngineHost.Layout(layout, "puzzle"));
        go.transform.SetParent(Find("panels"), false);
        return go;
    }
}
