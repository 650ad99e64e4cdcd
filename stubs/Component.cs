//Stand-in for the Unity engine
using System;
using System.Linq;

namespace UnityEngine;

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public string tag => gameObject.tag;
	public bool active { get => gameObject.activeInHierarchy; set => gameObject.SetActive(value); }
	public AudioSource audio => gameObject.GetComponent<AudioSource>();
	public Renderer renderer => gameObject.GetComponent<Renderer>();
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	public Collider collider => gameObject.GetComponent<Collider>();
	public Light light => gameObject.GetComponent<Light>();
	public GUIText guiText => gameObject.GetComponent<GUIText>();
	public ParticleSystem particleSystem => gameObject.GetComponent<ParticleSystem>();

	public bool CompareTag(string tag) => gameObject.tag == tag;
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
	public Component GetComponent(string type) => gameObject.components.FirstOrDefault(component => component.GetType().Name == type);
	/// <summary>
	/// A message that no script has is dropped silently here; Unity's SendMessage logs an error by
	/// default.
	/// </summary>
	public void SendMessage(string methodName, object value = null) => Engine.Send(gameObject, methodName, value);

	//Its object and all descendants
	public void BroadcastMessage(string methodName, object value = null){
		SendMessage(methodName, value);
		foreach(Transform child in transform.children.ToArray()){
			child.BroadcastMessage(methodName, value);
		}
	}

	//Its object and its ancestors
	public void SendMessageUpwards(string methodName, object value){
		for(Transform at = transform; at != null; at = at.parent){
			at.SendMessage(methodName, value);
		}
	}
}
