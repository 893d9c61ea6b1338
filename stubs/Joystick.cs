// Replacement for Unity's mobile touch-pad script (Joystick), which is not served anywhere. The pad
// is its object's GUITexture; while a touch is held on it, position is the touch's offset from the
// pad's centre (-1 to 1 on each axis) and tapCount is 1; otherwise both are 0. A pad whose
// GUITexture is disabled takes no touch.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
    public int tapCount;

    public virtual void Update()
    {
        position = Vector2.zero;
        tapCount = 0;
        GUITexture pad = GetComponent<GUITexture>();
        if (!pad.enabled) return;
        Rect r = pad.GetScreenRect();
        for (int i = 0; i < Input.touchCount; i++)
        {
            Vector2 touch = Input.GetTouch(i).position;
            if (!r.Contains(touch)) continue;
            position = new Vector2(Mathf.Clamp((touch.x - r.center.x) * 2 / r.width, -1, 1),
                Mathf.Clamp((touch.y - r.center.y) * 2 / r.height, -1, 1));
            tapCount = 1;
            return;
        }
    }
}
