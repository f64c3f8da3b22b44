/*
 * Keeps the player's items in PlayerPrefs as comma-joined name lists: one list per level, keyed by
 * GameManager.cur_level, and one list shared across levels. It also keeps a per-level 0/1 flag for
 * each placed item. read, add and remove do the load-modify-store step that the public save and
 * use methods share.
 */
using System.Collections.Generic;
using UnityEngine;

//存档数据
public class GameInfoDataManager
{
    static GameInfoDataManager instance;
    public bool isSave = true;

    public static GameInfoDataManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameInfoDataManager();
        }
        return instance;
    }

    string inventoryKey()
    {
        return "Inventory" + GameManager.cur_level;
    }

    List<string> read(string key)
    {
        string s = PlayerPrefs.GetString(key, string.Empty);
        // An empty or missing value gives an empty list, not one blank name, so item names must
        // not contain commas.
        return s == string.Empty ? new List<string>() : new List<string>(s.Split(','));
    }

    void add(string key, string name)
    {
        List<string> list = read(key);
        list.Add(name);
        PlayerPrefs.SetString(key, string.Join(",", list));
    }

    bool remove(string key, string name)
    {
        List<string> list = read(key);
        // Removes only one occurrence; when the name is absent nothing is written and false is
        // returned.
        if (!list.Remove(name))
        {
            return false;
        }
        PlayerPrefs.SetString(key, string.Join(",", list));
        return true;
    }

    public void saveInventory(string name)
    {
        add(inventoryKey(), name);
    }

    public void saveDontDestoryInventory(string name)
    {
        add("DontDestoryInventory", name);
    }

    public bool useInventory(string name)
    {
        return remove(inventoryKey(), name);
    }

    public bool useDontDestoryInventory(string name)
    {
        return remove("DontDestoryInventory", name);
    }

    //跨关卡的在前，本关的在后
    public List<string> GetAllInventory()
    {
        List<string> list = read("DontDestoryInventory");
        list.AddRange(read(inventoryKey()));
        return list;
    }

    public bool GetPutItemState(string name)
    {
        // For example, level 2 and name key read PutItem2_key; an unset key means false.
        return PlayerPrefs.GetInt("PutItem" + GameManager.cur_level + "_" + name, 0) == 1;
    }

    public void ChangePutItemState(string name, bool state)
    {
        PlayerPrefs.SetInt("PutItem" + GameManager.cur_level + "_" + name, state ? 1 : 0);
    }
}
