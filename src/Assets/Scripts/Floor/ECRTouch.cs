/*
 * Tells a tap from a swipe on mouse button 0: a press stores its position, and on release a move
 * of more than SWIPE_DISTANCE pixels calls onSwipe with both ends, otherwise onTouch with the
 * release point. Instance makes the object on demand.
 */
using UnityEngine;

public class ECRTouch : MonoBehaviour {

    const float SWIPE_DISTANCE = 10;

    static ECRTouch instance;

    public OVRCallback<Vector2> onTouch;
    public OVRCallback<Vector2, Vector2> onSwipe;

    Vector2 pressPosition;

    public static ECRTouch Instance {
        get {
            // Made again after a level load has destroyed it
            if (instance == null) {
                instance = new GameObject("ECRTouch").AddComponent<ECRTouch>();
            }
            return instance;
        }
    }

    // The Gear VR touchpad reaches Unity as mouse button 0
    void Update() {
        Vector2 position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0)) {
            pressPosition = position;
        }
        if (Input.GetMouseButtonUp(0)) {
            // Example: a press at (10, 20) and a release at (90, 20) are 80 apart, so this is a
            // swipe; a move of exactly 10 is still a touch.
            if (Vector2.Distance(pressPosition, position) > SWIPE_DISTANCE) {
                if (onSwipe != null) {
                    onSwipe(pressPosition, position);
                }
            }
            else if (onTouch != null) {
                onTouch(position);
            }
        }
    }
}
