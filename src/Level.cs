using System.Collections.Generic;
using UnityEngine;

public class Level : MonoBehaviour
{
    //list of chesse for winnins
    public List<Cheese> cheeseList = new List<Cheese>();

    void Start()
    {
    }

    /// <summary> Called after each frame update 
    void Update()
    {
    }

    public void StartLevel()
    {
        gameObject.SetActive(true);
    }

    public void LevelDone()
    {//called by winning object
        GameManager.Get.LevelDone();
    }

    /// <summary>
    /// Duplicate or unknown cheese is ignored by Remove, but an empty list ends the level on every
    /// call.
    /// </summary>
    public void CheseePicked(Cheese cheese)
    {
        cheeseList.Remove(cheese);

        if (cheeseList.Count == 0)
        {
            LevelDone();
        }
    }
}
