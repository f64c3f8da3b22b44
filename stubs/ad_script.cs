// Stand-in for the ad plug-in's script: no ads are shown; it records that the banner was hidden.
using UnityEngine;

public class ad_script : MonoBehaviour
{
    public static ad_script instance;
    public bool bannerHidden;

    void Awake()
    {
        instance = this;
    }

    public static ad_script GetInstance()
    {
        return instance;
    }

    public void hiedBanner()
    {
        bannerHidden = true;
    }
}
