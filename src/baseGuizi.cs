/*
 * Base for puzzle mechanisms. GetCanOp allows use when no condition panel is named, or when a bool
 * field on the named stacked panel is true. onOpen plays a sound, marks the mechanism open and
 * forwards onOpen to CallObj.
 */
using UnityEngine;

//机关基类
public class baseGuizi : MonoBehaviour
{
    public GameObject CallObj;
    public string checkTrans1;  //条件面板名
    public string checkbool1;   //条件面板上的bool名
    public bool isOpen;

    //tr上某个脚本的public bool
    public bool getbool(Transform tr, string name)
    {
        if (tr == null || string.IsNullOrEmpty(name))
        {
            return false;
        }
        // The first public bool field with that name on any of the object's scripts wins; if none
        // has one, the result is false.
        foreach (MonoBehaviour mb in tr.gameObject.GetComponents<MonoBehaviour>())
        {
            var f = mb.GetType().GetField(name);
            if (f != null && f.FieldType == typeof(bool))
            {
                return (bool)f.GetValue(mb);
            }
        }
        return false;
    }

    public bool GetCanOp()
    {
        if (string.IsNullOrEmpty(checkTrans1))
        {
            return true;
        }
        return getbool(PanelManager.GetInstance().GetPanel(checkTrans1), checkbool1);
    }

    //机关打开
    public void onOpen()
    {
        audioManager.GetInstance().PlaySoundEffect("music/open");
        isOpen = true;
        if (CallObj != null)
        {
            CallObj.SendMessage("onOpen");
        }
    }
}
