/*
 * ButtonClick writes the target scene name to the static loadName before loading "test".
 */
using UnityEngine;

public class Four_Globe : MonoBehaviour {
    public static string loadName;
}
