/*
 * Empty component marked to run in the editor; it declares no members.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AddPoolItem : MonoBehaviour {
}
