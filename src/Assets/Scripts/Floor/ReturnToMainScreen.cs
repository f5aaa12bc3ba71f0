using UnityEngine;

/// <summary>
/// This component holds no state; it has only empty Start and Update methods.
/// </summary>
public class ReturnToMainScreen : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
