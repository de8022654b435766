/*
 * Drives the game loop. It collects the Atom_script of every Atom-tagged object and draws the
 * scores and the start or pause button with immediate-mode GUI. While the state is Running, it
 * activates random atoms and forwards mouse clicks to the atom under the pointer. Atoms report
 * back through the static AddScore and GameEnd, and the best score is kept in PlayerPrefs between
 * sessions.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public enum GameState{
	Idle, Running, Paused, Ended
}

public class MainController_script : MonoBehaviour {

	private List<Atom_script> _AtomsList = new List<Atom_script>();
	private List<int> activeAtomIndexList = new List<int> ();

	private static MainController_script _Instance;

	public static MainController_script Instance {
		get {
			if( _Instance == null )
			{
				GameObject go = new GameObject( "MainController" );
				_Instance = go.AddComponent<MainController_script>();
			}
			return _Instance;
		}
	}

	private static int maxActive;
	private static float popInterval;

	public GameState _gameState;

	public GUIStyle MyTextGUIStyle,MyBtnGUIStyle;
	public Texture StartBtnTexture, PauseBtnTexture,ScoreTexture;

	private static int maxResolutionX;

	private bool canActivate;


	private static int score;
	private static int highScore;

	private static Rect highScoreLabelPosition = new Rect(10f, 10f, 230f, 50f);
	private static Rect scoreLabelPosition = new Rect(10, 60, 230, 50);

	private static bool saveScore = false;

	public GameObject whitePlane,logoPlane;

	private static bool logoIsActive = true;

	private static float logoShowTime = 2000;

	// Use this for initialization
	void Awake () {
		if( _Instance == null )
		{
			_Instance = this;
		}
	
		maxResolutionX = Screen.width;

		// GetInt yields 0 when the key has never been saved.
		highScore = PlayerPrefs.GetInt ("Player Score");
		foreach (GameObject gmo in GameObject.FindGameObjectsWithTag ("Atom")) {
			// An atom's position in this list becomes its id and the index that ActivateAtom picks
			// from.
			_AtomsList.Add(gmo.GetComponent<Atom_script>());
		}
	}
	
	void Start () {
		StartCoroutine ("ShowLogo");
	}

	// Update is called once per frame
	void Update () {
		// ActivateAtom clears canActivate as its first step, so only one activation cycle runs at
		// a time.
		if (_gameState == GameState.Running && canActivate) {
			StartCoroutine("ActivateAtom");
		}

		if (Input.GetMouseButtonDown (0) && _gameState == GameState.Running) {
			checkPosition(Input.mousePosition);
		}

		if (Input.GetKey (KeyCode.Escape))
			Application.Quit ();
	}

	void Initialize ()
	{
		maxActive = 4;
		popInterval = 0.4f;
		score = 0;

		for (int i = 0; i < _AtomsList.Count; i++) {
			_AtomsList[i].Initialize(i);
		}

		// A stopped ActivateAtom never sets canActivate back, so it is set here explicitly.
		StopCoroutine ("ActivateAtom");
		canActivate = true;
	}

	void checkPosition(Vector3 position)
	{
		Ray ray = Camera.main.ScreenPointToRay (position);
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
			Atom_script atSc = hit.collider.gameObject.GetComponent<Atom_script>();
			if(atSc!=null)
				atSc.Actioned();
		}
	}

    void OnGUI()
    {
		if (!logoIsActive) {
		GUI.Label (scoreLabelPosition, "Score " + score, MyTextGUIStyle);
		GUI.Label (scoreLabelPosition, ScoreTexture, MyBtnGUIStyle);

		GUI.Label (highScoreLabelPosition, "Best score " + highScore, MyTextGUIStyle);
		GUI.Label (highScoreLabelPosition, ScoreTexture, MyBtnGUIStyle);


		if (_gameState == GameState.Idle) {
				if (GUI.Button (new Rect (maxResolutionX - 100, 20, 75, 75), StartBtnTexture, MyBtnGUIStyle)) {
					_gameState = GameState.Running;
					Initialize ();
				}
			} else
			if (GUI.Button (new Rect (maxResolutionX-100, 20, 75,75), PauseBtnTexture, MyBtnGUIStyle)) {
					// Pausing returns to Idle, so the same spot shows the start button next, and
					// pressing it begins a new round with score 0.
					_gameState = GameState.Idle;
				}
		}		
        	
    }

	IEnumerator ActivateAtom()
	{
		canActivate = false;

		// The int overload excludes the upper bound, giving 0 to 11, so the list needs at least 12
		// atoms.
		int newID = UnityEngine.Random.Range(0,12);
		AtomState newState = _AtomsList [newID].GetState ();

		// An Active or Dead atom is skipped, and that cycle only waits.
		if (newState == AtomState.Idle || newState == AtomState.Hit)
		{
			_AtomsList[newID].GoActive();
		}
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, popInterval));
		canActivate = true;
	}

	void StartGame ()
	{

	}

	public static void AddScore ()
	{
		score++;

		// Example: with a best of 5, the sixth point sets the best to 6 and flags it for saving at
		// game end.
		if (score > highScore) {
			highScore = score;
			saveScore = true;
		}
	}

	public static void GameEnd ()
	{
		_Instance._gameState = GameState.Idle;

		// Written only when this round set a new best, so score then equals highScore.
		if (saveScore) {
			PlayerPrefs.SetInt("Player Score", score);
			saveScore = false;
		}
	}

	IEnumerator ShowLogo ()
	{
		yield return new WaitForSeconds(3);

		whitePlane.SetActive (false);
		logoPlane.SetActive (false);

		logoIsActive = false;
	}

}
