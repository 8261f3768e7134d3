/*
 * Carries no code; the bonus stage only switches its enabled flag off.
 */
using UnityEngine;

public class Control : MonoBehaviour {
}
