/*
 * Flips a pair of signal objects between red and green on a repeating random timer. A coroutine
 * waits waitTime seconds and sets Switch, and Update then swaps the active signal, clears the
 * flag, draws a new wait and starts the next coroutine, so each wait chains into the next.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SignalSwitcher : MonoBehaviour {
    public Transform SignalRed;
    public Transform SignalGreen;
    public int minWait = 10;
    public int maxWait = 20;

    public int waitTime;
    public bool Switch;
    void Start()
    {

        minWait = 10;
        maxWait = 20;
        // Start begins the only wait; the flip that the first OnEnable asked for is dropped.
        Switch = false;
        NewWaitTime();
        SetSwitch();
        
    }

    void OnEnable()
    {
        Switch = true;
    }

    void Update()
    {
        if (Switch)
        {
            if (SignalRed.gameObject.activeInHierarchy)
            {
                SignalGreen.gameObject.SetActive(true);
                SignalRed.gameObject.SetActive(false);
            }
            else
            {
                SignalGreen.gameObject.SetActive(false);
                SignalRed.gameObject.SetActive(true);
            }

            Switch = false;
            NewWaitTime();
            SetSwitch();
        }
    }

    public IEnumerator WaitMethod()
    {
        yield return new WaitForSeconds(waitTime);
        Switch = true;
    }

    public void SetSwitch()
    {
        StartCoroutine(WaitMethod());
    }

    public void NewWaitTime()
    {
        // The integer Random.Range excludes its upper bound, so with the values Start forces the
        // wait is 10 to 19 whole seconds.
        waitTime = Random.Range(minWait, maxWait);
    }
}
