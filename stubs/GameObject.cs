//Stand-in for the Unity engine
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object {
	/// <summary>
	/// Any string is accepted as a tag here; Unity throws for a tag it does not define.
	/// </summary>
	public string tag = "Untagged";
	public Transform transform;
	public bool activeSelf = true;
	public List<Component> components = new List<Component>();

	public GameObject(string name){
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public Renderer renderer => GetComponent<Renderer>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

	//Scripts wake when their object first becomes active
	public void SetActive(bool value){
		// Only Awake runs here; Unity also sends OnEnable and OnDisable when activation changes.
		activeSelf = value;
		if(activeInHierarchy){
			foreach(MonoBehaviour script in GetComponentsInChildren(typeof(MonoBehaviour))){
				script.Wake();
			}
		}
	}

	public Component AddComponent(Type type){
		Component component = (Component) Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		if(component is MonoBehaviour script && activeInHierarchy)
			script.Wake();
		return component;
	}

	public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));
	public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	public T GetComponent<T>() where T : Component => (T) GetComponent(typeof(T));

	//Itself and its active descendants
	public Component[] GetComponentsInChildren(Type type) => components.Where(type.IsInstanceOfType)
		.Concat(transform.children.Where(child => child.gameObject.activeSelf).SelectMany(child => child.gameObject.GetComponentsInChildren(type))).ToArray();

	public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);

	//An active object of that name, or along a path from an active root
	public static GameObject Find(string name){
		string[] path = name.Split('/');
		GameObject found = Engine.objects.FirstOrDefault(candidate => candidate.name == path[0] && candidate.activeInHierarchy && (path.Length == 1 || candidate.transform.parent == null));
		for(int i = 1; found != null && i < path.Length; i++){
			found = found.transform.FindChild(path[i])?.gameObject;
		}
		return found;
	}
}
