/*
 * Shows a pause menu over a first-person scene and freezes player look and movement while the menu
 * is visible. OnGUI scales all GUI drawing from an 800 by 480 layout to the real screen. It draws
 * a corner button that opens the menu and, while isMenuOnScreen is set, a full-layout window
 * filled by MainMenuWindow. Every frame, Update sets the mouse-look, input and motor components it
 * finds on the controller and camera to enabled only while the menu is hidden, so a flag change
 * made by the window's buttons takes effect on the next frame.
 */
using UnityEngine;

public class MenuScripts : MonoBehaviour {

    bool isMenuOnScreen = false;
    bool isTutorialActive = false;

    public Texture closeTexture, windowTexture, divisionTexture, logoTexture, tutoTexture;
    public GUIStyle cleanGUIStyle, backgroundStyle, buttonStyle;

    private Rect windowRect = new Rect(0, 0, Screen.width, Screen.height);
    private Rect tutoRect = new Rect(0, 0, 512, 256);

    float nativeWidth = 800, nativeHeight = 480;
    float sceneTimeSinceLevelLoad;

    // Use this for initialization
    void Start() {


        // Start switches the same components off, but Update overwrites them from isMenuOnScreen
        // on the first frame.
        GameObject fpsController = GameObject.Find("First Person Controller");
        if (fpsController != null) {
            if (fpsController.GetComponent<MouseLook>() != null) {
                fpsController.GetComponent<MouseLook>().enabled = false;
            }
            if (fpsController.GetComponent<FPSInputController>() != null) {
                fpsController.GetComponent<FPSInputController>().enabled = false;
            }
            if (fpsController.GetComponent<CharacterMotor>()) {
                fpsController.GetComponent<CharacterMotor>().enabled = false;
            }
        }
        if (GameObject.Find("Main Camera").GetComponent<MouseLook>() != null) {
            GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled = false;
        }
    }

    void FixedUpdate() {

    }
    void Update() {

        GameObject fpsController = GameObject.Find("First Person Controller");
        if (fpsController != null) {
            if (fpsController.GetComponent<MouseLook>() != null) {
                fpsController.GetComponent<MouseLook>().enabled = !isMenuOnScreen;
            }
            if (fpsController.GetComponent<FPSInputController>() != null) {
                fpsController.GetComponent<FPSInputController>().enabled = !isMenuOnScreen;
            }
            if (fpsController.GetComponent<CharacterMotor>()) {
                fpsController.GetComponent<CharacterMotor>().enabled = !isMenuOnScreen;
            }
        }
        if (GameObject.Find("Main Camera").GetComponent<MouseLook>() != null) {
            GameObject.Find("Main Camera").GetComponent<MouseLook>().enabled = !isMenuOnScreen;
        }
    }

    void OnGUI() {

        // On a 1600 by 960 screen both ratios are 2, so a rect drawn at x 400 in layout units
        // lands at pixel 800.
        float widthRatio = Screen.width / nativeWidth;
        float heightRatio = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(widthRatio, heightRatio, 1));
        Debug.Log("Screen.width = " + Screen.width);

        // Main Menu
        if (GUI.Button(new Rect(nativeWidth - 55, 7, 48 * heightRatio, 48 * heightRatio), closeTexture, cleanGUIStyle)) {
            isMenuOnScreen = true;
        }

        if (isMenuOnScreen) {
            windowRect = new Rect(0, 0, nativeWidth, nativeHeight);
            windowRect = GUI.Window(0, windowRect, MainMenuWindow, string.Empty, backgroundStyle);
        }
    }

    void MainMenuWindow(int windowID) {
        Vector2 logoSize = new Vector2(128, 90);

        // Buttons
        Rect buttonRect = new Rect(nativeWidth / 2, (nativeHeight / 2), 100, 30);
        // Buttons are 100 wide and centred on the layout's middle: x is 400 minus 50, giving 350,
        // with rows at y 240, 270 and 300 as buttonNumber goes 0, 1, 2.
        int buttonNumber = 0;

        GUI.DrawTexture(new Rect((nativeWidth / 2) - logoSize.x / 2, nativeHeight / 6, logoSize.x, logoSize.y), logoTexture);

        if (GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, buttonRect.yMin, buttonRect.width, buttonRect.height), "Regresar", buttonStyle)) {
            isMenuOnScreen = false;
        }
        buttonNumber++;

        if (GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, buttonRect.yMin + (buttonRect.height * buttonNumber), buttonRect.width, buttonRect.height), "Salir", buttonStyle)) {
            Application.Quit();
        }

        // The pre-increment raises buttonNumber to 2 before the y offset is computed, which places
        // this third button one row below Salir.
        GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, buttonRect.yMin + (buttonRect.height * ++buttonNumber), buttonRect.width, buttonRect.height), "www.tour-client.example", buttonStyle);
    }

    void TutoWindow(int WindowID) {

        // Centres a 512 by 256 area in layout units, at x 144 and y 112.
        tutoRect = new Rect(nativeWidth / 2 - 256, nativeHeight / 2 - 128, 512, 256);
        GUI.Label(tutoRect, tutoTexture);
    }
}
