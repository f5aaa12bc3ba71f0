/*
 * Renames a given GameObject and keeps a reference to it in myGameObject.
 */
using UnityEngine;

public class MaterialButton : MonoBehaviour {

    GameObject myGameObject;
    public void SetMaterialName(string name, GameObject gameObject) {
        gameObject.name = name;
        myGameObject = gameObject;
    }



}
