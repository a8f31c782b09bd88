/*
 * Plays one assigned clip per method through this object's AudioSource, and exposes the first
 * instance to run Start as _Instance so other scripts can call it.
 */
using UnityEngine;


public class AudioManager : MonoBehaviour
{
	public AudioSource[]  adSource ;
	public AudioClip 	ButtonClick;
	public AudioClip 	ButtonClick1;
	public AudioClip	LevelFialSound;
	public AudioClip	LevelCompleteSound;
	public AudioClip	textSound;
	public AudioClip	enemyDiedSound;

	/// <summary>
	/// This is set in Start rather than Awake, so it stays null until then, and later instances
	/// leave it unchanged.
	/// </summary>
	public static AudioManager _Instance ;

	void  Awake ()
	{

	}

	void Start()
	{
		if (_Instance == null) {
			_Instance = this;
		}
	}

	public void buttonSound()
	{
		// The check skips playback when no clip is assigned, and PlayOneShot lets clips overlap
		// instead of cutting each other off.
		if(ButtonClick)        
		{

			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
		}
	}
	public void buttonSound1()
	{
		if(ButtonClick1)        
		{
			
			GetComponent<AudioSource>().PlayOneShot(ButtonClick1);
		}
	}	
	
	public void levelFailSound()
	{
		if(LevelFialSound)        
		{
			GetComponent<AudioSource>().PlayOneShot(LevelFialSound);
		}
	}
	public void levelCompleteSound()
	{
		if(LevelCompleteSound)        
		{
			GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound);
		}
	}
	public void txtWriteeSound()
	{
		if(textSound)        
		{
			GetComponent<AudioSource>().PlayOneShot(textSound);
		}
	}	
	public void EnemyDeath()
	{
		if(enemyDiedSound)        
		{
			GetComponent<AudioSource>().PlayOneShot(enemyDiedSound);
		}
	}
	
}
