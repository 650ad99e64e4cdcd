//Stand-in for the Unity engine
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Component {
	internal bool awake, started;

	public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(this, routine);
	public Coroutine StartCoroutine(string methodName){
		Coroutine routine = Call(methodName, null);
		routine.name = methodName;
		return routine;
	}
	public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(routine => routine.owner == this && routine.name == methodName);
	public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
	public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

	private IEnumerator Repeat(string methodName, float time, float repeatRate){
		yield return new WaitForSeconds(time);
		while(true){
			Call(methodName, null);
			if(repeatRate < 0)
				yield break;
			yield return new WaitForSeconds(repeatRate);
		}
	}

	internal void Wake(){
		if(!awake){
			awake = true;
			Call("Awake", null);
		}
	}

	//Calls the method of that name, public or not, with the value where it takes one; an IEnumerator starts as a coroutine, which it returns
	internal Coroutine Call(string message, object value){
		MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try{
			if(method?.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null) is IEnumerator routine)
				return StartCoroutine(routine);
		}
		catch(TargetInvocationException e){
			Debug.Log(e.InnerException);
		}
		return null;
	}
}
