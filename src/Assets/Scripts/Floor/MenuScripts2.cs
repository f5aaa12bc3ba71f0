/*
 * Pauses first-person control behind a full-screen menu. Update enables the controller's and
 * camera's look, input and motor components only while isMenuOnScreen is false. OnGUI scales
 * drawing from an 800 by 480 layout to the screen, draws a corner button that sets the flag, and
 * shows a window built by MainMenuWindow. The window draws a logo above a column of six buttons:
 * the first clears the flag, the second quits the application, and clicks on the other four do
 * nothing.
 */
using UnityEngine;

public class MenuScripts2 : MonoBehaviour {

    bool isMenuOnScreen = false;
    bool isTutorialActive = false;

    public Texture closeTexture, windowTexture, divisionTexture, logoTexture, tutoTexture;
    public GUIStyle cleanGUIStyle, backgroundStyle, buttonStyle;

    private Rect windowRect = new Rect(0, 0, Screen.width, Screen.height);
    /// <summary>
    /// Unlike the other rects here, tutoRect is centred using the real screen size when the
    /// component is created, not the 800 by 480 layout used under the GUI matrix.
    /// </summary>
    private Rect tutoRect = new Rect(Screen.width / 2 - 256, Screen.height / 2 - 128, 512, 256);

    private float nativeWidth = 800, nativeHeight = 480;
    private float sceneTimeSinceLevelLoad;

    // Use this for initialization
    void Start() {


        // Start switches these components off, but Update resets them from isMenuOnScreen on the
        // first frame.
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

        // On a 1600 by 960 screen both ratios are 2, so layout x 400 is drawn at pixel 800.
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

        Vector2 logoSize = new Vector2(256, 256);

        // Buttons
        Rect buttonRect = new Rect(nativeWidth / 2, (nativeHeight / 2), 170, 30);
        float yMin = buttonRect.yMin;
        int buttonNumber = 0;

        // The 256 square logo is centred horizontally at x 272 and placed one tenth of the way
        // down, at y 48.
        GUI.DrawTexture(new Rect((nativeWidth / 2) - logoSize.x / 2, nativeHeight / 10, logoSize.x, logoSize.y), logoTexture);

        if (GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, yMin, buttonRect.width, buttonRect.height), "Regresar", buttonStyle)) {
            isMenuOnScreen = false;
        }
        buttonNumber++;
        yMin += buttonRect.height;

        if (GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, yMin, buttonRect.width, buttonRect.height), "Salir", buttonStyle)) {
            Application.Quit();
        }
        yMin += buttonRect.height;

        GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, yMin, buttonRect.width, buttonRect.height), "Recorrido por", buttonStyle);
        yMin += buttonRect.height;
        GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, yMin, buttonRect.width, buttonRect.height), "www.tour-client.example", buttonStyle);
        yMin += buttonRect.height;
        GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, yMin, buttonRect.width, buttonRect.height), "Diseño por", buttonStyle);
        yMin += buttonRect.height;
        GUI.Button(new Rect(buttonRect.xMin - buttonRect.width / 2, yMin, buttonRect.width, buttonRect.height), "www.design-studio.example", buttonStyle);

    }

    void TutoWindow(int WindowID) {

        GUI.Label(tutoRect, tutoTexture);
    }
}
