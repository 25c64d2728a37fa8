/*
 * Runs a round loop that is scored from a numeric answer code. Start and ResetAll each show one
 * random site from s. When ButtonsScript raises done, Update turns Number.num into one wrong flag,
 * and Check adds a point for each wrong flag the player also reported. ResetAll then clears the
 * flags and reports and shows a new site. Its rnd belongs to this class and is not the one
 * ButtonsScript reads from CheckSystem2.
 */
using UnityEngine;

public class CheckSystem : MonoBehaviour
{
    [Header("Scripts")]
    public Number num;
    public ButtonsScript reports;
    public PointsSystem points;

    [Header("What is wrong")]
    [SerializeField] private bool lockIsWrong = false;
    [SerializeField] private bool linkIsWrong = false;
    [SerializeField] private bool dataIsWrong = false;
    [SerializeField] private bool nothingIsWrong = false;

    [Header("Sites")]
    [SerializeField] private GameObject[] s;

    [Header("Var")]
    [SerializeField] private int rnd;

    private void Start()
    {
        // Random.Range with int arguments leaves out the upper bound, so rnd is 0 to 11 and s
        // needs at least 12 entries. Start does not hide the other sites first, so any that are
        // already active stay on.
        rnd = Random.Range(0,12);
        switch(rnd){
            case 0: s[0].SetActive(true);
            break;
            case 1: s[1].SetActive(true);
            break;
            case 2: s[2].SetActive(true);
            break;
            case 3: s[3].SetActive(true);
            break;
            case 4: s[4].SetActive(true);
            break;
            case 5: s[5].SetActive(true);
            break;
            case 6: s[6].SetActive(true);
            break;
            case 7: s[7].SetActive(true);
            break;
            case 8: s[8].SetActive(true);
            break;
            case 9: s[9].SetActive(true);
            break;
            case 10: s[10].SetActive(true);
            break;
            case 11: s[11].SetActive(true);
            break;
        }
    }

    private void Update()
    {
        // If num is outside 0 to 3, no flag is set and Check awards nothing. done is cleared only
        // after Check, so each submission is scored once.
        if(reports.done == true){
            // Here 2 means link, 1 lock, 3 data and 0 nothing.
            if(num.num == 2){
                linkIsWrong = true;
            }
            else if(num.num == 1){
                lockIsWrong = true;
            }
            else if(num.num == 3){
                dataIsWrong = true;
            }
            else if(num.num == 0){
                nothingIsWrong = true;
            }
            Check();
            reports.done = false;
        }
    }

    /// <summary>
    /// Each matching pair adds one point. ResetAll runs afterwards, so the flags never carry into
    /// the next round.
    /// </summary>
    public void Check(){
        if(lockIsWrong == true && reports.lockReported == true){
            points.userPoints += 1;
        }
        if(linkIsWrong == true && reports.linkReported == true){
            points.userPoints += 1;
        }
        if(dataIsWrong == true && reports.dataReported == true){
            points.userPoints += 1;
        }
        if(nothingIsWrong == true && reports.nothingReported == true){
            points.userPoints += 1;
        }
        ResetAll();
    }

    /// <summary>
    /// nothingReported is not cleared here; ButtonsScript recomputes it on the next frame from the
    /// cleared flags.
    /// </summary>
    public void ResetAll(){
        lockIsWrong = false;
        dataIsWrong = false;
        linkIsWrong = false;
        nothingIsWrong = false;
        reports.linkReported = false;
        reports.dataReported = false;
        reports.lockReported = false;
        rnd = Random.Range(0,12);
        foreach(GameObject site in s){
            site.SetActive(false);
        }
        switch(rnd){
            case 0: s[0].SetActive(true);
            break;
            case 1: s[1].SetActive(true);
            break;
            case 2: s[2].SetActive(true);
            break;
            case 3: s[3].SetActive(true);
            break;
            case 4: s[4].SetActive(true);
            break;
            case 5: s[5].SetActive(true);
            break;
            case 6: s[6].SetActive(true);
            break;
            case 7: s[7].SetActive(true);
            break;
            case 8: s[8].SetActive(true);
            break;
            case 9: s[9].SetActive(true);
            break;
            case 10: s[10].SetActive(true);
            break;
            case 11: s[11].SetActive(true);
            break;
        }
    }

}
