//Stand-in for the Unity engine
namespace UnityEngine;

public class Object {
	internal bool destroyed;
	public virtual string name { get; set; }

	public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add(new System.Collections.Generic.KeyValuePair<Object, double>(obj, Engine.now + t));

	//A destroyed object is equal to null and false
	public static bool operator ==(Object a, Object b) => (a ? (object) a : null) == (b ? (object) b : null);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object obj) => (object) obj != null && !obj.destroyed;
	public override string ToString() => name;
}
