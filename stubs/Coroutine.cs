//Stand-in for the Unity engine
using System.Collections;

namespace UnityEngine;

public class Coroutine {
	internal MonoBehaviour owner;
	internal string name;
	private IEnumerator routine;
	private double resumeAt;
	private int frame = -1;

	internal Coroutine(MonoBehaviour owner, IEnumerator routine){
		this.owner = owner;
		this.routine = routine;
		Engine.routines.Add(this);
		Step();
	}

	//Once a frame when due; paused while its object is inactive, ended with its script
	internal void Step(){
		if(frame == Engine.frame || !owner.gameObject.activeInHierarchy && !owner.destroyed || Engine.now < resumeAt - 1e-6)
			return;
		frame = Engine.frame;
		try{
			if(!owner.destroyed && routine.MoveNext()){
				resumeAt = routine.Current is WaitForSeconds wait ? Engine.now + wait.seconds : 0;
				return;
			}
		}
		catch(System.Exception e){
			Debug.Log(e);
		}
		Engine.routines.Remove(this);
	}
}
