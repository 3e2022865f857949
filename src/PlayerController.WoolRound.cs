/*
 * Runs the character through washing, drying, harvesting and finishing wool. It moves the
 * character between spots in lstPosMap1 with DOTween, sets Animator bools on the player and on
 * listItems entries, and tracks stars and finished wool. Wash places the character at spot 21, and
 * WashEnd moves it to spot 11 five seconds later. drySheep starts the walk in railongcuu, whose
 * queued godryEnd either starts the drying timer or, once KEY_WOOL is "THUHOACHOK", harvests
 * through thuHoachDry. endMakeWool closes the round: it stores one more finished wool in
 * PlayerPrefs, clears the carried-item state and shows the OK panel with its stars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TextFx;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

public partial class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Runs after a delay of t seconds and closes a wool round; the shop later reads and sells the
    /// KEY_SOLENACTIVE count it raises.
    /// </summary>
    IEnumerator endMakeWool(float t)
    {
        yield return new WaitForSeconds(t);
        // countStar is static and shared with StarManager, whose Update lights listStar from it;
        // the cap keeps it within the three star slots.
        if (StarManager.countStar < 3)
        {
            StarManager.countStar++;
        }
        // Read, increment, write back; GetInt gives 0 for a missing key, so the first finished
        // wool stores 1.
        int soLen = PlayerPrefs.GetInt("KEY_SOLENACTIVE");
        soLen++;
        // Clearing KEY_WOOL makes later checks against "THUHOACHOK" fail until the key is set
        // again.
        KEY_WOOL = "";
        KEY_ITEM_FOLLOW_CHARACTER = "";


        PlayerPrefs.SetInt("KEY_SOLENACTIVE", soLen);
        PlayerPrefs.Save();

        listItems[13].gameObject.GetComponent<Animator>().SetBool("change", false);
        anim.SetBool("Idle_Nor", true);
        anim.SetBool("Idle_item", false);
        anim.SetBool("isWalkingNor", false);
        MyAdvertisement.ShowFullNormal();
        this.gameObject.GetComponent<StarManager>().pnOk.SetActive(true);

        // The win sound plays only when soundState is 1.
        if (soundState == 1)
        {
            auclip1 = (AudioClip)Resources.Load("Sound/won");
            audio1.clip = auclip1;
            audio1.Play();
        }

        // When CHECKHD is 0, the saved sheep count is reset to 3.
        if (PlayerPrefs.GetInt("CHECKHD") == 0)
        {
            PlayerPrefs.SetInt("KEY_SOCUU", 3);
            PlayerPrefs.Save();
        }

        // Each branch shows stars 0 to countStar-1 in the panel; countStar 2 lights the first two,
        // and 0 lights none.
        if (StarManager.countStar == 1)
        {
            this.gameObject.GetComponent<StarManager>().listStarinPnOK[0].SetActive(true);
        }
        if (StarManager.countStar ==2)
        {
            this.gameObject.GetComponent<StarManager>().listStarinPnOK[0].SetActive(true);
            this.gameObject.GetComponent<StarManager>().listStarinPnOK[1].SetActive(true);
        }
        if (StarManager.countStar == 3)
        {
            this.gameObject.GetComponent<StarManager>().listStarinPnOK[0].SetActive(true);
            this.gameObject.GetComponent<StarManager>().listStarinPnOK[1].SetActive(true);
            this.gameObject.GetComponent<StarManager>().listStarinPnOK[2].SetActive(true);
        }

    }
  

    /// <summary>
    /// Called from godryEnd once the wool is ready for harvest; stops the drying animations and
    /// sends listItems[8] back.
    /// </summary>
    public void thuHoachDry()
    {
        anim.SetBool("drywool", false);

        listItems[8].GetComponent<Animator>().SetBool("thuhoach", false);
        listItems[8].GetComponent<Animator>().SetBool("back", true);
        KEY_WOOL = "";
        // This step can raise the count only while it is below 2, so it gives at most the second
        // star; endMakeWool can give the third.
        if (StarManager.countStar < 2)
        {
            StarManager.countStar++;
        }
        this.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 15);

        // Runs only while listItems[12] is hidden. The loop checks the first three children of
        // listItems[9] and returns at the first one active in the hierarchy.
        if (listItems[12].gameObject.activeSelf == false)
        {
            listItems[12].gameObject.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                if (listItems[9].transform.GetChild(i).gameObject.activeInHierarchy == true)
                {
                    listItems[9].transform.GetChild(i).gameObject.SetActive(true);

                    return;
                }
            }
        }
    }
    /// <summary>
    /// Records the current spot with CheckPosChar before moving, hides listHD[16] if it is showing,
    /// and walks to spot 19 in one second.
    /// </summary>
    public void Detlua()
    {
        CheckPosChar();
        gameObject.GetComponent<StarManager>().mScriptChangeSound.PlayAudio();
        if (this.GetComponent<ControllerMap2>().listHD[16].activeInHierarchy == true)
        {
            this.GetComponent<ControllerMap2>().listHD[16].SetActive(false);
        }
        anim.SetBool("isWalkingNor", true);

        hoanThanhchang1(0.01f, 1.1f);
        Sequence s = DOTween.Sequence();
        // goChangeItem is inserted at 1 s, which is the moment the 1-second walk arrives.
        s.Append(transform.DOMove(lstPosMap1[19].position, 1.0f)).SetEase(Ease.Linear).InsertCallback(1f, goChangeItem);

    }

    /// <summary>
    /// After t seconds, starts the walk and picks an animation from KEY_WOOL: drying ("go") before
    /// harvest, or harvesting ("thuhoach") once it is "THUHOACHOK".
    /// </summary>
    IEnumerator drySheep(float t)
    {
        yield return new WaitForSeconds(t);
        railongcuu();
        if (KEY_WOOL != "THUHOACHOK")
        {
            anim.SetBool("drywool", true);
            anim.SetBool("Idle_Nor", false);

            listItems[8].GetComponent<Animator>().SetBool("go", true);
        }
        else
        {
            listItems[8].GetComponent<Animator>().SetBool("enddry", false);
            listItems[8].GetComponent<Animator>().SetBool("thuhoach", true);
            // Clearing endWash here is the counterpart of WashEnd setting it.
            endWash = false;
            anim.SetBool("drywool", true);
            anim.SetBool("Idle_Nor", false);
        }
    }
    /// <summary>
    /// Three 0.5 s legs through spots 16, 15 and 14 take 1.5 s; godryEnd is inserted at 2.5 s. UI
    /// clicks stay blocked until godryEnd restores them.
    /// </summary>
    public void railongcuu()
    {
        Sequence s = DOTween.Sequence();
        gameObject.GetComponent<StarManager>().mScriptChangeSound.PlayAudio();
        UIController.canClickUI = false;
        s.Append(transform.DOMove(lstPosMap1[16].position, 0.5f)).SetEase(Ease.Linear)
            .Append(transform.DOMove(lstPosMap1[15].position, 0.5f)).SetEase(Ease.Linear)
            .Append(transform.DOMove(lstPosMap1[14].position, 0.5f)).SetEase(Ease.Linear).InsertCallback(2.5f,godryEnd);
    }
    void godryEnd()
    {
        // Snaps to spot 13; the walk itself ended at spot 14 a second earlier.
        transform.position=lstPosMap1[13].transform.position;
        anim.SetBool("Idle_Nor", true);
        anim.SetBool("Idle_item", false);
        anim.SetBool("isWalkingNor", false);
        UIController.canClickUI = true;
        // Before harvest, stops drying and shows timeRotationDry; afterwards, harvests instead.
        if (KEY_WOOL !="THUHOACHOK")
        {
            anim.SetBool("drywool", false);
            anim.SetBool("drywoolNor", false);
            listItems[8].gameObject.GetComponent<Animator>().SetBool("go", false);
            listItems[8].gameObject.GetComponent<Animator>().SetBool("enddry", true);
            this.GetComponent<ControllerMap2>().timeRotationDry.SetActive(true);
        }
        else
        {
            thuHoachDry();
        }
        
    }
    /// <summary>
    /// Snaps to spot 21 and starts the fixed 5-second WashEnd; Idle_Nor is cleared so the wash
    /// animation can play.
    /// </summary>
    public void Wash()
    {
        anim.SetBool("wash", true);
        listItems[7].gameObject.GetComponent<Animator>().SetBool("Wash", true);
        transform.position = lstPosMap1[21].position;
        anim.SetBool("Idle_Nor", false);
        StartCoroutine(WashEnd());

    }
    /// <summary>
    /// After 5 s, marks the wash finished (endWash true, haveWool false), calls ControllerMap2.HD
    /// with the CHECKHD value and 11, and switches listItems[7] to its "endwool" state.
    /// </summary>
    IEnumerator WashEnd()
    {
        yield return new WaitForSeconds(5f);
        anim.SetBool("wash", false);
        endWash = true;
        haveWool = false;
        this.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 11);
        listItems[7].gameObject.GetComponent<Animator>().SetBool("Wash", false);

        listItems[7].gameObject.GetComponent<Animator>().SetBool("endwool", true);
        listItems[7].gameObject.GetComponent<Animator>().SetBool("change", false);
        listItems[7].gameObject.GetComponent<Animator>().SetBool("back", false);
        // Ends the wash by placing the character at spot 11.
        transform.position = lstPosMap1[11].position;
    }

    /// <summary>
    /// Vector3 == match (it allows a tiny tolerance); if several spots share a position the last
    /// index wins, and dem is left unchanged when none match.
    /// </summary>
    public void CheckPosChar()
    {
        for (int i = 0; i < lstPosMap1.Length; i++)
        {
            if (transform.position == lstPosMap1[i].position)
            {
                dem = i;
            }
        }
    }


}
