/*
 * Runs stage 1: registers three BGM and five sound-effect clips, sets up background 1, loads the
 * CSV data and plays a timed title intro that switches to "bgm_main" and opens talk 1. Talk
 * endings drive scripted steps through setEndTalkOption: "2", "3" and "4" lock the footer and
 * start coroutines that reveal background or effect objects and then open talks 3, 4 and 5. "5"
 * removes the effect and opens talk 6, and "7" goes to the result. Tapping named background spots
 * opens talks 2 and 8–12, and combining item1 with item2 yields item3.
 */
using UnityEngine;
using System.Collections;
using MyLib;

public class Stg1 : StgBase {

    public Stg1(){}

    protected override void AwakeStg(){
    }

    protected override void StartStg(){
        AudioManager.instance._SetData("bgm_danger", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("bgm_main", enumSoundType.BGM, false, 0.6f, true);
        AudioManager.instance._SetData("bgm_shikou", enumSoundType.BGM, false, 1.0f, true);
        AudioManager.instance._SetData("chain", enumSoundType.SE, false, 1.0f, false);
        AudioManager.instance._SetData("ashi", enumSoundType.SE, false, 1.0f, false);
        AudioManager.instance._SetData("kagi", enumSoundType.SE, false, 1.0f, false);
        AudioManager.instance._SetData("tobira", enumSoundType.SE, false, 1.0f, false);
        AudioManager.instance._SetData("naguru", enumSoundType.SE, false, 1.0f, false);
        
        // Set before the background setup calls; value 1 matches no case in setFooterBtnOn, so
        // goLeft and goRight keep whatever state they had.
        iNowBg = 1;
        setObjBaseBg1();
        setObjOpteBg1();
        GC_GameManager.goHeader.SetActive(false);

        setCsvData();

        StartCoroutine("scFirstAction");
    }

    IEnumerator scFirstAction(){
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(scShowTitle(3.0f, "1"));
    }

    protected override void closePopUpOpt(){
        ctrlTalk(1,0,true,true);
    }

    protected override void setObjOpteBg1(){
    }

    protected override void setEndTalkOption(string[] strArrArg){
        StartCoroutine("scAutoFadeMoveTalk", strArrArg);
        switch (strArrArg[0].ToString()){
            case "2":
                bEndFooterMenuLock = true;
                StartCoroutine("scKansyuChange");
                break;
            case "3":
                bEndFooterMenuLock = true;
                StartCoroutine("scGohanWaterPut");
                // A coroutine runs up to its first yield as soon as it is started, so gokan and
                // water are already active when kansyu is hidden here.
                if(goBg.transform.Find("kansyu").gameObject.activeSelf){
                    goBg.transform.Find("kansyu").gameObject.SetActive(false);
                }
                break;
            case "4":
                bEndFooterMenuLock = true;
                StartCoroutine("scBloodEffect");
                break;
            case "5":
                // The blood effect is destroyed and the field nulled before talk 6, so later null
                // checks do not see a destroyed object.
                Destroy(goEffect);
                goEffect = null;
                bEndFooterMenuLock = true;
                ctrlTalk(6, 0, true,true);
                break;
            case "7": //clear
                bEndFooterMenuLock = true;
                StartCoroutine("scGoToResult");
                break;
        }
        if(goStill != null){
            Destroy(goStill);
            goStill = null;
        }
        if(GC_GameManager.goFullBody.activeSelf){
            GC_GameManager.goFullBody.SetActive(false);
        }
        setFooterBtnOn();
        setFooterBtnParamOpt();

        // Runs after setFooterBtnOn so the mask follows the same lock state the footer just used.
        setMaskOn();
    }

    void setMaskOn(){
        // The mask is hidden only while the footer is unlocked; when locked it is left unchanged.
        if(!bEndFooterMenuLock){
            GC_GameManager.goMask.SetActive(false);
        }
    }

    IEnumerator scBloodEffect(){
        // goEffect is passed by ref and its children are looked up afterwards, so this relies on
        // the call leaving an object there. "hinsi" appears at 0.5 s, "bloodEffect" at 2.0 s, then
        // talk 5 opens.
        setBottomObj("Effect/bloodEffect", ref goEffect);
        yield return new WaitForSeconds(0.5f);
        goEffect.transform.Find("hinsi").gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        goEffect.transform.Find("bloodEffect").gameObject.SetActive(true);
        ctrlTalk(5,0,true,true);
    }

    IEnumerator scGohanWaterPut(){
        goBg.transform.Find("gokan").gameObject.SetActive(true);
        goBg.transform.Find("water").gameObject.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        ctrlTalk(4,0,true,true);
    }

    IEnumerator scKansyuChange(){
        goBg.transform.Find("kansyu").gameObject.SetActive(true);
        // Enabling the TweenColor component starts its colour tween on kansyu; talk 3 opens 2
        // seconds later.
        goBg.transform.Find("kansyu").gameObject.GetComponent<TweenColor>().enabled = true;
        yield return new WaitForSeconds(2.0f);
        ctrlTalk(3,0,true,true);
    }

    protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
    {
        // Unlike stage 0, this plays a subtitle sound and switches music after the title, and the
        // native ad is shown only when bkakinNoAd is false.
        AudioManager.instance._Play("subtitle");
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitleBar.SetActive(true);
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle0"+strStgTitleNum;
        yield return new WaitForSeconds(fInterval);
        GC_GameManager.goStgTitle.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(false);
        yield return new WaitForSeconds(2.0f);
        setBGM("bgm_main");
        if(!AppManager.instance.bkakinNoAd){
            GC_GameManager.goNativeAd.SetActive(true);
        }
        if(AppManager.instance.iChallengeStgNum != 0){
            GC_GameManager.goHeader.SetActive(true);
        }
        ctrlTalk(1,0,true,true);
        yield break;
    }

    protected override void setNextTalkOpt(string[] strArrArgs){
        // Only the pair whose second value is "6" and first value is "3" has an effect, hiding
        // kansyu; all other pairs do nothing.
        switch (strArrArgs[1].ToString()){
            case "6":
                if(strArrArgs[0] == "3"){
                    goBg.transform.Find("kansyu").gameObject.SetActive(false);
                }
                break;
        }
    }

    protected override void setBgCollider(string[] strArrArgs){
        // Each named spot plays the button sound and opens its own talk; unknown names open
        // nothing.
        switch (strArrArgs[0].ToString()){
            case "tetugousi":
                AudioManager.instance._Play("button");
                ctrlTalk(2,0,true,true);
                break;
            case "bed":
                AudioManager.instance._Play("button");
                ctrlTalk(8,0,true,true);
                break;
            case "kagami":
                AudioManager.instance._Play("button");
                ctrlTalk(9,0,true ,true);
                break;
            case "mado":
                AudioManager.instance._Play("button");
                ctrlTalk(10,0,true,true);
                break;
            case "benki":
                AudioManager.instance._Play("button");
                ctrlTalk(11,0,true,true);
                break;
            case "moufu":
                AudioManager.instance._Play("button");
                ctrlTalk(12,0,true,true);
                break;
        }
        // Runs for every name, matched or not, so any active item selection is dropped after a
        // background tap.
        if(GC_GameManager.bItemSelect){resetItemUse();}
    }

    protected override void setItemTalkCommon(string strItemName){
        switch(strItemName){
            case "item1":
                ctrlTalk(20, 0, false, true);
                break;
            case "item2":
                ctrlTalk(21, 0, false, true);
                break;
            case "item3":
                // setItemGousei calls this before setting bItem3Get, so the first view after
                // combining sets the tap sprite and opens talk 24; later views open talk 25.
                if(!bItem3Get){
                    GC_GameManager.goTap.GetComponent<UISprite>().spriteName = "tap";    
                    ctrlTalk(24, 0, true, true);
                }else{
                    ctrlTalk(25, 0, false, true);
                }
                break;
            case "item10":
                ctrlTalk(22, 0, false, true);
                break;
            case "item12":
                ctrlTalk(23, 0, false, true);
                break;
        }
    }

    protected override void setFooterBtnOn(){
        if(bEndFooterMenuLock){
            GC_GameManager.goFooter.SetActive(false);
        }else{
            GC_GameManager.goFooter.SetActive(true);
        }
        // Same background-to-button mapping as stage 0: 2–4 and 7–13 show the buttons, 5, 6 and
        // 14–16 hide them, and other values leave them unchanged.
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

    protected override void setItemGousei(string[] strArrArgs)
    {
        // Without a selected item nothing changes, and the "select" object stays as it is.
        if(strSelectItemName == null || strSelectItemName == string.Empty){
            return;
        }
        // GameObject.Find only returns active objects, so an active object named "select" is
        // expected here.
        GameObject.Find("select").SetActive(false);
        // strSelectItemName holds the bare number of the held item and strArrArgs[0] the target.
        // Holding "2" on item1 or holding "1" on item2 both add item3, remove item1 and item2, and
        // rebuild the item box; any other pairing changes nothing.
        switch ("item"+ strArrArgs[0].ToString())
        {
            case "item1": 
                if(strSelectItemName == "2"){
                    MyMethod.setDestroyTag("ItemIcon");
                    Destroy(GameObject.Find("ZmItem_item1(Clone)"));
                    listStrItem.Add("item3");
                    listStrItem.Remove("item1");
                    listStrItem.Remove("item2");
                    setItemBox();
                    GC_GameManager.bZmItemSelect = false;
                    GC_ItemManager.setZmItem("item3");
                    setItemTalkCommon("item3");
                    bItem3Get = true;
                }
                break;
            case "item2":
                if(strSelectItemName == "1"){
                    MyMethod.setDestroyTag("ItemIcon");
                    Destroy(GameObject.Find("ZmItem_item2(Clone)"));
                    listStrItem.Add("item3");
                    listStrItem.Remove("item1");
                    listStrItem.Remove("item2");
                    setItemBox();
                    GC_GameManager.bZmItemSelect = false;
                    GC_ItemManager.setZmItem("item3");
                    setItemTalkCommon("item3");
                    bItem3Get = true;
                }
                break;
        }
        // Cleared on every path past the early return, even when no combination matched.
        strSelectItemName = string.Empty;
    }

    IEnumerator scTimeLagTalk(){
        // goAllNotActive is switched on for the 1-second delay, and this coroutine does not switch
        // it off again before talk 56.
        GC_GameManager.goAllNotActive.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        ctrlTalk(56,0,true,true);
    }

    void debugTalk(string[] strArrArgs){
        // Removes the "debugBtn" object, then maps "1" to "5" onto talks 1, 6, 11, 16 and 19; any
        // other value only removes the button.
        Destroy(GameObject.Find("debugBtn"));
        switch (strArrArgs[0])
        {
            case "1":
                ctrlTalk(1,0,true,true);
                break;
            case "2":
                ctrlTalk(6,0,true,true);
                break;
            case "3":
                ctrlTalk(11,0,true,true);
                break;
            case "4":
                ctrlTalk(16,0,true,true);
                break;
            case "5":
                ctrlTalk(19,0,true,true);
                break;
            default:
                break;
        }
    }
}
