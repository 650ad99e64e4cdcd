//The host: builds the levels in code, as the Unity editor's scenes would hold them, and plays the player's commands
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reads one command per line, turns it into frames, input state or new objects, and supplies Menu
/// and Game as the builders that Engine.Load calls by level index.
/// </summary>
public class Program {
	//What spawn places, with its collider's radius
	static Dictionary<string, float> kinds = new Dictionary<string, float> {
		{ "Asteroid", 4 }, { "Projectile", 1 }, { "Enemy", 3 }, { "CapitalShip", 10 }, { "LaserPower", 2 }, { "MisslePower", 2 }, { "Missile", 1 }
	};

	public static void Main(){
		// Level 0 is the menu, because Begin lists Menu first.
		Begin(0);
		string line;
		// Runs until standard input ends, when ReadLine gives null.
		while((line = Console.ReadLine()) != null){
			try{
				// Any exception from a command is reported and the next line is read, e.g. a
				// missing word, a key name KeyCode lacks, or a spawn kind not in kinds.
				Command(line);
			}
			catch(Exception){
				Console.WriteLine("Not understood: " + line);
			}
		}
	}

	public static void Begin(int level){
		// Must be set before Engine.Load indexes it; the array order fixes the level numbers: 0 is
		// Menu and 1 is Game.
		Application.levels = new Action[] { Menu, Game };
		Engine.Load(level);
	}

