//Stand-in for the Unity engine
namespace UnityEngine;

//Nothing is drawn, so no one reads it
public struct Rect {
	public Rect(float x, float y, float width, float height){
	}
}
