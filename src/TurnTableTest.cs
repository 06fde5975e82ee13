/*
 * When the button is clicked, picks a weighted random slot and animates a turntable by lighting
 * the spriteList objects one at a time, then stops on the picked slot. The button component is
 * disabled at the click and re-enabled only when the coroutine ends. All objects are hidden first,
 * so only the coroutine decides which one is lit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TurnTableTest : MonoBehaviour
{

    #region Properties

    public List<GameObject> spriteList;
    [SerializeField]
    private UIButton randomBt;
    #endregion

    #region Methods

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnRandomBtnClick()
    {
        randomBt.enabled = false;

        foreach (var item in spriteList)
        {
            item.SetActive(false);
        }

        int _index = 0;

        // The integer Random.Range excludes its maximum, giving 0 to 999. Slots 2 and 7 each cover
        // 200 values (20%), and the other six cover 100 each (10%). For example, 350 picks slot 2.
        int _random = Random.Range(0, 1000);

        if (_random < 100)
        {
            _index = 0;
        }
        else if (_random < 200)
        {
            _index = 1;
        }
        else if (_random < 400)
        {
            _index = 2;
        }
        else if (_random < 500)
        {
            _index = 3;
        }
        else if (_random < 600)
        {
            _index = 4;
        }
        else if (_random < 700)
        {
            _index = 5;
        }
        else if (_random < 800)
        {
            _index = 6;
        }
        else
        {
            _index = 7;
        }

        // spriteList needs at least eight entries, because slot 7 can be picked and the final loop
        // indexes up to it.
        StartCoroutine(StartTurnTable(_index));
    }


    public IEnumerator StartTurnTable(int ran)
    {

        // The integer Random.Range excludes 5, so the wheel makes 3 or 4 full laps before slowing
        // onto the result.
        int _count = Random.Range(3, 5);

        while (_count > 0)
        {
            for (int i = 0; i < spriteList.Count; i++)
            {
                spriteList[i].SetActive(true);
                // Each object stays lit for 0.5 seconds, so with eight objects one lap takes 4
                // seconds.
                yield return new WaitForSeconds(0.5f);
                spriteList[i].SetActive(false);
            }
            _count--;
        }


        // Lights slots 0 to ran in turn and leaves slot ran on. For example, ran = 3 stops on
        // slot 3, and ran = 0 lights slot 0.
        for (int i = 0; i <= ran; i++)
        {
            spriteList[i].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            if (i != ran)
            {
                spriteList[i].SetActive(false);
            }

        }

        // Re-enabled only after the last slot has been shown, which blocks overlapping spins.
        randomBt.enabled = true;

    }


    #endregion
}
