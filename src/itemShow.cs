/*
 * Shows the sprite item/<name> on image, and keeps the old sprite if none loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemShow : MonoBehaviour
{
    public Image image;

    void showItem(string itemName)
    {
        Sprite sp = Resources.Load("item/" + itemName, typeof(Sprite)) as Sprite;
        if (sp != null)
        {
            image.sprite = sp;
        }
    }
}
