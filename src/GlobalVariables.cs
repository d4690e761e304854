/*
 * Holds a static targetVisible flag that any script can read without an instance.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour
{
    public static bool targetVisible = false;
}
