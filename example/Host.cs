// The host: does the Unity player's part for Pass the Walls. It composes the objects of the Title and Game
// scenes, loads Title, then runs the commands of standard input, one a line (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Parent of every panel that Panel and Ranks build, so Panel("Title", ...) makes or finds UI
	/// Root (2D)/Camera/Anchor/Title.
	/// </summary>
	const string Anchor = "UI Root (2D)/Camera/Anchor/";
	static bool quit;

	public static void Main()
	{
		Application.quitting += () => quit = true;
		Open();
		// Stops at end of input or once a command has made the application quit; lines are
		// trimmed, so a blank one falls to the empty case below.
		for (string line; !quit && (line = Console.ReadLine()) != null;) Run(line.Trim());
	}

	public static void Open()
	{
		// Must be set before Load, which calls it to build the scene; a level load due at the end
		// of a frame calls it again.
		Engine.compose = Compose;
		Engine.Load("Title");
	}

	public static void Run(string line)
	{
		// At most four parts, so the last keeps its spaces: "set T.f 1 UI Root (2D)/Camera" gives
		// word[3] = "UI Root (2D)/Camera".
		string[] word = line.Split(' ', 4);
		switch (word[0])
		{
			case "": break;
			// Zero or a negative count runs no frame.
			case "frames": for (int i = int.Parse(word[1]); i > 0; i--) Engine.Frame(); break;
			// Held for the next frame only, as each frame clears the pressed keys at its end.
			case "key": Input.keys.Add(Enum.Parse<KeyCode>(word[1])); break;
			case "axis": Input.axes[word[1]] = Number(word[2]); break;
			case "mouse": Input.mousePosition = new Vector3(Number(word[1]), 0, 0); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(word[1]); break;
			case "set": Set(word[1], word[2], word[3]); break;
			// Everything after "show " is the path, spaces and all.
			case "show": Show(line.Substring(5)); break;
			// The whole line is the message name sent to the current UI root's behaviours; one
			// that none of them defines is logged as having no receiver.
			default: GameObject.Find("UI Root (2D)").SendMessage(line); break; // a button
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	// set TYPE.MEMBER VALUE PATH: what a player does to a control
	static void Set(string member, string value, string path)
	{
		// Only public fields are found, not properties; the text is converted to the field's type,
		// so "True" sets a bool field and "3" an int one.
		string[] typeAndField = member.Split('.');
		Component component = GameObject.Find(path).GetComponent(typeAndField[0]);
		FieldInfo field = component.GetType().GetField(typeAndField[1]);
		field.SetValue(component, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show(string path)
	{
		GameObject shown = GameObject.Find(path);
		Console.WriteLine(shown.name + " at " + shown.transform.position);
		// Prints the public instance fields and properties declared by each component's own class,
		// so inherited ones such as gameObject are left out; collections other than strings print
		// as their items joined by commas.
		foreach (Component component in shown.components)
			foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(m => m is FieldInfo || m is PropertyInfo))
			{
				object value = member is FieldInfo field ? field.GetValue(component) : ((PropertyInfo)member).GetValue(component);
				Console.WriteLine("  " + component.GetType().Name + "." + member.Name + " = " + (value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : value));
			}
	}

	static void Compose(string scene)
	{
		// Any scene name but Title builds the Game scene.
		if (scene == "Title")
		{
			Add("UI Root (2D)", typeof(TitleMenu));
			Add("UI Root (2D)/Camera", typeof(AudioSource), typeof(Skybox));
			Panel("Title", 0, 0, 1);
			Panel("SelectLevel", 4, 0, 1);
			Panel("Option", -4, 0, 1);
			Add(Anchor + "Option/Grid/12.rot_sld/Slider", typeof(UISlider));
			Add(Anchor + "Option/Grid/22.se_sld/Slider", typeof(UISlider));
			Add(Anchor + "Option/Grid/32.bgd_check/GameObject/Checkbox", typeof(UICheckbox));
			foreach (string hidden in new[] { "Credit", "Delete", "SpecialThanks" }) Panel("Option/" + hidden, 0, 0, 0);
			Add(Anchor + "Option/Delete/Text", typeof(UILabel));
			Panel("Record", 0, 4, 1);
			Ranks("Record/HighScore");
			Add(Anchor + "Record/Label", typeof(UILabel));
			Panel("GooglePlay", 0, -4, 1);
		}
		else
		{
			// Start runs in the order components are added, so Game_Controler starts before
			// Create_Wall and Camera_Controler.
			GameObject camera = Add("Main Camera", typeof(Camera), typeof(AudioSource), typeof(Skybox), typeof(Game_Controler), typeof(Create_Wall), typeof(Camera_Controler));
			camera.transform.position = new Vector3(0, 0, -10);
			// With both a Collider and a Rigidbody, the plane is tested against every other
			// collider each frame.
			GameObject plane = Add("MyPlane", typeof(Plane_Controler), typeof(Collider), typeof(Rigidbody));
			plane.transform.position = new Vector3(0, 20, 0);
			plane.collider.isTrigger = true;
			((Camera_Controler)camera.GetComponent("Camera_Controler")).target = plane.transform;
			Add("Walls/SideWall_L").transform.position = new Vector3(-12, 0, 0);
			Add("Walls/SideWall_R").transform.position = new Vector3(12, 0, 0);
			Add("Walls/PairWall").transform.localScale = new Vector3(23, 1, 1); // the field is 23 wide
			// The same root name as in Title does not clash, since Load empties the object list
			// first.
			Add("UI Root (2D)", typeof(myGUI));
			Panel("Play", 0, 0, 1);
			Add(Anchor + "Play/Score", typeof(UILabel));
			Add(Anchor + "Play/HighScore", typeof(UILabel));
			Panel("Pause", 4, 0, 1);
			Panel("GameOver", -4, 0, 1);
			Add(Anchor + "GameOver/Score", typeof(UILabel));
			Ranks("GameOver/HighScore");
			Panel("BlackPanel", 0, 0, 0);
		}
	}

	// the object at that path, made with its missing parents
	static GameObject Add(string path, params Type[] components)
	{
		// An existing object is reused and gets the listed components again; a missing one gets
		// its missing parents first, so Walls/SideWall_L makes the root Walls when absent.
		GameObject added = GameObject.Find(path);
		if (added == null)
		{
			int slash = path.LastIndexOf('/');
			Transform parent = slash < 0 ? null : Add(path.Substring(0, slash)).transform;
			added = new GameObject(path.Substring(slash + 1));
			added.transform.parent = parent;
		}
		foreach (Type component in components) added.AddComponent(component);
		return added;
	}

	static void Panel(string path, float x, float y, float alpha)
	{
		// Each call adds another UIPanel; the position is local to Anchor.
		GameObject panel = Add(Anchor + path);
		((UIPanel)panel.AddComponent(typeof(UIPanel))).alpha = alpha;
		panel.transform.localPosition = new Vector3(x, y, 0);
	}

	static void Ranks(string grid)
	{
		Add(Anchor + grid, typeof(UIGrid));
		foreach (string rank in new[] { "12", "22", "32" }) Add(Anchor + grid + "/" + rank, typeof(UILabel));
	}
}
