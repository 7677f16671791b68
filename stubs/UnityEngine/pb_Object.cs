// Stand-in for ProBuilder's pb_Object, not ProBuilder's code: there is no mesh to rebuild here, so
// Verify only records that it ran.
using UnityEngine;

public class pb_Object : MonoBehaviour
{
	public bool verified;
	public void Verify() => verified = true;
}
