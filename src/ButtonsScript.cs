/*
 * Tracks which problems the player has flagged on the current site and shows those choices as
 * button highlights. ReportLock, ReportLink and ReportData each toggle one flag, and ReadyToCheck
 * raises done for CheckSystem2, which scores the flags and clears them. Each frame Update reads
 * CheckSystem2.rnd to show only the data button that matches the current site, and it recomputes
 * nothingReported from the three flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsScript : MonoBehaviour
{
    [Header("Scripts")] public CheckSystem2 check;

    [Header("Lock button")]
    [SerializeField] private Button lockBtn;

    [Header("Link button")]
    [SerializeField] private Button linkBtn;

    [Header("Data Buttons")]
    [SerializeField] private GameObject nBankButton;
    [SerializeField] private GameObject sertonderButton;
    [SerializeField] private GameObject xyzButton;
    [SerializeField] private Button nBankBtn;
    [SerializeField] private Button sertonderBtn;
    [SerializeField] private Button xyzBtn;

    [Header("What got reported")]
    [SerializeField] public bool lockReported = false;
    [SerializeField] public bool linkReported = false;
    [SerializeField] public bool dataReported = false;
    [SerializeField] public bool nothingReported = true;
    [SerializeField] public bool done = false;
    
    /// <summary>
    /// Each press flips the flag. Alpha 0.5 shows the green highlight and alpha 0 hides it, so the
    /// highlight follows lockReported.
    /// </summary>
    public void ReportLock(){
        if(lockReported == false){
            lockReported = true;
            lockBtn.image.color = new Color(0, 255, 0, 0.5f);
        }
        else{
            lockReported = false;
            lockBtn.image.color = new Color(0, 255, 0, 0f);
        }
    }
    public void ReportLink(){
        if(linkReported == false){
            linkReported = true;
            linkBtn.image.color = new Color(0, 255, 0, 0.5f);
        }
        else{
            linkReported = false;
            linkBtn.image.color = new Color(0, 255, 0, 0f);
        }
    }
    /// <summary>
    /// No colour is set here; on the next frame Update paints whichever data button is active from
    /// dataReported.
    /// </summary>
    public void ReportData(){
        if(dataReported == false){
            dataReported = true;
        }
        else{
            dataReported = false;
        }
    }
    /// <summary>
    /// While cooldown is true, from a check until the result screen closes, a press does nothing,
    /// so a round cannot be submitted twice. The highlights clear at once, but the flags stay until
    /// CheckSystem2 scores them.
    /// </summary>
    public void ReadyToCheck(){
        if(check.cooldown == false){
            done = true;
            lockBtn.image.color = new Color(0, 255, 0, 0f);
            linkBtn.image.color = new Color(0, 255, 0, 0f);
            nBankBtn.image.color = new Color(0, 255, 0, 0f);
            sertonderBtn.image.color = new Color(0, 255, 0, 0f); 
            xyzBtn.image.color = new Color(0, 255, 0, 0f);
        }
    }

    private void Update()
    {
        // rnd modulo 3 picks the data button: 0 is nBank, 1 is sertonder and 2 is xyz. For
        // example, rnd 7 shows only sertonderButton. For rnd 0 to 11 exactly one branch runs.
        if(check.rnd == 0 || check.rnd == 3 || check.rnd == 6 || check.rnd == 9){
            nBankButton.SetActive(true);
            sertonderButton.SetActive(false);
            xyzButton.SetActive(false);
            if(dataReported == true){
                nBankBtn.image.color = new Color(0, 255, 0, 0.5f);
            }
            else{
                nBankBtn.image.color = new Color(0, 255, 0, 0f);
            }
        }
        if(check.rnd == 1 || check.rnd == 4 || check.rnd == 7 || check.rnd == 10){
            nBankButton.SetActive(false);
            sertonderButton.SetActive(true);
            xyzButton.SetActive(false);
            if(dataReported == true){
                sertonderBtn.image.color = new Color(0, 255, 0, 0.5f);
            }
            else{
                sertonderBtn.image.color = new Color(0, 255, 0, 0f);
            }
        }
        if(check.rnd == 2 || check.rnd == 5 || check.rnd == 8 || check.rnd == 11){
            nBankButton.SetActive(false);
            sertonderButton.SetActive(false);
            xyzButton.SetActive(true);
            if(dataReported == true){
                xyzBtn.image.color = new Color(0, 255, 0, 0.5f);
            }
            else{
                xyzBtn.image.color = new Color(0, 255, 0, 0f);
            }
        }
        // Recomputed every frame, so it is true only while none of the three reports is set.
        if(dataReported == false && linkReported == false && lockReported == false){
            nothingReported = true;
        }
        else{
            nothingReported = false;
        }
    }

    /// <summary>
    /// Application.Quit has no effect inside the editor.
    /// </summary>
    public void LeaveGame(){
        Application.Quit();
    }
}
