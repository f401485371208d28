// Stand-in for the CrossPlatformInput asset (Unity's cross-platform input sample): the axes come
// from the stand-in's Input.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis (string name)
	{
		return Input.GetAxis(name);
	}
}
