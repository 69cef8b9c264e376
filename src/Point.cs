/*
 * Plain pair of integer x and y coordinates.
 */
using UnityEngine;

public struct Point
{
	public int x;
	public int y;
}
