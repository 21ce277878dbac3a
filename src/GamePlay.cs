/*
 * Runs a timing game: after one or two seconds with nobody shown, one of three people appears for
 * one or two seconds. Pressing Space while nobody is shown lights the next of twelve number
 * objects, plays a sound and starts a one-second wave. Pressing Space while someone is shown ends
 * play and spawns a chaser that moves toward Pervert. Update drives all of this through shared
 * timers and flags, and R reloads scene 0 in either state.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;

public class GamePlay : MonoBehaviour {
    public List<GameObject> People = new List<GameObject>();
    public List<GameObject> Numbers = new List<GameObject>();
    public GameObject shebsehb;

    float ShowPersonTimer;
    float AppearTimer;
    bool ShowPerson;
    bool caught;
    int counter;
    int whoAppeared;
    bool doOnce;
    GameObject currentShebsheb;

    public Transform Pervert;
    public SpriteRenderer girl;
    public List<Sprite> girlSprites;
    public GameObject stand;
    public GameObject waving;
    public AudioClip laugh;
    public AudioClip whistle;
    // Use this for initialization
    void Start () {
        // The int overload of Random.Range excludes its maximum, so each timer starts at 1 or 2
        // seconds.
        ShowPersonTimer = UnityEngine.Random.Range(1, 3);
        AppearTimer = UnityEngine.Random.Range(1, 3);
    }
	
	// Update is called once per frame
	void Update () {

        if (caught == false)
        {
            if (ShowPerson == false)
            {
                ShowPersonTimer -= Time.deltaTime;
            }
            // This timer only counts down while nobody is shown and is reset here to 1 or 2, so
            // this branch fires once per hidden phase.
            if (ShowPersonTimer <= 0)
            {

                girl.sprite = girlSprites[0];
                ShowPerson = true;
                // Picks index 0, 1 or 2, so People needs at least three entries.
                whoAppeared = UnityEngine.Random.Range(0, 3);
                People[whoAppeared].SetActive(true);
                ShowPersonTimer = UnityEngine.Random.Range(1, 3);
            }   
            if(ShowPerson == true)
            {
                AppearTimer -= Time.deltaTime;
                if (AppearTimer <= 0)
                {
                    foreach (var person in People)
                    {
                        person.SetActive(false);
                    }
                    AppearTimer = UnityEngine.Random.Range(1, 3);
                    ShowPerson = false;
                }
            }
    
            // The counter < 12 check keeps Numbers[counter] within its first twelve entries.
            if (Input.GetKeyDown(KeyCode.Space) && counter < 12)
            {
                if (ShowPerson == true)
                {
                    caught = true;
                } 
                else
                {
                    // Index 1 is the point sound and index 0 plays after the wave, so at least two
                    // AudioSource components are needed.
                    GetComponents<AudioSource>()[1].Play();
                    girl.sprite = girlSprites[1];
                    print(true);
                    Numbers[counter].SetActive(true);
                    counter++;
                    StartCoroutine(isWaving());
                }
            }
            // This fires at 12 and runs again on every later frame. It overrides the sprite reset
            // in the reveal branch.
            if (counter >= 12)
            {
                girl.sprite = girlSprites[1];
                print("Win");
            }
        } 
        else
        {
            if (doOnce == false)
            {
                // Nothing in this class clears caught, so the chaser spawns once and only the R
                // reload restarts play.
                doOnce = true;
                currentShebsheb = Instantiate(shebsehb);
                currentShebsheb.transform.position = People[whoAppeared].transform.position;
            }
            // The chaser moves 30 units a second, whatever the frame rate.
            currentShebsheb.transform.position = Vector2.MoveTowards(currentShebsheb.transform.position, Pervert.position, 30f * Time.deltaTime);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(0);
        }
    }
    /// <summary>
    /// Quick repeated points start overlapping coroutines, and each one restores stand when its own
    /// second ends.
    /// </summary>
    IEnumerator isWaving()
    {
        waving.SetActive(true);
        stand.SetActive(false);
        yield return new WaitForSeconds(1);
        GetComponents<AudioSource>()[0].Play();
        waving.SetActive(false);
        stand.SetActive(true);

    }
    
}
