/*
 * Fades a full-screen black overlay, then loads another scene. OnGUI lowers the overlay's alpha
 * for the first 3 seconds after Start and raises it afterwards, and FixedUpdate loads build index
 * 1 once 5 seconds have passed.
 */
using UnityEngine;

public class SplashScreenChange : MonoBehaviour {

    Texture2D blackTexture;
    float splashTime;
    float alphaFadeValue = 1.0f;
    // Use this for initialization
    void Start() {
        splashTime = Time.time;
        // A 1 by 1 black texture stretched over the whole screen serves as the overlay.
        blackTexture = new Texture2D(1, 1);
        blackTexture.SetPixel(0, 0, Color.black);
        blackTexture.Apply();
    }

    // Update is called once per frame
    void Update() {
    }



    void OnGUI() {
        if ((Time.time - splashTime) <= 3)
            alphaFadeValue -= Mathf.Clamp01(Time.deltaTime / 3);
        else
            alphaFadeValue += Mathf.Clamp01(Time.deltaTime / 2);

        GUI.color = new Color(0, 0, 0, alphaFadeValue);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
    }

    void FixedUpdate() {

        Debug.Log("Diference: " + (Time.time - splashTime));
        if ((Time.time - splashTime) >= 5) {
            Application.LoadLevel(1);
        }
    }
}
