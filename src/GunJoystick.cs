using UnityEngine;

/// <summary>
/// The view stick: the same touch pad as Joystick, so the stick that the weapons read as Joystick
/// is the one that GunManager turns on and off.
/// </summary>
public class GunJoystick : Joystick { }
