//Stand-in for UnityScript's runtime, which comes with the Unity engine
namespace UnityScript.Lang;

public class Array : System.Collections.ArrayList {
	public Array(params object[] values) : base(values){
	}

	public int length => Count;
}
