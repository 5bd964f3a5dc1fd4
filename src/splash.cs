/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using Hayate;

public class splash : MonoBehaviour {
}
