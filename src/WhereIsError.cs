/*
 * Each frame works out the single problem on the current CheckSystem2 site from its rnd, setting
 * one flag and clearing the rest.
 */
using UnityEngine;

public class WhereIsError : MonoBehaviour
{
    [Header("Scripts")]
    public CheckSystem2 check;

    [Header("What's wrong")]
    [SerializeField] public bool nothingIsWrong;
    [SerializeField] public bool lockIsWrong;
    [SerializeField] public bool linkIsWrong;
    [SerializeField] public bool dataIsWrong;

    private void Update()
    {
        // rnd divided by 3 picks the error: 0 to 2 is nothing, 3 to 5 lock, 6 to 8 link and 9 to
        // 11 data, so rnd 10 gives dataIsWrong. For any other rnd the flags keep their previous
        // values.
        if(check.rnd == 0 || check.rnd == 1 || check.rnd == 2){
            nothingIsWrong = true;
            lockIsWrong = false;
            linkIsWrong = false;
            dataIsWrong = false;

        }
        if(check.rnd == 3 || check.rnd == 4 || check.rnd == 5){
            nothingIsWrong = false;
            lockIsWrong = true;
            linkIsWrong = false;
            dataIsWrong = false;
        }
        if(check.rnd == 6 || check.rnd == 7 || check.rnd == 8){
            nothingIsWrong = false;
            lockIsWrong = false;
            linkIsWrong = true;
            dataIsWrong = false;
        }
        if(check.rnd == 9 || check.rnd == 10 || check.rnd == 11){
            nothingIsWrong = false;
            lockIsWrong = false;
            linkIsWrong = false;
            dataIsWrong = true;
        }
    }
}
