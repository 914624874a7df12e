// Plain stand-ins for the engine's first-person controller scripts: Player only turns them off.
using UnityEngine;

public class MouseLook : MonoBehaviour { }

public class CharacterMotor : MonoBehaviour {
	public bool canControl = true;
}
