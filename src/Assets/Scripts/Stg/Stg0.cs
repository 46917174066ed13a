/*
 * Runs stage 0: on start it hides the header, registers two BGM clips, starts "bgm_op", loads the
 * CSV data and begins a timed intro. The intro waits 2 seconds, shows the title sprite for 3
 * seconds, then opens talk 1 about 2 seconds later. When a talk ends, a first argument of "4"
 * locks the footer and starts the result coroutine. In every case the still image and full-body
 * figure are cleared, and the footer is rebuilt from bEndFooterMenuLock and iNowBg.
 */
using UnityEngine;
using System.Collections;
using MyLib;

public class Stg0 : StgBase {

    public Stg0(){}

    protected override void AwakeStg(){
    }

    protected override void StartStg(){
        GC_GameManager.goHeader.SetActive(false);

        AudioManager.instance._SetData("bgm_op", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("bgm_main", enumSoundType.BGM, false, 0.6f, true);
        
        setBGM("bgm_op");

        setCsvData();

        // Started by its string name; StartStg returns at once while the intro runs over later
        // frames.
        StartCoroutine("scFirstAction");
    }

    IEnumerator scFirstAction(){
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(scShowTitle(3.0f, "0"));
    }

    protected override void closePopUpOpt(){
        // Closing the option popup re-enters the talk flow at talk 1, the same entry point the
        // intro uses.
        ctrlTalk(1,0,true,true);
    }

    protected override void setObjOpteBg1(){
    }

    protected override void setEndTalkOption(string[] strArrArg){
        // The fade-move coroutine starts before the switch, so it runs alongside whatever the
        // matched case starts.
        StartCoroutine("scAutoFadeMoveTalk", strArrArg);
        switch (strArrArg[0].ToString()){
            case "4": //clear
                bEndFooterMenuLock = true;
                StartCoroutine("scGoToResult");
                break;
        }
        if(goStill != null){
            Destroy(goStill);
            // Nulled right away because Destroy only takes effect at the end of the frame, so
            // later null checks in this frame still treat it as gone.
            goStill = null;
        }
        if(GC_GameManager.goFullBody.activeSelf){
            GC_GameManager.goFullBody.SetActive(false);
        }
        // Refreshed last so that a lock set by case "4" already hides the footer.
        setFooterBtnOn();
        setFooterBtnParamOpt();
    }

    protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
    {
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitleBar.SetActive(true);
        // Concatenation picks the sprite, so "0" gives "stagetitle00".
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle0"+strStgTitleNum;
        yield return new WaitForSeconds(fInterval);
        GC_GameManager.goStgTitle.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(false);
        // The header comes back only when a nonzero challenge stage number is set.
        if(AppManager.instance.iChallengeStgNum != 0){
            GC_GameManager.goHeader.SetActive(true);
        }
        yield return new WaitForSeconds(2.0f);
        ctrlTalk(1,0,true,true);
    }

    protected override void setFooterBtnOn(){
        if(bEndFooterMenuLock){
            GC_GameManager.goFooter.SetActive(false);
        }else{
            GC_GameManager.goFooter.SetActive(true);
        }
        // Backgrounds 2–4 and 7–13 show goLeft and goRight, while 5, 6 and 14–16 hide them; any
        // other value, such as 1, matches no case and leaves both as they were.
        switch(iNowBg){
            case 2:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 3:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 4:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 5:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 6:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 7:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 8:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 9:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 10:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 11:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 12:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 13:
                GC_GameManager.goLeft.SetActive(true);
                GC_GameManager.goRight.SetActive(true);
                break;
            case 14:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 15:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
            case 16:
                GC_GameManager.goLeft.SetActive(false);
                GC_GameManager.goRight.SetActive(false);
                break;
        }
    }
}