	public static void Command(string line){
		string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Every word after the first becomes a number, 0 where it does not parse, and four zeros
		// follow so missing arguments read as 0; "spawn Asteroid 5" gives [0, 5, 0, 0, 0, 0], the
		// kind word itself counting as 0.
		float[] number = word.Skip(1).Select(text => float.TryParse(text, out float value) ? value : 0).Concat(new float[4]).ToArray();
		switch(word.FirstOrDefault()){
			case "frames":
				// The float count rounds up: "frames 2.5" runs three frames, for i = 0, 1 and 2.
				for(int i = 0; i < number[0]; i++){
					Engine.Frame();
				}
				break;
			case "key":
				// The key counts as pressed for the next frame only, since Engine.Frame clears
				// Input.keys at its end.
				Input.keys.Add((KeyCode) Enum.Parse(typeof(KeyCode), word[1]));
				break;
			case "axis":
				// The axis keeps this value until set again, as Engine.Frame never clears
				// Input.axes.
				Input.axes[word[1]] = number[1];
				break;
			case "mouse":
				// Screen pixels, which Camera maps to the world for the mouse ray.
				Input.mousePosition = new Vector3(number[0], number[1], 0);
				break;
			case "click":
				// Like keys, this lasts only until the end of the next frame.
				Input.mouseUp = true;
				break;
			case "type":
				// Keeps the raw text after the command word, inner spaces included, so "type  Ann
				// Lee" gives "Ann Lee"; GUI.TextField returns it for the next frame only.
				GUI.typed = line.Trim().Substring(4).Trim();
				break;
			case "spawn":
				// The arguments are kind, x, y, vx and vy: "spawn Enemy 10 20 0 -5" places an
				// Enemy at (10, 20), moving down at 5 units a second.
				Spawn(word[1], new Vector3(number[1], number[2], 0), new Vector3(number[3], number[4], 0));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
	}

	//An object with those components, under the parent if there is one
	static GameObject Part(string name, GameObject parent, params Type[] components){
		GameObject part = new GameObject(name);
		// A null parent gives a root object; the parent setter keeps the world position, which is
		// the origin for a new object.
		part.transform.parent = parent?.transform;
		foreach(Type component in components){
			part.AddComponent(component);
		}
		return part;
	}

	static GameObject Body(string name, GameObject parent, float radius, params Type[] components){
		GameObject body = Part(name, parent, components);
		body.AddComponent<Collider>().radius = radius;
		return body;
	}

	static void MainCamera(){
		GameObject camera = Part("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		// Seen from z = -100, objects at z = 0 lie ahead; with size 75 and a 600-pixel-high
		// screen, a world unit spans 600 / 150 = 4 pixels.
		camera.GetComponent<Camera>().orthographicSize = 75;
		camera.transform.position = new Vector3(0, 0, -100);
	}

	public static void Menu(){
		MainCamera();
		GameObject menu = new GameObject("Menu");
		// The collider is what lets the mouse ray find Play and send it mouse events.
		GameObject play = Body("Play", menu, 10, typeof(Renderer));
		play.renderer.material.color = Color.cyan;
		play.AddComponent<TextController>().level = 1;
		menu.AddComponent<ButtonController>();
	}

	public static void Game(){
		MainCamera();
		GameObject texts = new GameObject("TextManager");
		Part("TextScore", texts, typeof(GUIText)).GetComponent<GUIText>().text = "Score: 0";
		Part("TextObjective", texts, typeof(GUIText), typeof(ObjectiveFade)).GetComponent<GUIText>().text = "Objective";
		Part("TextEnd", texts, typeof(GUIText));
		Part("TextPlayerName", texts, typeof(GUIText), typeof(TextStyle));
		Part("TextEndScore", texts, typeof(GUIText));
		Part("GameManager", null, typeof(ScoreKeeper));
		GameObject player = Body("Player", null, 3, typeof(Rigidbody));
		player.tag = "Player";
		foreach(string engine in new[] { "LeftEngine", "RightEngine", "LeftDampener", "RightDampener" }){
			Part(engine, player, typeof(ParticleSystem));
		}
		// A child of Player, so Engine never pairs this collider with Player's, since Contacts
		// skips ancestor and descendant.
		GameObject shield = Body("Shield", player, 6, typeof(Renderer), typeof(AudioSource));
		shield.tag = "Shield";
		shield.renderer.material.color = Color.cyan;
		Part("Light", shield, typeof(Light));
		shield.AddComponent<ShieldController>();
		// Added after the engines and shield, so they already exist when its Awake runs, inside
		// AddComponent, as the player is active.
		player.AddComponent<ShipController>();
	}

	static void Spawn(string kind, Vector3 position, Vector3 velocity){
		// An unknown kind throws here, and Main reports the line as not understood.
		GameObject thing = Body(kind, null, kinds[kind], typeof(Rigidbody), typeof(Renderer));
		thing.tag = kind;
		thing.GetComponent<Rigidbody>().velocity = velocity;
		// LaserPower and MisslePower become trigger upgrades, so touches reach them as
		// OnTriggerEnter rather than OnCollisionEnter.
		if(kind.EndsWith("Power")){
			thing.tag = "Upgrade";
			thing.GetComponent<Collider>().isTrigger = true;
			thing.AddComponent<AudioSource>();
			thing.AddComponent<UpgradeController>();
		}
		else if(kind == "Missile"){
			thing.tag = "Rocket";
			thing.AddComponent<AudioSource>();
			Part("Smoke Trail", thing, typeof(ParticleEmitter));
			Part("Light", thing, typeof(Light));
			// Works only in the Game level: without GameManager, Find gives null and the command
			// fails as not understood.
			thing.AddComponent<MissleController>().SetScoreKeeper(GameObject.Find("GameManager").GetComponent<ScoreKeeper>());
		}
		// Set last, since child positions are relative: the smoke trail and light were attached at
		// the origin and move along with their parent here.
		thing.transform.position = position;
	}

	/// <summary>
	/// Joins the names from the root down, e.g. "Player/Shield/Light".
	/// </summary>
	static string Path(Transform part) => part.parent == null ? part.name : Path(part.parent) + "/" + part.name;

	//A line for each active object
	static void Show(){
		// Listed in creation order; inactive objects and their descendants are skipped.
		foreach(GameObject thing in Engine.objects.Where(thing => thing.activeInHierarchy).ToList()){
			string line = Path(thing.transform) + " [" + thing.tag + "] at " + thing.transform.position;
			foreach(Component part in thing.components){
				// The first matching case wins, so MonoBehaviour catches scripts only after the
				// named kinds; each script's public fields are listed, e.g. " ButtonController {}"
				// for one with none.
				line += part switch {
					Rigidbody body => " velocity " + body.velocity,
					Renderer look => " renderer " + (look.enabled ? "on " : "off ") + look.material.color,
					GUIText text => $" text \"{text.text}\" alpha {text.material.color.a:F2}",
					Light light => $" light {light.intensity:F2}",
					AudioSource audio => " clip " + audio.clip,
					MonoBehaviour script => $" {script.GetType().Name} {{{string.Join(", ", script.GetType().GetFields().Select(field => field.Name + "=" + field.GetValue(script)))}}}",
					_ => ""
				};
			}
			Console.WriteLine(line);
		}
	}
}
