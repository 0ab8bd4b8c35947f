using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton that drives the level list and times the win and fail animations through mWaitTime and
/// animCallback.
/// </summary>
[RequireComponent(typeof(Animation))]
public class GameManager : MonoBehaviour
{
    //instance reference for all to access
    public static GameManager _gameManager;
    //reference to this by static method Get
    public static GameManager Get
    {
        get
        {
            return _gameManager;
        }
    }

    //entire game levels to pass
    public List<Level> levels = new List<Level>();

    public Splash splash;

    //index of current level in array
    public int levelIndex;

    public AnimationClip gameWonAnimClip;
    public AnimationClip levelFailedAnimClip;
    public AnimationClip levelStarted;
    public AnimationClip gameOverAnimClip;

    public Action onPlayerSeen;

    public delegate void MyCallback();
    private MyCallback animCallback;
    
    private float mWaitTime;

    private GameObject mCurrentLevel;

    /// <summary> Called before first frame update
    void Start()
    {//set instance reference
        // Get returns null until this Start has run.
        _gameManager = this;

        //levels not set, correct orders?
        if (levels == null || levels.Count == 0)
        {
            levels.AddRange(GetComponentsInChildren<Level>(true));
            levels.Sort(delegate(Level x, Level y)
            {
                return x.name.CompareTo(y.name);
            });
        }
    }

    /// <summary> Called after each frame update 
    void Update()
    {
        if (mWaitTime > 0)
        {
            mWaitTime -= Time.deltaTime;

            // The callback fires once, on the frame the countdown first reaches zero.
            if (mWaitTime <= 0)
            {//call caltback
                if (animCallback != null)
                    animCallback();
            }
        }
    }

    //called when splash is done
    public void SplashDone()
    {//should trigger created level transition as text inserting etc.
        Level l = levels[levelIndex];

        // A missing level is logged, but the Instantiate below still throws.
        if (l == null)
        {
            Debug.LogError("Level is null", this);
        }

        // The level is cloned from its template, so the template itself stays untouched for
        // retries.
        mCurrentLevel = Instantiate(levels[levelIndex].gameObject) as GameObject;
        mCurrentLevel.GetComponent<Level>().StartLevel();
    }

    //called when level is finished
    public void LevelDone()
    {//on level done move to next level
        
        // Only deactivates the current level. The next level is instantiated only through
        // SplashDone.
        levelIndex++;

        //hide last level, last to visible

        mCurrentLevel.SetActive(false);

        if (levelIndex >= levels.Count)
        {//all levels has been done -> we have won!
            GameWon();
        }
    }

    public void GameWon()
    {
        GetComponent<Animation>().Play(gameWonAnimClip.name);
        // GameWonAnimDone runs once the clip's length has counted down in Update.
        mWaitTime = gameWonAnimClip.length;
        animCallback = GameWonAnimDone;
        

    }

    public void GameWonAnimDone()
    {
        Application.LoadLevel(0);
    }

    //called when level is failed
    public void LevelFailed()
    {
        GetComponent<Animation>().Play(levelFailedAnimClip.name);
        mWaitTime = levelFailedAnimClip.length;
        animCallback = LevelFailedAnimDone;
                
    }

    public void LevelFailedAnimDone()
    {
        // Deactivated first, since Destroy only takes effect at the end of the frame, and is then
        // replaced with a fresh copy of the same level.
        mCurrentLevel.SetActive(false);
        GameObject.Destroy(mCurrentLevel);
        
        GetComponent<Animation>().Stop();

        mCurrentLevel = Instantiate(levels[levelIndex].gameObject) as GameObject;
        GetComponent<Animation>().Play(levelStarted.name);
        mCurrentLevel.GetComponent<Level>().StartLevel();
    }

    public Level GetCurrentLevel()
    {
        if (mCurrentLevel)
        {
            return mCurrentLevel.GetComponent<Level>();
        }
        return null;
    }

    private void startLevelDone()
    {

    }
}
