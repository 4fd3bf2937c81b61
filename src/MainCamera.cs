/*
 * A Zalvatix subclass with no members of its own.
 */
using UnityEngine;

public class MainCamera : Zalvatix {

}
