// Stands in for Unity's Standard Assets (Character Controllers) that the menus look up: empty behaviours.
using UnityEngine;

public class MouseLook : MonoBehaviour {
}

public class FPSInputController : MonoBehaviour {
}

public class CharacterMotor : MonoBehaviour {
}
