/*
 * Slides the GUITexture on this object sideways in response to touch input. Awake subscribes to
 * the touch singleton's swipe and touch events, and each event flips isMenuActive. OnGUI then
 * nudges the texture's pixel inset one pixel per call toward the open or closed side, and
 * menuPosition counts the steps.
 */
using UnityEngine;


public class GestureHandler : MonoBehaviour {


    private bool isMenuActive;
    private int menuPosition = 0;

    void Awake() {
        ECRTouch.Instance.onSwipe += OnSwipe;
        ECRTouch.Instance.onTouch += OnTouch;
    }

    // Use this for initialization  
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnTouch(Vector2 position) {

        Rect rect = guiTexture.GetScreenRect();
        Debug.Log("Position from touchscript x:" + position.x + " y: " + position.y);
        if(rect.Contains(position)) {
            Debug.Log("Touch on texture!!!!");
        }
        // The flip happens for every touch, inside the texture or not; the rectangle test above
        // only decides whether to log.
        isMenuActive = !isMenuActive;
        
    }
   

    private void OnSwipe(Vector2 initialPosition, Vector2 finalPosition) {

        Rect rect = guiTexture.GetScreenRect();
        Debug.Log("Position from touchscript in x1:" + initialPosition.x + " y1: " + initialPosition.y + " x2:" + finalPosition.x + " y2:" + finalPosition.y);
        if(rect.Contains(initialPosition)) {
            Debug.Log("swipe on texture!!!!");
        }
        isMenuActive = !isMenuActive;
        
    }

    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event, so the slide speed follows the
    /// event count rather than the frame rate.
    /// </summary>
    void OnGUI() {
        
        Rect rect = guiTexture.pixelInset;
        
        if (isMenuActive) {
            if (menuPosition <= 30) {
                guiTexture.pixelInset = new Rect(rect.x + 1, rect.y, rect.width, rect.height);
                menuPosition++;
            }
        }
        else if(menuPosition >= 0){
            guiTexture.pixelInset = new Rect(rect.x - 1, rect.y, rect.width, rect.height);
            menuPosition--;
        }
       
       
    }
}
