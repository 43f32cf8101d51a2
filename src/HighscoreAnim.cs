/*
 * Shows this object's renderer and loops a fireworks clip once the current score passes a positive
 * stored high score. After 5.1 seconds it hides the renderer, stops the sound and turns off
 * further comparison. Two static int flags gate the check and the sound start.
 */
using UnityEngine;
using System.Collections;
using InfiniteRunner.Game;
public class HighscoreAnim : MonoBehaviour
{
    public static HighscoreAnim instance;
    public static int compareHighscoreEnabled;
    public static int playHighscoreSoundFX;
    
    public void Awake()
    {
        instance = this;
    }
    
	void Start ()
    {
        compareHighscoreEnabled = 1;
        playHighscoreSoundFX = 0;
	}
	
	void Update ()
    {  
        if (DataManager.instance.GetHighScore() > 0)
        {
            if ((DataManager.instance.GetScore() > DataManager.instance.GetHighScore()) && compareHighscoreEnabled == 1)
            {
                // The sound flag keeps the clip from restarting each frame. The clip only starts
                // when forPassVolume is 1.
                if (playHighscoreSoundFX == 0 && AudioManager.instance.forPassVolume==1)
                {
                    this.audio.clip = AudioManager.instance.highscoreFireworksSoundEffectPass;
                    this.audio.loop = true;
                    this.audio.Play();
                    playHighscoreSoundFX = 1;
                }
                renderer.enabled = true;
                StartCoroutine("highscoreMsg");
            }
            else
            {
                renderer.enabled = false;
            }
        }
    }
    
    public void stopHighScoreAnimeSoundloop()
    {
        audio.Stop();
    }
    
    IEnumerator highscoreMsg()
    {
        yield return new WaitForSeconds(5.1f);
        renderer.enabled = false;
        // With this at 0, Update takes the else branch and keeps the renderer hidden.
        compareHighscoreEnabled = 0;
        playHighscoreSoundFX = 0;
        stopHighScoreAnimeSoundloop();
    }
}
