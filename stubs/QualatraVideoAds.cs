// Stand-in for the video-ad service that the menus ask for an ad (an object named QualatraVideoAds);
// ads are not rebuilt here: the request is written to the engine log.
using UnityEngine;

public class QualatraVideoAds : MonoBehaviour
{
    public virtual void QualatraShowVideoAdTimed(GameObject caller)
    {
        Engine.Log.Add("ad: video ad requested by " + caller.name);
    }
}
