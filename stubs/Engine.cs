//Stand-in for the Unity engine: the world and its frame, as shared/engine.md lays out
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine {
	public static List<GameObject> objects = new List<GameObject>();
	internal static List<Coroutine> routines = new List<Coroutine>();
	internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
	internal static double now;
	internal static int frame;
	private static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
	private static GameObject hovered;

	//Every object goes and the host's builder of the level runs
	public static void Load(int level){
		Application.pending = -1;
		objects.ToList().ForEach(Kill);
		Application.loadedLevel = level;
		Application.levels[level]();
	}

	public static void Frame(){
		frame++;
		// A fixed 0.02 second step scaled by timeScale; in Unity the frame step varies and
		// FixedUpdate may run zero or several times a frame, not once as here.
		Time.deltaTime = 0.02f * Time.timeScale;
		now += Time.deltaTime;
		if(Time.timeScale > 0){
			Each("FixedUpdate");
			foreach(Rigidbody body in Active<Rigidbody>()){
				// Bodies only drift at their velocity and pass through one another, unlike Unity's
				// solver, which pushes them apart.
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			Contacts();
		}
		Each("Update");
		Mouse();
		routines.ToList().ForEach(routine => routine.Step());
		Each("OnGUI");
		Camera camera = Camera.main;
		foreach(Renderer renderer in objects.SelectMany(thing => thing.components.OfType<Renderer>()).ToList()){
			bool seen = renderer.enabled && renderer.gameObject.activeInHierarchy && OnScreen(camera, renderer.transform.position);
			if(renderer.seen && !seen)
				Send(renderer.gameObject, "OnBecameInvisible", null);
			renderer.seen = seen;
		}
		foreach(KeyValuePair<Object, double> doom in doomed.Where(doom => doom.Value <= now + 1e-6).ToList()){
			doomed.Remove(doom);
			Kill(doom.Key);
		}
		Input.keys.Clear();
		Input.mouseUp = false;
		GUI.typed = null;
		if(Application.pending >= 0)
			Load(Application.pending);
	}

	public static List<T> Active<T>() => objects.Where(thing => thing.activeInHierarchy).SelectMany(thing => thing.components.OfType<T>()).ToList();

	internal static void Send(GameObject target, string message, object value){
		foreach(MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList()){
			script.Call(message, value);
		}
	}

	//On the scripts of active objects, each started once before its first call
	private static void Each(string message){
		foreach(MonoBehaviour script in objects.SelectMany(thing => thing.components.OfType<MonoBehaviour>()).ToList()){
			if(script.destroyed || !script.gameObject.activeInHierarchy)
				continue;
			if(!script.started){
				script.started = true;
				script.Call("Start", null);
			}
			script.Call(message, null);
		}
	}

	//Pairs that start touching; ancestor and descendant never touch
	private static void Contacts(){
		List<Collider> colliders = Active<Collider>();
		HashSet<Tuple<Collider, Collider>> touchingNow = new HashSet<Tuple<Collider, Collider>>();
		for(int i = 0; i < colliders.Count; i++){
			for(int j = i + 1; j < colliders.Count; j++){
				Collider a = colliders[i], b = colliders[j];
				Vector3 between = b.transform.position - a.transform.position;
				// Any two overlapping spheres report a contact even with no Rigidbody on either,
				// unlike Unity, which needs one.
				if(Under(a.transform, b.transform) || Under(b.transform, a.transform) || between.magnitude > a.radius + b.radius)
					continue;
				Tuple<Collider, Collider> pair = Tuple.Create(a, b);
				touchingNow.Add(pair);
				if(touching.Contains(pair))
					continue;
				if(a.isTrigger || b.isTrigger){
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
				else{
					Vector3 point = a.transform.position + between / 2;
					Send(a.gameObject, "OnCollisionEnter", new Collision(b, point));
					Send(b.gameObject, "OnCollisionEnter", new Collision(a, point));
				}
			}
		}
		touching = touchingNow;
	}

	private static bool Under(Transform below, Transform above) => below != null && (below == above || Under(below.parent, above));

	private static void Mouse(){
		RaycastHit hit = new RaycastHit();
		Camera camera = Camera.main;
		if(camera != null)
			Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue);
		GameObject under = hit.transform?.gameObject;
		if(under != hovered){
			if(hovered != null)
				Send(hovered, "OnMouseExit", null);
			if(under != null)
				Send(under, "OnMouseEnter", null);
			hovered = under;
		}
		if(Input.mouseUp && under != null)
			Send(under, "OnMouseUp", null);
	}

	private static bool OnScreen(Camera camera, Vector3 position){
		if(camera == null)
			return false;
		Vector3 screen = camera.WorldToScreenPoint(position);
		return screen.x >= 0 && screen.x <= Screen.width && screen.y >= 0 && screen.y <= Screen.height;
	}

	//A GameObject goes with its children and components; a component alone leaves its object
	private static void Kill(Object target){
		target.destroyed = true;
		if(target is Component part){
			part.gameObject.components.Remove(part);
			return;
		}
		GameObject thing = (GameObject) target;
		Send(thing, "OnDestroy", null);
		thing.transform.children.ToList().ForEach(child => Kill(child.gameObject));
		thing.components.ForEach(component => component.destroyed = true);
		thing.transform.parent?.children.Remove(thing.transform);
		objects.Remove(thing);
	}
}
