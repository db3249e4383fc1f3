/*
 * A MonoBehaviour holding only the static flag isAttack, shared by all instances.
 */
using UnityEngine;

public class attack : MonoBehaviour {

	public static bool isAttack;
}
