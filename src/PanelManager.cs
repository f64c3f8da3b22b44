/*
 * Keeps a stack of full panels under gameSceneManager's UI root and shows only the top one. Load
 * pushes a panel and hides the previous top, lastPanel pops and shows the new top, and GetPanel
 * finds a stacked panel by name. LoadOther adds popups outside the stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelManager : MonoBehaviour
{
    static PanelManager instance;
    List<GameObject> panels = new List<GameObject>();   //面板栈

    public static PanelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("PanelManager").AddComponent<PanelManager>();
        }
        return instance;
    }

    public GameObject Load(string path, string name)
    {
        // Path and name are joined directly, so path needs its trailing slash; a missing prefab
        // leaves both the stack and the current top untouched.
        GameObject prefab = Resources.Load(path + name, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            print("没有找到面板：" + path + name);
            return null;
        }
        if (panels.Count > 0)
        {
            panels[panels.Count - 1].SetActive(false);
        }
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(gameSceneManager.instance.uiRoot, false);
        go.name = name;
        panels.Add(go);
        return go;
    }

    //关闭最上面的面板
    public void lastPanel(bool dele)
    {
        if (panels.Count == 0)
        {
            return;
        }
        // A panel that is only hidden still leaves the stack, so GetPanel can no longer find it.
        GameObject top = panels[panels.Count - 1];
        panels.RemoveAt(panels.Count - 1);
        if (dele)
        {
            Destroy(top);
        }
        else
        {
            top.SetActive(false);
        }
        if (panels.Count > 0)
        {
            panels[panels.Count - 1].SetActive(true);
        }
    }

    public Transform GetPanel(string name)
    {
        foreach (GameObject go in panels)
        {
            // Searches from the bottom of the stack and skips destroyed panels.
            if (go != null && go.name == name)
            {
                return go.transform;
            }
        }
        return null;
    }

    //弹出面板，不入栈
    public GameObject LoadOther(string path, Transform parent)
    {
        GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            print("没有找到面板：" + path);
            return null;
        }
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(parent, false);
        return go;
    }
}
