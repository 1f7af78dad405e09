/*
 * Reports whether body2d touches any collider that passes the inspector-set contact filter.
 */
using UnityEngine;

public class IsGroundCheker : MonoBehaviour
{
	[SerializeField] private ContactFilter2D  filter2d;
	public Rigidbody2D body2d;

	public bool IsGround ()
	{
		return body2d.IsTouching (filter2d);
	}
}
