/*
 * Tag checks for collision callbacks. Both collision overloads test the other GameObject against
 * each requested Tag, comparing lower-cased tag text with the lower-cased enum name.
 */
using UnityEngine;
using System.Linq;

public static class CollisionExtensions {

    public static bool HasAnyTag(this Collider2D collision, params Tag[] tags) {
        return tags.Any(tag => collision.gameObject.HasTag(tag));
    }

    public static bool HasAnyTag(this Collision2D collision,  params Tag[] tags) {
        return tags.Any(tag => collision.gameObject.HasTag(tag));
    }

    public static bool HasTag(this GameObject gameObject, Tag tag) {
        // A null GameObject yields false instead of throwing.
        return gameObject != null && gameObject.tag.ToLower().Equals(tag.ToString().ToLower());
    }
}
