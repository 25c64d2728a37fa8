/*
 * Each frame turns its wrong flags into Number.num. Later checks overwrite earlier ones, so if
 * several flags are set, data wins, then link, lock and nothing. If none is set, num keeps its
 * last value.
 */
using UnityEngine;

public class WhatsWrong : MonoBehaviour
{
    public Number num;
    [SerializeField] public bool lockIsWrong = false;
    [SerializeField] public bool linkIsWrong = false;
    [SerializeField] public bool dataIsWrong = false;
    [SerializeField] public bool nothingIsWrong = false;

    void Update()
    {
        if(nothingIsWrong == true){
            num.num = 0;
        }
        if(lockIsWrong == true){
            num.num = 1;
        }
        if(linkIsWrong == true){
            num.num = 2;
        }
        if(dataIsWrong == true){
            num.num = 3;
        }
    }
}
