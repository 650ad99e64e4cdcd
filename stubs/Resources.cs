//Stand-in for the Unity engine
using System;
using System.IO;

namespace UnityEngine;

public static class Resources {
	//A .wav under Resources/ beside the running program, as an AudioClip as long as its header says
	public static Object Load(string path){
		string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path + ".wav");
		byte[] wav = File.Exists(file) ? File.ReadAllBytes(file) : null;
		return wav == null ? null : new AudioClip { name = path, length = BitConverter.ToInt32(wav, 40) / (float) BitConverter.ToInt32(wav, 28) };
	}
}
