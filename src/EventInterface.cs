/*
 * Wires a UI event on an object to a named method on a target through SendMessage, passing the
 * source object as the argument.
 */
using UnityEngine;
using UnityEngine.UI;

public static class EventInterface
{
    public static void AddOnEvent(GameObject go, GameObject target, string method, string eventName)
    {
        if (eventName == "onClick")
        {
            GetButton(go).onClick.AddListener(() => target.SendMessage(method, go));
        }
        else if (eventName == "onSliderChang")
        {
            // The slider value is dropped and only go is sent; any other event name adds nothing.
            go.GetComponent<Slider>().onValueChanged.AddListener(v => target.SendMessage(method, go));
        }
    }

    //没有Button就加一个
    public static Button GetButton(GameObject go)
    {
        Button btn = go.GetComponent<Button>();
        if (btn == null)
        {
            btn = go.AddComponent<Button>();
        }
        return btn;
    }
}
