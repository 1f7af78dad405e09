/*
 * Holds an inspector-assigned array of GameObject references and has no behaviour.
 */
using UnityEngine;
public class PrefabAtlas : MonoBehaviour {
	public GameObject[] obj;
}
