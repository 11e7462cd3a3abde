/*
 * Plays background music and sound effects through two audio sources added to the owner object.
 * One looping source plays one of five preloaded music clips, and the other plays one-shot effects
 * loaded by number on demand. initManager must run first, since every other method uses the
 * sources it creates. A single on/off toggle sets both volumes to either 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyAudioPlayManager
{
	//bgm
	private AudioSource BGMsource;
	private AudioSource SEsource;
	//他に背景音楽を流したいときは追加して
	private AudioClip bgmClip1;
	private AudioClip bgmClip2;
	private AudioClip bgmClip3;
	private AudioClip bgmClip4;
	private AudioClip bgmClip5;

	private int playBgmNo = 0;
	private float bgmVolume;
	private float seVolume;
	private bool bgmFlag;
	public void initManager(GameObject owner)
	{
		//creating the AudioSources and loading the music
		BGMsource = owner.AddComponent<AudioSource>();
		BGMsource.loop = true;
		SEsource = owner.AddComponent<AudioSource>();
		SEsource.loop = false;
		bgmClip1 = Resources.Load<AudioClip>("MusicFile/BGM/oikake");
		bgmClip2 = Resources.Load<AudioClip>("MusicFile/BGM/isogi");
		bgmClip3 = Resources.Load<AudioClip>("MusicFile/BGM/vil");
		bgmClip4 = Resources.Load<AudioClip>("MusicFile/BGM/fortune");
		bgmClip5 = Resources.Load<AudioClip>("MusicFile/BGM/miagerusora");

		playBgmNo = 0;
		bgmVolume = 1.0f;
		seVolume = 1.0f;
		bgmFlag = true;
	}

	public void playBackMusic(int b_No)
	{
		// Asking for the track that is already playing returns without restarting it.
		// stopBackMusic resets the number to 0, so the same track can be started again afterwards.
		if (playBgmNo == b_No)
			return ; 
		playBgmNo = b_No;
		BGMsource.Stop();
		// Numbers other than 1 to 5 leave the clip unchanged, so the clip already assigned plays
		// again.
		switch (playBgmNo) {
		case 1:
			BGMsource.clip = bgmClip1;
			break;
		case 2:
			BGMsource.clip = bgmClip2;
			break;
		case 3:
			BGMsource.clip = bgmClip3;
			break;
		case 4:
			BGMsource.clip = bgmClip4;
			break;
		case 5:
			BGMsource.clip = bgmClip5;
			break;
		default:
			break;
		}
		BGMsource.volume = bgmVolume;
		BGMsource.Play ();
	}
	public void stopBackMusic()
	{
		
		BGMsource.Stop ();
		playBgmNo = 0;
	}
	public void volOnOffChange()
	{
		if (bgmFlag) {
			//音が鳴ってるときは切る
			bgmFlag = false;
			bgmVolume = 0.0f;
			seVolume = 0.0f;
			// Only the music source is updated here. The effect volume is applied on the next
			// playSe or playMenuSe call, which sets it before playing.
			BGMsource.volume = bgmVolume;
		} else {
			//音が鳴ってなくてボリュームボタンが押されたときはボリュームをつける
			bgmFlag = true;
			bgmVolume = 1.0f;
			seVolume = 1.0f;
			BGMsource.volume = bgmVolume;
		}
	}

	public void playSe(int s_No)
	{
		if (s_No != 0) {
			// The clip is loaded on each call from its number; for example, 3 gives
			// "MusicFile/EventSe/e_se3". A number of 0 plays nothing.
			string resourceName = "MusicFile/EventSe/e_se" + s_No.ToString ();
			AudioClip clip = Resources.Load<AudioClip> (resourceName);
			SEsource.volume = seVolume;
			SEsource.PlayOneShot (clip); 
		}
	}

	public void playMenuSe(int s_No)
	{
		if (s_No != 0) {
			string resourceName = "MusicFile/MenuSe/menu" + s_No.ToString ();
			AudioClip clip = Resources.Load<AudioClip> (resourceName);
			SEsource.volume = seVolume;
			SEsource.PlayOneShot (clip); 
		}
	}
}
