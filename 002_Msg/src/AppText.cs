/*
 * A Text subclass with no members, usable as its own component type.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppText : Text {
}
