// The host's part: loads the scene in code, runs the frames, takes commands from standard input and prints the screen.
using System;
using System.Linq;
using UnityEngine;

// Camera.main looks up the object tagged MainCamera, so the tag must be set; the stub camera turns
// a click into a ray starting at the clicked point.
GameObject camera = new GameObject ("Main Camera");
camera.tag = "MainCamera";
camera.AddComponent<Camera> ();

// Every object here is built before the first RunFrame, so Awake is held back until that frame,
// after all the fields below are set.
AudioManager audio = new GameObject ("AudioManager").AddComponent<AudioManager> ();
audio.crack = new AudioClip { name = "crack", length = 0.5f };
audio.click = new AudioClip { name = "click", length = 0.2f };

// Blank placeholder art: materials and textures are only names.
Material[] mats = { new Material { name = "intact" }, new Material { name = "cracked" }, new Material { name = "lit" } };
Atom_script[] atoms = new Atom_script[12];
for (int i = 0; i < atoms.Length; i++) {
	GameObject go = new GameObject ("Atom " + i);
	go.tag = "Atom";
	// Four columns 80 apart and three rows 100 apart: target 5 sits at x 40 + 1 * 80 = 120, y 200
	// + 1 * 100 = 300, the point Game.Centre clicks for it.
	go.transform.position = new Vector3 (40 + i % 4 * 80, 200 + i / 4 * 100, 0);
	// A 60-wide box takes clicks within 30 of the centre, so the gaps between targets hit nothing.
	go.AddComponent<Collider> ().size = new Vector3 (60, 60, 60);
	Atom_script atom = atoms [i] = go.AddComponent<Atom_script> ();
	atom.AtomObjects = new Transform[4];
	for (int p = 0; p < 4; p++)
		atom.AtomObjects [p] = new GameObject ("Piece").AddComponent<Renderer> ().transform;
	atom.Mats = mats;
	atom.MaterialChangeInterval = 0.5f;
	atom.Red = new GameObject ("Red " + i).AddComponent<ParticleSystem> ();
	atom.Red.startColor = new Color { r = 1, a = 1 };
	atom.GoodPart = new GameObject ("GoodPart " + i).AddComponent<ParticleSystem> ();
}

MainController_script main = new GameObject ("MainController").AddComponent<MainController_script> ();
main.StartBtnTexture = new Texture { name = "Start" };
main.PauseBtnTexture = new Texture { name = "Pause" };
main.ScoreTexture = new Texture ();
main.MyTextGUIStyle = main.MyBtnGUIStyle = new GUIStyle ();
main.whitePlane = new GameObject ("White plane");
main.logoPlane = new GameObject ("Logo plane");
new GameObject ("Test").AddComponent<Test_script> ();

string line;
// Stops at the end of input or once Application.Quit clears isPlaying.
while (Application.isPlaying && (line = Console.ReadLine ()) != null) {
	string[] word = line.Split (' ');
	if (word [0] == "wait")
		for (int f = (int) Math.Round (float.Parse (word [1]) / 0.02f); f > 0 && Application.isPlaying; f--)
			MonoBehaviour.RunFrame (0.02f);
	// Any other line runs one frame with nothing pressed.
	else {
		// The press lasts one frame, because RunFrame clears it at the end.
		if (word [0] == "click") {
			Input.mousePosition = new Vector3 (float.Parse (word [1]), float.Parse (word [2]), 0);
			Input.mousePressed = true;
		} else if (word [0] == "key")
			Input.keyHeld = Enum.Parse<KeyCode> (word [1]);
		MonoBehaviour.RunFrame (0.02f);
	}
	// Each command prints the logo or this frame's HUD texts with empty ones left out, such as
	// "Score 0 | Best score 0 | [Start]", after any sound or particle lines of its frames.
	Console.WriteLine (main.logoPlane.activeSelf ? "logo" : string.Join (" | ", GUI.drawn.Where (s => !string.IsNullOrEmpty (s))));
	// Each target's four pieces: i intact, c cracked, l lit.
	Console.WriteLine (string.Join (" ", atoms.Select (a => string.Concat (a.AtomObjects.Select (t => t.renderer.material.name [0])))));
}
