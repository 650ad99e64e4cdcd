//Stand-in for the Unity engine
using System.Collections.Generic;

namespace UnityEngine;

//A shader's named values; color is "_Color"
public class Material {
	private Dictionary<string, object> values = new Dictionary<string, object> { { "_Color", Color.white } };

	public Color color { get => GetColor("_Color"); set => values["_Color"] = value; }
	public Color GetColor(string propertyName) => (Color) values[propertyName];
	public void SetFloat(string propertyName, float value) => values[propertyName] = value;
}
