/*
 * Lets the user click an object to open a window of material swatches, then applies the chosen
 * material to that object and to linked objects of the same type. Each instance adds its
 * GameObject to the static objList in Start. The static current field keeps only one window open:
 * OnMouseDown closes the previous owner's window before toggling its own. OnGUI draws the window
 * while _DisplayMaterialSwitcher is set, and OnMaterialWindow builds the swatch buttons and copies
 * the picked material.
 */
using System.Collections.Generic;
using UnityEngine;

public enum MaterialTypes { Wall, Chair };

public class MaterialSwitcher : MonoBehaviour {

    const int MATERIAL_WINDOW_ID = 1;

    #region Properties
    bool _DisplayMaterialSwitcher = false;
    public bool Linked = false;
    public MaterialTypes Type;

    public GUISkin Skin;

    Rect _MaterialWindowRec = new Rect(10, 10, 120, 460);
    string _Tooltip = string.Empty;
    #endregion
    private bool amIShowingMaterialSwitcher;
    static MaterialSwitcher current;
    Vector2 scrollPosition;
    static List<GameObject> objList = new List<GameObject>();

    void Start() {
        objList.Add(this.gameObject);
    }

    void OnGUI() {
        // Set the GUISkin from the Inspector
        GUI.skin = Skin;

        // Render the materialSwitcher Window
        if (_DisplayMaterialSwitcher) {
            _MaterialWindowRec = GUI.Window(MATERIAL_WINDOW_ID, _MaterialWindowRec, OnMaterialWindow, "Materiales");
        }
    }

    void OnMaterialWindow(int id) {
        int i = 30;
        // A swatch texture and its material share one path per index; for example, Type Wall and j
        // 2 give Materials/Wall/Material2, and Resources.Load tells them apart by the requested
        // type.
        string route = "Materials/" + Type + "/Material";
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(100), GUILayout.Height(460));
        for (int j = 1; j < 5; j++) {
            Texture2D matTexture = Resources.Load<Texture2D>(route + j);
            if (matTexture != null) {
                if (GUI.Button(new Rect(10, i, 80, 80), matTexture)) {
                    Material material = Resources.Load<Material>(route + j);
                    renderer.sharedMaterial = material;
                    foreach (GameObject item in objList) {
                        Debug.Log(item.name + " type: " + item.GetComponent<MaterialSwitcher>().Type + " linked: " + item.GetComponent<MaterialSwitcher>().Linked);
                        // Only other objects of the same Type whose own Linked flag is set are
                        // updated; the clicked object's Linked value plays no part.
                        if (item != gameObject && item.GetComponent<MaterialSwitcher>().Type == Type && item.GetComponent<MaterialSwitcher>().Linked) {
                            item.renderer.sharedMaterial = material;
                        }
                    }
                }
                // The offset only advances for indices whose texture loaded, so missing swatches
                // leave no gap.
                i += 100;
            }
        }

        GUILayout.EndScrollView();
    }

    void OnMouseDown() {

        // Closing current
        if (current != null && current != this) {
            current._DisplayMaterialSwitcher = false;
        }

        current = this;

        _DisplayMaterialSwitcher = !_DisplayMaterialSwitcher;
    }
}
