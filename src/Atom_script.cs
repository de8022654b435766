/*
 * Runs one tappable atom as a state machine that shows each state by swapping the material on all
 * its pieces. GoActive saves the current Idle or Hit state and starts a countdown. A tap through
 * Actioned before the countdown ends cancels it, scores a point and restores the saved state. A
 * tap on a Hit atom, or a countdown that finishes, kills the atom and ends the game.
 */
using UnityEngine;
using System.Collections;

public enum AtomState {
		Idle, Active, Hit, Dead
	}

public class Atom_script : MonoBehaviour {

	public Transform[] AtomObjects;
	public Material[] Mats;

	public ParticleSystem Red;
	public ParticleSystem GoodPart;

	public float MaterialChangeInterval;

	bool colorChanged;

	private AtomState currAtomState;
	private AtomState prevAtomState; 

	private int atomID;


	// Use this for initialization
	void Awake () {
		Initialize ();
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void Initialize ()
	{
		currAtomState = AtomState.Idle;
		prevAtomState = AtomState.Idle;

		for (int i = 0; i < AtomObjects.Length; i++) {
			AtomObjects [i].renderer.material = Mats [0];
		}
	}

	public void Initialize (int id)
	{
		atomID = id;
		// A new round ends any lighting left from the last one, so it can't kill the reset target.
		StopCoroutine ("AtomActivation");
		Red.Stop();
		Initialize ();
	}

	void ReturnPrevState ()
	{
		// prevAtomState can only be Idle or Hit here, because the controller activates only atoms
		// in those states, so a saved Hit atom keeps its cracked material.
		if (prevAtomState == AtomState.Idle)
			ColorChange (0);
		else {
			ColorChange (1);
		}
		MainController_script.AddScore ();
		currAtomState = prevAtomState;
	}

	public AtomState GetState ()
	{
		return currAtomState;
	}

	public void Actioned ()
	{
		

		if (currAtomState == AtomState.Active) {
			StopCoroutine ("AtomActivation");
			AudioManager.PlayClick();
			Red.Stop();
            // Green marks saving an undamaged atom, yellow saving one that was already hit.
            if (prevAtomState != AtomState.Hit)
            {
				GoodPart.startColor = Color.green;               
			}else{
				GoodPart.startColor = Color.yellow;
			}
			GoodPart.Play ();
			ReturnPrevState ();
		} else if (currAtomState == AtomState.Idle) {
			IdleHit();
		}
		else if (currAtomState == AtomState.Hit) {
			GoDead();
		}
	}



	void GoDead ()
	{
		Red.Stop();
		currAtomState = AtomState.Dead;
        AudioManager.PlayCrack ();
		ColorChange (2);
		MainController_script.GameEnd ();
	}

	void IdleHit ()
	{
		currAtomState = AtomState.Hit;
        AudioManager.PlayCrack ();
		ColorChange (1);
	}

	public void GoActive ()
	{
		prevAtomState = currAtomState;
		currAtomState = AtomState.Active;
		
		StartCoroutine("AtomActivation");
	}

	void ColorChange (int colorID)
	{
		for (int i = 0; i < AtomObjects.Length; i++) {
			AtomObjects [i].renderer.material = Mats [colorID];
		}
	}

	IEnumerator AtomActivation ()
	{
		Red.Play();
		for (int i = 0; i < AtomObjects.Length; i++) {
			
			AtomObjects [i].renderer.material = Mats [2];

			// Pieces change one by one with a wait between them, so three pieces die after two
			// intervals. Once the game leaves Running the waits are skipped, and the atom dies
			// within the same frame.
			if (i < AtomObjects.Length - 1 && MainController_script.Instance._gameState == GameState.Running)
				yield return new WaitForSeconds (MaterialChangeInterval);
		}	
		GoDead ();
	}

	

}
