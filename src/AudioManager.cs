/*
 * Plays one-shot 2D sounds from a pool of 20 AudioSources that Awake builds for the singleton
 * instance. Play2DSound takes the first free slot, marks it busy, plays the clip and starts a
 * coroutine that frees the slot after the clip's length.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class AudioObject
{
	public AudioSource aSource;
	/// <summary>
	/// Set while a clip plays and cleared by FreeAudioObject once the clip's duration has passed.
	/// </summary>
	public bool inUse;
	public Transform aTransform;

	public AudioObject(AudioSource src, Transform t)
	{
		aSource = src;
		aTransform = t;
	}
}

public class AudioManager : MonoBehaviour {


	static AudioManager _instance;
	static AudioObject[] audioObject;

	
	public AudioClip crack;
    public AudioClip click;

	public static AudioManager Instance
	{
		get {
			// Lazily creates a bare AudioManager when none exists; adding the component runs its
			// Awake, which builds the pool.
			if (_instance == null)
			{
				Debug.LogWarning("No singleton exist! Creating new one.");
				GameObject go = new GameObject("AudioManager");
				_instance = go.AddComponent<AudioManager>();
			}
			return _instance;
		}
	}
	
	// Use this for initialization
	void Awake () {
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		} else 
			if (_instance != this)
		{
			Debug.LogWarning( "A singleton already exists! Destroying new one." );
			// Only this component is removed, not its GameObject.
			Destroy( this );
		}

		audioObject = new AudioObject[20];

		for ( int i = 0; i < audioObject.Length; i++ )
		{
			GameObject aGO = new GameObject();
			aGO.name = "AudioSource_" + i;
			AudioSource aS = aGO.AddComponent<AudioSource>();
			aS.playOnAwake = false;
			aS.loop = false;


			audioObject[i] = new AudioObject(aS, transform);


		}
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void Init()
	{
		if (_instance == null)
		{
			GameObject go = new GameObject("AudioManager");
			_instance = go.AddComponent<AudioManager>();
		}
	}


	#region SoundTypes

	public static void PlayCrack()
	{
        Play2DSound(Instance.crack);
	}

    public static void PlayClick()
    {
        Play2DSound(Instance.click);
    }

    #endregion

	public static void Play2DSound(AudioClip ac)
	{
		int frAud = getFreeAudioObjectID();
		
		audioObject[frAud].inUse = true;
		// Only the stored field changes; the AudioSource's own GameObject is not moved.
		audioObject[frAud].aTransform = Camera.mainCamera.transform;

		audioObject[frAud].aSource.clip = ac;

		audioObject[frAud].aSource.Play();
		
		// The slot stays reserved for the clip's length in seconds.
		float duration = audioObject[frAud].aSource.clip.length;
			
		_instance.StartCoroutine(_instance.FreeAudioObject(frAud, duration));
	}
	
	
	
	
	static int getFreeAudioObjectID()
	{		
		for ( int i = 0; i < audioObject.Length; i++ )
		{
			if (!audioObject[i].inUse)
			{
				return i;
			}			
		}
		// When all 20 slots are busy, slot 0 is reused and the clip it is playing is replaced.
		return 0;
	}
	
	IEnumerator FreeAudioObject (int id, float duration)
	{
		yield return new WaitForSeconds(duration);
		
		audioObject[id].inUse = false;
	}
	

}
