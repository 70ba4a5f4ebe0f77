/*
 * Declares two shared enums: movement patterns by axis plane and direction, and particle event
 * kinds.
 */
using UnityEngine;

public enum eMoveMethod{
    LeftRight,
    UpDown,
    CircularXY_Clockwise,
    CircularXY_CounterClockwise,
    CircularXZ_Clockwise,
    CircularXZ_CounterClockwise,
    CircularYZ_Clockwise,
    CircularYZ_CounterClockwise
}

public enum ParticleEvent{
    None,
    Attack,
    UI
}
