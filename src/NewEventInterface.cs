/*
 * Adds a click handler that receives the transform itself; other event names are ignored.
 */
using UnityEngine;

public static class NewEventInterface
{
    public static void AddOnEvent(Transform tr, System.Action<Transform> callback, string eventName)
    {
        if (eventName == "onClick" || eventName == "ButtononClick")
        {
            EventInterface.GetButton(tr.gameObject).onClick.AddListener(() => callback(tr));
        }
    }
}
