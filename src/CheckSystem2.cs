/*
 * Drives the rounds of the reporting game. Generate shows one random site from sites and sets rnd,
 * which ButtonsScript and WhereIsError read each frame. When ButtonsScript raises done, Update
 * calls Check, which awards points and moves on to Next. Next clears the reports, sets cooldown,
 * shows a success or failure screen and starts TurnOffScreen, which generates the next site and
 * lifts cooldown after 2.5 seconds. At level 8 the rounds stop and End shows the total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CheckSystem2 : MonoBehaviour
{
    [Header("Scripts")]
    public ButtonsScript buttons;
    public PointsSystem points;
    public WhereIsError error;

    [Header("Objects")]
    [SerializeField] public GameObject[] sites;
    [SerializeField] private GameObject endingScreen;

    [Header("Texts")]
    [SerializeField] private TMP_Text pointsText;
    [SerializeField] private GameObject lockText;
    [SerializeField] private GameObject linkText;
    [SerializeField] private GameObject dataText;
    [SerializeField] private GameObject nothingText;

    [Header("Screens")]
    [SerializeField] private GameObject greatScreen;
    [SerializeField] private GameObject badScreen;

    [Header("Var")]
    [SerializeField] public int rnd;
    [SerializeField] public int level;
    [SerializeField] public bool ended = false;
    [SerializeField] private bool good = false;
        [SerializeField] public bool cooldown = false;

    private void Start()
    {
        Generate();
    }

    private void Update()
    {
        if(buttons.done == true && ended == false){
            Check();
        }
        // End runs on every frame while level is 8, hiding the sites again and rewriting the score
        // text.
        if(level == 8){
            ended = true;
            End();
        }
    }

    public void Generate(){
        foreach(GameObject site in sites){
            site.SetActive(false);
        }
        // rnd is 0 to 11, and sites needs at least 12 entries. Its remainder by 3 picks the data
        // button in ButtonsScript, and its group of three picks the error in WhereIsError. For
        // example, rnd 4 is the sertonder site with a wrong lock.
        rnd = Random.Range(0,12);
        switch(rnd){
            case 0: sites[0].SetActive(true);
            break;
            case 1: sites[1].SetActive(true);
            break;
            case 2: sites[2].SetActive(true);
            break;
            case 3: sites[3].SetActive(true);
            break;
            case 4: sites[4].SetActive(true);
            break;
            case 5: sites[5].SetActive(true);
            break;
            case 6: sites[6].SetActive(true);
            break;
            case 7: sites[7].SetActive(true);
            break;
            case 8: sites[8].SetActive(true);
            break;
            case 9: sites[9].SetActive(true);
            break;
            case 10: sites[10].SetActive(true);
            break;
            case 11: sites[11].SetActive(true);
            break;
        } 
    }

    /// <summary>
    /// WhereIsError holds one wrong flag at a time, so at most one branch scores. good tells Next
    /// which screen to show.
    /// </summary>
    public void Check(){
        if(error.nothingIsWrong == true && buttons.nothingReported == true){
                points.userPoints += 1;
                good = true;
        }
        if(error.linkIsWrong == true && buttons.linkReported == true){
            points.userPoints += 1;
            good = true;
        }
        if(error.lockIsWrong == true && buttons.lockReported == true){
            points.userPoints += 1;
            good = true;
        }
        if(error.dataIsWrong == true && buttons.dataReported == true){
            points.userPoints += 1;
            good = true;
        }
        level++;
        Next();
    }

    public void Next(){
        cooldown = true;
        buttons.done = false;
        // With all three reports cleared, nothing counts as reported, which matches what
        // ButtonsScript's Update would compute.
        buttons.nothingReported = true;
        buttons.linkReported = false;
        buttons.lockReported = false;
        buttons.dataReported = false;

        if(good){
            greatScreen.SetActive(true);
            StartCoroutine(TurnOffScreen());
        }
        else{
            badScreen.SetActive(true);
            // The error flags still describe the round just judged, because Generate only runs
            // when TurnOffScreen starts below.
            if(error.linkIsWrong == true){
                linkText.SetActive(true);
            }
            else if(error.lockIsWrong == true){
                lockText.SetActive(true);
            }
            else if(error.dataIsWrong == true){
                dataText.SetActive(true);
            }
            else if(error.nothingIsWrong == true){
                nothingText.SetActive(true);
            }
            StartCoroutine(TurnOffScreen());
        }
    }

    public void End(){
        foreach(GameObject site in sites){
            site.SetActive(false);
        }
        endingScreen.SetActive(true);
        pointsText.text = points.userPoints.ToString();
    }

    IEnumerator TurnOffScreen(){
        // Code before the first yield runs at once inside StartCoroutine, so the new site appears
        // while the result screen is still shown, and good is reset before the next Check.
        Generate();
        good = false;
        yield return new WaitForSeconds(2.5f);
        dataText.SetActive(false);
        lockText.SetActive(false);
        linkText.SetActive(false);
        nothingText.SetActive(false);
        badScreen.SetActive(false);
        greatScreen.SetActive(false);
        cooldown = false;
    }
}
