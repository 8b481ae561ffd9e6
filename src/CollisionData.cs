/*
 * A collider of an ssae: its name and the items that may be used on it.
 */
using System.Collections.Generic;

public struct CollisionData
{
	public string Name;
	public List<string> Target;

	public CollisionData(string name)
	{
		Name = name;
		Target = new List<string>();
	}
}
