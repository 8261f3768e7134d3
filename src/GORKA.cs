/*
 * Carries no code; the ball holds it disabled until the bonus stage enables it.
 */
using UnityEngine;

public class GORKA : MonoBehaviour {
}
