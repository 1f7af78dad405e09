/*
 * Holds an inspector-assigned array of sprites that other components index into.
 */
using UnityEngine;

public class Atlas : MonoBehaviour {


	public Sprite[] sprite;

}
