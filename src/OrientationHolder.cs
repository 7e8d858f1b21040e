using System;
using UnityEngine;

/// <summary>
/// A level and the screen orientation it is played in.
/// </summary>
[Serializable]
public class OrientationHolder {
    public Scene Scene;
    public ScreenOrientation Orientation;
}
