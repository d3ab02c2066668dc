/*
 * Plain fields Stato, Velocita and Flaps, which the steps read and the driver or tests set.
 */
using UnityEngine;

public class Aircraft : MonoBehaviour {
	public int Stato;
	public float Velocita;
	public float Flaps;
}
