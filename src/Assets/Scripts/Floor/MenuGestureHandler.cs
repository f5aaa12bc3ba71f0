/*
 * Drives a slide-out side menu with two toggle buttons from touch events raised by the touch
 * singleton that Awake subscribes to. Taps flip the menu's open state or each button's enabled
 * texture, horizontal swipes open or close the menu, and OnGUI moves the three GUITextures a small
 * step per call toward the current state. The handlers read cached hit rectangles. Start captures
 * the main button's rectangle once, while Update refreshes the two sub-buttons' rectangles every
 * frame because OnGUI keeps moving them.
 */
using UnityEngine;

public class MenuGestureHandler : MonoBehaviour {

    public GUITexture mainMenuButton;
    public GUITexture estratiButton;
    public GUITexture conductButton;

    public Texture estratiEnabled;
    public Texture conductEnabled;

    public Texture estratiDisabled;
    public Texture conductDisabled;

    private bool isEstratiEnabled;
    private bool isConductEnabled;

    private Rect menuButtonRect;
    private Rect estratiRect;
    private Rect conductRect;

    private bool isMenuActive;
    private int menuPosition = 0;
    private float proportion;

    void Awake() {
        ECRTouch.Instance.onSwipe += OnSwipe;
        ECRTouch.Instance.onTouch += OnTouch;
    }

    // Use this for initialization  
    void Start() {
        menuButtonRect = mainMenuButton.GetScreenRect();
        
    }

    // Update is called once per frame
    void Update() {
        estratiRect = estratiButton.GetScreenRect();
        conductRect = conductButton.GetScreenRect();
    }

    void OnGUI() {

        Rect rectEstrati = estratiButton.pixelInset;
        Rect rectConduct = conductButton.pixelInset;
        Rect rectMainMenu = mainMenuButton.pixelInset;

        Debug.Log("Proportion: " + proportion);

        // While opening, the counter limits the slide to 164 steps. Each call moves the main
        // button left by a fixed fraction of a pixel and both sub-buttons right by one pixel.
        // proportion holds the main button's new x and is reset to 0 once the slide stops.
        if (isMenuActive) {
            if (menuPosition <= 163) {
                proportion = (rectMainMenu.x - 0.35582823f);
                mainMenuButton.pixelInset = new Rect(proportion, rectMainMenu.y, rectMainMenu.width, rectMainMenu.height);
                estratiButton.pixelInset = new Rect(rectEstrati.x + 1, rectEstrati.y, rectEstrati.width, rectEstrati.height);
                conductButton.pixelInset = new Rect(rectConduct.x + 1, rectConduct.y, rectConduct.width, rectConduct.height);
                menuPosition++;
            }
            else {
                proportion = 0;
            }
        }
        else if (menuPosition >= 0) {
            proportion = (rectMainMenu.x + 0.35582823f);
            mainMenuButton.pixelInset = new Rect(proportion, rectMainMenu.y, rectMainMenu.width, rectMainMenu.height);
            estratiButton.pixelInset = new Rect(rectEstrati.x - 1, rectEstrati.y, rectEstrati.width, rectEstrati.height);
            conductButton.pixelInset = new Rect(rectConduct.x - 1, rectConduct.y, rectConduct.width, rectConduct.height);
            menuPosition--;
        }
        else {
            proportion = 0;
        }
    }

    private void OnTouch(Vector2 position) {

        if(menuButtonRect.Contains(position)) {
            isMenuActive = !isMenuActive;
        }
        if(estratiRect.Contains(position)) {
            isEstratiEnabled = !isEstratiEnabled;
            if(isEstratiEnabled) {
                estratiButton.texture = estratiEnabled;
            }
            else {
                estratiButton.texture = estratiDisabled;
            }
        }
        if (conductRect.Contains(position)) {
            isConductEnabled = !isConductEnabled;
            if (isConductEnabled) {
                conductButton.texture = conductEnabled;
            }
            else {
                conductButton.texture = conductDisabled;
            }
        }
    }

    private void OnSwipe(Vector2 initialPosition, Vector2 finalPosition) {

        bool onMenu = estratiRect.Contains(initialPosition) || conductRect.Contains(initialPosition);
        // Only horizontal travel counts. A swipe from x 100 to x 60 gives -40, which closes an
        // open menu if it began on either sub-button. A swipe that starts on the main button and
        // ends more than 30 pixels to its right opens a closed menu.
        float magnitude = finalPosition.x - initialPosition.x;
        Debug.Log("isSwipe on Active: " + onMenu + " magnitude: " + magnitude);
        if (isMenuActive) {
            if (onMenu && magnitude < -30) {
                isMenuActive = false;
            }   
        }  

        if (!isMenuActive) {
            if (menuButtonRect.Contains(initialPosition) && finalPosition.x - initialPosition.x > 30) {
                isMenuActive = true;
            }
        }
      
    }
}
