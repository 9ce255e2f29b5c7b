// Stand-in for the orbit camera script of the garage: plain fields, since nothing is rendered.
using UnityEngine;

public class UltimateOrbitCamera : MonoBehaviour
{
	public float maxDistance;
	public float zoomVelocity;
}
