/*
 * Moves a transform by speed in a Direction using Transform.Translate, which by default works in
 * local space, so the four directions follow the object's rotation. Any other Direction value
 * translates by zero.
 */
using UnityEngine;

public static class TransformExtensions {

    public static void Translate(this Transform transform, Direction direction, float speed) {
        switch (direction) {
            case Direction.UP:
                transform.Translate(new Vector2(0f, speed));
                break;
            case Direction.DOWN:
                transform.Translate(new Vector2(0f, -speed));
                break;
            case Direction.LEFT:
                transform.Translate(new Vector2(-speed, 0));
                break;
            case Direction.RIGHT:
                transform.Translate(new Vector2(speed, 0));
                break;
            default:
                transform.Translate(new Vector2(0, 0));
                break;
        }
    }
}
