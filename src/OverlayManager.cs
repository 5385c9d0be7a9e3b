/*
 * Holds the screen cover and spawns flash effects under EffectRect. SetParent with false keeps the
 * prefab's local layout rather than its world position.
 */
using UnityEngine;

public class OverlayManager : MonoBehaviour
{
    public CoverCtrl Cover;
    public Transform EffectRect;
    public GameObject FlashPrefab;

    public void StartFlash()
    {
        GameObject obj = Instantiate( FlashPrefab );
        obj.transform.SetParent(EffectRect,false);
    }

}
