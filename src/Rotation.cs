using UnityEngine;

public static class Rotation {

    /// <summary>
    /// Flips the sprite when the movement turns against the facing direction, and returns the
    /// direction it faces then.
    /// </summary>
    public static Direction HandleFlip(Transform sprite, float horizontalMovement, Direction facing) {
        var newFacing = facing;
        if (horizontalMovement > 0) {
            newFacing = Direction.RIGHT;
        } else if (horizontalMovement < 0) {
            newFacing = Direction.LEFT;
        }
        if (newFacing != facing) {
            var scale = sprite.localScale;
            scale.x = -scale.x;
            sprite.localScale = scale;
        }
        return newFacing;
    }
}
