/*
 * A MonoBehaviour holding only the static flag activewait, which outlives scene loads.
 */
using UnityEngine;

public class ActiveObjects : MonoBehaviour {

	public static bool activewait;
}
