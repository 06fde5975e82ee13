/*
 * Activates scene content in stages after the first Update. It sets the game state, then turns on
 * each plugin one frame apart, then racePrepare. After that it notifies PlayExeMessage and turns
 * on ActivePerFrame.Objs, again one per frame. haveStartLoad ensures the sequence starts only
 * once.
 */
using System.Collections;

using UnityEngine;
using UI;
public class LoadingManager : MonoBehaviour
{
	public GameObject[] plugins;
	public GameObject racePrepare;
    bool haveStartLoad;
	// Use this for initialization
	void Start ()
	{			
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!haveStartLoad)
        {
            haveStartLoad = true;
            GameState.state = GameState.GameStateEnum.LoadDynamicScene;
            StartCoroutine(LoadPlugins());
		}
	}
    IEnumerator LoadPlugins()
    {
        foreach (GameObject one in plugins)
        {
            one.SetActive(true);
            // Waiting one frame after each activation spreads the objects' startup work across
            // frames.
            yield return 0;
        }
        // Chained after the loop so racePrepare is activated only once every plugin is active.
        StartCoroutine(LoadRacePrepare());
    }
    IEnumerator LoadRacePrepare()
    {
        racePrepare.SetActive(true);
        yield return 0;
        // PrepareFinish runs one frame after racePrepare is activated.
        PrepareFinish();
    }
    IEnumerator LoadActivePerFrame()
    {
        foreach (GameObject one in ActivePerFrame.Objs)
        {
            one.SetActive(true);
            yield return 0;        
        }
    }
	void PrepareFinish ()
	{
        PlayExeMessage.instance.PrepareFinish();
        StartCoroutine(LoadActivePerFrame());
    }
}
