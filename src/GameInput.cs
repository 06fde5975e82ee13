/*
 * Wraps Unity input: the Horizontal axis value and whether Escape went down this frame.
 */
using UnityEngine;

public static class GameInput {
    public static float Horizontal {
        get {
            return Input.GetAxis("Horizontal");
        }
    }
    public static bool GetBackKeyDown() {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
