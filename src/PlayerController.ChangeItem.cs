/*
 * Applies the result of the interaction chosen by the static ItemManager.idItem, as part of
 * PlayerController. It first releases the two static click locks and clears the five activity
 * flags. It then switches on the id to re-enable or disable BoxCollider2D components on the
 * listItems and listCuu objects. Each branch also swaps the sprites on the character's first two
 * children, sets the carried-item string KEY_ITEM_FOLLOW_CHARACTER, sets Animator bools and
 * updates PlayerPrefs counters. That carried string is the main shared state. Item branches write
 * it; the listCuu branches compare it with a static key on the matching controller type and then
 * branch on that controller's checkDEm; bag and milk branches turn one value into another.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Every path assumes the serialized arrays are filled far enough: listItems up to index 13,
    /// listCuu up to index 5, lstItem up to index 11 and listChangeLongCuu up to index 4, or the
    /// indexing throws. It also assumes the character has at least two children with a
    /// SpriteRenderer and a ControllerMap2 on the same GameObject. Each listCuu entry needs its
    /// matching controller plus at least five children, because child 4 and child 1 are read.
    /// </summary>
    private void goChangeItem()
    {
        // Both static click locks are released before the switch so every branch starts unlocked.
        // The checkDEm 1 and 4 paths of the listCuu branches set them back to false later in the
        // same call, and that later write is the one that stays.
        ItemManager.canClick = true;
        UIController.canClickUI = true;
        // After this block all five flags are false whichever of them was set. The guard only
        // skips the writes when none were set; ids without a case below still get this reset.
        if (isLaynuoc || isGiaoSua || isPhucvuCuu || isLayItems || isTakeBag)
        {
            isLaynuoc = false;
            isGiaoSua = false;
            isPhucvuCuu = false;
            isLayItems = false;
            isTakeBag = false;
        }
        // Handled ids are 1 to 10, 12, 13, 14, 16, 18, 19, 20 and 21. Any other value, such as 0,
        // 11, 15 or 17, leaves the method after the locks and flags above have been reset.
        switch (ItemManager.idItem)
        {
            //=========================TAKE DRINK WATER================
            case 1:
                // Turns on every listItems collider except index 0. That is the object whose
                // Animator gets "change" set below, so it cannot be clicked again from this state.
                for (int i = 0; i < listItems.Length; i++)
                {
                    if (i != 0)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                // Every listCuu collider is re-enabled, so any of them can be served with the
                // value that is now carried.
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                // Both ControllerMap2 checks run here, after the colliders are set. The item
                // branches 1 and 5 to 10 and the listCuu branches all call them, while branches
                // 12, 13, 14, 16 and 18 do not.
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                // Both walking-related bools are cleared so the Animator does not stay in a
                // walking state after the character arrives.
                anim.SetBool("Idle_Nor", false);
                anim.SetBool("isWalkingNor", false);
                listItems[0].GetComponent<Animator>().SetBool("change", true);
                isLaynuoc = false;
                // Child 0 and child 1 always get the same sprite in the item branches. lstItem[0]
                // is the sprite that goes with the carried value "nuoc".
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                // "nuoc" is the value that the listCuu branches later compare with the static
                // KEY_ITEM fields.
                KEY_ITEM_FOLLOW_CHARACTER = "nuoc";

                // Passes the saved CHECKHD value with 6. Cases 5 to 9 pass the same pair, and case
                // 13 passes 12 instead.
                gameObject.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 6);
                // Sound plays only when soundState is exactly 1. The clip is loaded from Resources
                // on every call; a missing asset gives a null clip, while an asset of another type
                // makes the cast throw.
                if (soundState == 1)
                {
                    auclip1 = (AudioClip)Resources.Load("Sound/water");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                break;
            case 2:
                // When the saved CHECKHD value is 0, item and sheep colliders are not re-enabled
                // here. Sheep 0's collider is still switched off further down in that case.
                int checkHD = PlayerPrefs.GetInt("CHECKHD");
                if (checkHD != 0)
                {
                    // With a non-zero CHECKHD, every listItems collider is on and every listCuu
                    // collider except index 0, the one being served, is on.
                    for (int i = 0; i < listItems.Length; i++)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    for (int i = 0; i < listCuu.Length; i++)
                    {
                        if (i != 0)
                        {
                            listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                        }
                        else
                        {
                            listCuu[i].GetComponent<BoxCollider2D>().enabled = false;
                        }
                    }
                }

                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                if (checkHD == 0)
                {
                    listCuu[0].GetComponent<BoxCollider2D>().enabled = false;
                }
                // Serving only takes effect when CuuController.KEY_ITEM is set and equal to the
                // carried value. The null check comes first because KEY_ITEM is static and may be
                // unset. If the carried value is null while KEY_ITEM is not, Equals returns false
                // and the branch is skipped.
                if (CuuController.KEY_ITEM != null && CuuController.KEY_ITEM.Equals(KEY_ITEM_FOLLOW_CHARACTER))
                {
                    // Hides this object's mission marker as soon as the carried value matches,
                    // before the checkDEm branch runs.
                    listCuu[0].GetComponent<CuuController>().mission.SetActive(false);
                    // Unlike cases 3, 4, 19, 20 and 21, this branch reads checkDEm from the
                    // CuuController instance on listCuu[0], not from a static field. Values other
                    // than 0 to 5 fall through with no branch taken.
                    switch (listCuu[0].GetComponent<CuuController>().checkDEm)
                    {
                        // Only this branch writes checkDEm back. A value of 0 becomes 5, so the
                        // next matching serve of listCuu[0] takes the case 5 branch instead.
                        // Example: checkDEm 0, carried "nuoc" equal to KEY_ITEM gives child 4
                        // listChangeLongCuu[1], child 1 lstItem[0] and checkDEm 5.
                        case 0:
                            listCuu[0].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[1];
                            // The "eat" bool is set on this object's Animator. The feeding
                            // branches for checkDEm 0, 3 and 5 use it on every listCuu entry.
                            listCuu[0].GetComponent<Animator>().SetBool("eat", true);

                            ItemManager.canClick = true;
                            // In the feeding branches child 1 gets the lstItem sprite with the
                            // same index as checkDEm: 0 takes lstItem[0], 3 takes lstItem[3] and 5
                            // takes lstItem[5].
                            listCuu[0].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                            listCuu[0].GetComponent<CuuController>().checkDEm = 5;
                            break;
                        // checkDEm 1 locks both click flags again and turns off every listItems
                        // collider. This undoes the release at the top of the method for as long
                        // as the "vatsua" animation needs.
                        case 1:
                            UIController.canClickUI = false;
                            ItemManager.canClick = false;
                            for (int i = 0; i < listItems.Length; i++)
                            {
                                listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                            }
                            listCuu[0].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                            anim.SetBool("vatsua", true);

                            // This call with (0, -1f) runs inside the branch. The shared call
                            // after the switch then runs again with its own arguments, so both
                            // calls happen in this path.
                            hoanThanhchang1(0, -1f);
                            break;
                        case 3:
                            listCuu[0].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[3];
                            listCuu[0].GetComponent<Animator>().SetBool("eat", true);

                            ItemManager.canClick = true;
                            listCuu[0].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                            break;
                        // checkDEm 2 sets "sleep" and shows txtSleep. The click lock stays
                        // released from the top of the method.
                        case 2:
                            listCuu[0].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                            listCuu[0].GetComponent<Animator>().SetBool("sleep", true);

                            ItemManager.canClick = true;
                            listCuu[0].GetComponent<CuuController>().txtSleep.SetActive(true);
                            break;
                        // checkDEm 4 locks clicks, disables the listItems colliders and starts
                        // "cutwool" and "tialong". It then replaces the carried value with
                        // "chaulong", which case 12 reads when the bag is handled.
                        case 4:
                            UIController.canClickUI = false;
                            ItemManager.canClick = false;
                            for (int i = 0; i < listItems.Length; i++)
                            {
                                listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                            }
                            anim.SetBool("cutwool", true);
                            listCuu[0].GetComponent<Animator>().SetBool("tialong", true);
                            listCuu[0].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[1];
                            KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
                            break;
                        // For checkDEm 5 this branch leaves the child 4 sprite unchanged. In cases
                        // 3, 4, 19, 20 and 21 the same branch sets child 4 from listChangeLongCuu.
                        case 5:
                            listCuu[0].GetComponent<Animator>().SetBool("eat", true);

                            ItemManager.canClick = true;
                            listCuu[0].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                            break;
                    }

                    // Here runBackMission(8, 0) starts after the checkDEm branch has run. In cases
                    // 3, 4, 19, 20 and 21 it starts before the branch. StartCoroutine runs the
                    // routine at once up to its first yield, so that order decides which state it
                    // sees first.
                    StartCoroutine(runBackMission(8, 0));
                }
                // dem1 goes up on every case 2 call, whether or not the carried value matched.
                dem1++;

                // Hides ControllerMap2.listHD[6] only when it is active anywhere in the hierarchy.
                if (transform.gameObject.GetComponent<ControllerMap2>().listHD[6].activeInHierarchy)
                {
                    transform.gameObject.GetComponent<ControllerMap2>().listHD[6].SetActive(false);
                }
                // Runs on every case 2 call, after any branch-specific hoanThanhchang1 call above.
                hoanThanhchang1(0.005744648f, -1.32f);
                // Only isWalkingNor is cleared here. Case 2 does not touch Idle_Nor, while cases
                // 3, 4, 19, 20 and 21 clear it.
                anim.SetBool("isWalkingNor", false);
                isPhucvuCuu = false;
                if (soundState == 1)
                {
                    auclip1 = (AudioClip)Resources.Load("Sound/sheep");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                break;
            case 3:
                // Case 3 serves listCuu[1]. Every listItems collider is on, and every listCuu
                // collider except index 1 is on.
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    if (i != 1)
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                // The carried value is compared with the static Cuu2Controller.KEY_ITEM2; a null
                // key skips the serve entirely.
                if (Cuu2Controller.KEY_ITEM2 != null && Cuu2Controller.KEY_ITEM2.Equals(KEY_ITEM_FOLLOW_CHARACTER))
                {
                    listCuu[1].GetComponent<Cuu2Controller>().mission.SetActive(false);

                    // Index 1 tells runBackMission which listCuu entry to act on. Cases 4, 19, 20
                    // and 21 pass 2, 3, 4 and 5 the same way, all with 8 as the first argument.
                    StartCoroutine(runBackMission(8, 1));
                    // Here checkDEm is a static field on Cuu2Controller, so it is read without the
                    // listCuu[1] instance. No branch writes it back in this method.
                    switch (Cuu2Controller.checkDEm)
                    {
                        case 0:
                            listCuu[1].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                            // print only writes the root sprite of listCuu[1] to the Unity
                            // console. It changes no state.
                            print(listCuu[1].GetComponent<SpriteRenderer>().sprite);
                            listCuu[1].GetComponent<Animator>().SetBool("eat", true);

                            ItemManager.canClick = true;
                            listCuu[1].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                            break;
                        // As in case 2, checkDEm 1 locks clicks and disables item colliders. The
                        // (-1f, -1f) call here is followed by the shared call after the switch.
                        case 1:
                            UIController.canClickUI = false;
                            ItemManager.canClick = false;
                            for (int i = 0; i < listItems.Length; i++)
                            {
                                listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                            }
                            listCuu[1].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                            anim.SetBool("vatsua", true);

                            hoanThanhchang1(-1f, -1f);
                            break;
                        case 3:
                            listCuu[1].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[2];
                            listCuu[1].GetComponent<Animator>().SetBool("eat", true);

                            ItemManager.canClick = true;
                            listCuu[1].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                            break;
                        case 2:
                            listCuu[1].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[3];
                            listCuu[1].GetComponent<Animator>().SetBool("sleep", true);

                            listCuu[1].GetComponent<Cuu2Controller>().txtSleep.SetActive(true);
                            break;
                        // In this path the click locks are set before the item colliders are
                        // turned off. The carried value becomes "chaulong", as in the other
                        // listCuu branches.
                        case 4:
                            ItemManager.canClick = false;
                            UIController.canClickUI = false;
                            anim.SetBool("cutwool", true);
                            for (int i = 0; i < listItems.Length; i++)
                            {
                                listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                            }
                            listCuu[1].GetComponent<Animator>().SetBool("tialong", true);
                            listCuu[1].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[0];
                            KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
                            break;
                        case 5:
                            listCuu[1].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[1];
                            listCuu[1].GetComponent<Animator>().SetBool("eat", true);

                            ItemManager.canClick = true;
                            listCuu[1].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                            break;
                    }
                }
                // The character's sorting order is fixed at 5 after serving a sheep. Cases 2 and 21
                // do not set it.
                GetComponent<SpriteRenderer>().sortingOrder = 5;
                // The same arguments as in case 2 are passed to this shared call, which runs
                // whether or not the key matched.
                hoanThanhchang1(0.005744648f, -1.32f);
                anim.SetBool("Idle_Nor", false);
                anim.SetBool("isWalkingNor", false);
                isPhucvuCuu = false;
                if (soundState == 1)
                {
                    auclip1 = (AudioClip)Resources.Load("Sound/sheep");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                break;
            case 4:
                // Case 4 serves listCuu[2]. It enables every item collider and every listCuu
                // collider except index 2.
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    if (i != 2)
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();

                // The match check uses the static Cuu3Controller.KEY_ITEM3 and the static
                // Cuu3Controller.checkDEm.
                if (Cuu3Controller.KEY_ITEM3 != null && Cuu3Controller.KEY_ITEM3.Equals(KEY_ITEM_FOLLOW_CHARACTER))
                {
                    listCuu[2].GetComponent<Cuu3Controller>().mission.SetActive(false);
                    // On a match the collider of listCuu[2] is set off again explicitly, right
                    // after the mission marker is hidden.
                    listCuu[2].GetComponent<BoxCollider2D>().enabled = false;
                    StartCoroutine(runBackMission(8, 2));

                    switch (Cuu3Controller.checkDEm)
                    {
                        case 0:
                            listCuu[2].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[3];
                            ItemManager.canClick = true;
                            listCuu[2].GetComponent<Animator>().SetBool("eat", true);
                            listCuu[2].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                            break;
                        case 1:
                            UIController.canClickUI = false;
                            ItemManager.canClick = false;
                            listCuu[2].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                            anim.SetBool("vatsua", true);

                            // In this path the (-1f, -1f) call comes before the item colliders are
                            // switched off. The (1f, 1f) call after the switch runs later.
                            hoanThanhchang1(-1f, -1f);
                            for (int i = 0; i < listItems.Length; i++)
                            {
                                listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                            }
                            break;
                        case 3:
                            listCuu[2].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[1];
                            listCuu[2].GetComponent<Animator>().SetBool("eat", true);
                            ItemManager.canClick = true;

                            listCuu[2].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                            break;
                        case 2:
                            listCuu[2].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[2];
                            listCuu[2].GetComponent<Animator>().SetBool("sleep", true);
                            ItemManager.canClick = true;

                            listCuu[2].GetComponent<Cuu3Controller>().txtSleep.SetActive(true);
                            break;
                        case 4:
                            ItemManager.canClick = false;
                            UIController.canClickUI = false;
                            for (int i = 0; i < listItems.Length; i++)
                            {
                                listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                            }
                            anim.SetBool("cutwool", true);

                            listCuu[2].GetComponent<Animator>().SetBool("tialong", true);
                            listCuu[2].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[0];
                            KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
                            // checkDEm 4 here adds a call with (-0.22f, -0.18f). The shared (1f,
                            // 1f) call below still follows it.
                            hoanThanhchang1(-0.22f, -0.18f);
                            break;
                        case 5:
                            listCuu[2].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                            listCuu[2].GetComponent<Animator>().SetBool("eat", true);

                            ItemManager.canClick = true;
                            listCuu[2].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                            break;
                    }
                }
                GetComponent<SpriteRenderer>().sortingOrder = 5;
                // Runs on every case 4 call. On a checkDEm 1 or 4 match it is the second
                // hoanThanhchang1 call in the same frame.
                hoanThanhchang1(1f, 1f);
                anim.SetBool("Idle_Nor", false);
                anim.SetBool("isWalkingNor", false);
                isPhucvuCuu = false;
                if (soundState == 1)
                {
                    auclip1 = (AudioClip)Resources.Load("Sound/sheep");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                break;
            // Case 19 serves listCuu[3] with the same steps as case 4. The only difference is the
            // null check on Cuu4Controller.KEY_ITEM4, which is split from the comparison so both
            // keys can be printed.
            case 19:
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    if (i != 3)
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();

                if (Cuu4Controller.KEY_ITEM4 != null)
                {
                    // Logs both values before they are compared, including when the carried value
                    // is null.
                    print("KEY1: " + Cuu4Controller.KEY_ITEM4 + "KEY2: " + KEY_ITEM_FOLLOW_CHARACTER);
                    if (Cuu4Controller.KEY_ITEM4.Equals(KEY_ITEM_FOLLOW_CHARACTER))
                    {
                        print("abc");
                        listCuu[3].GetComponent<Cuu4Controller>().mission.SetActive(false);
                        // On a match the collider of listCuu[3] is set off again before
                        // runBackMission starts.
                        listCuu[3].GetComponent<BoxCollider2D>().enabled = false;
                        StartCoroutine(runBackMission(8, 3));

                        switch (Cuu4Controller.checkDEm)
                        {
                            case 0:
                                listCuu[3].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[3];
                                listCuu[3].GetComponent<Animator>().SetBool("eat", true);
                                ItemManager.canClick = true;
                                listCuu[3].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                                break;
                            case 1:
                                UIController.canClickUI = false;
                                ItemManager.canClick = false;
                                listCuu[3].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                                anim.SetBool("vatsua", true);

                                hoanThanhchang1(-1f, -1f);
                                for (int i = 0; i < listItems.Length; i++)
                                {
                                    listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                                }
                                break;
                            case 3:
                                listCuu[3].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[1];
                                listCuu[3].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                listCuu[3].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                                break;
                            case 2:
                                listCuu[3].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[2];
                                listCuu[3].GetComponent<Animator>().SetBool("sleep", true);
                                ItemManager.canClick = true;

                                listCuu[3].GetComponent<Cuu4Controller>().txtSleep.SetActive(true);
                                break;
                            case 4:
                                ItemManager.canClick = false;
                                UIController.canClickUI = false;
                                for (int i = 0; i < listItems.Length; i++)
                                {
                                    listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                                }
                                anim.SetBool("cutwool", true);

                                listCuu[3].GetComponent<Animator>().SetBool("tialong", true);
                                listCuu[3].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[0];
                                KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
                                // As in case 4, this extra call comes before the shared (1f, 1f)
                                // call after the switch.
                                hoanThanhchang1(-0.22f, -0.18f);
                                break;
                            case 5:
                                listCuu[3].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                                listCuu[3].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                listCuu[3].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                                break;
                        }
                    }
                }
                GetComponent<SpriteRenderer>().sortingOrder = 5;
                // Runs on every case 19 call, matched or not.
                hoanThanhchang1(1f, 1f);
                anim.SetBool("Idle_Nor", false);
                anim.SetBool("isWalkingNor", false);
                isPhucvuCuu = false;
                if (soundState == 1)
                {
                    auclip1 = (AudioClip)Resources.Load("Sound/sheep");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                break;
            // Case 20 serves listCuu[4]. The listCuu loop below sets every collider, index 4
            // included, so its result is what stays.
            case 20:
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                listCuu[4].GetComponent<BoxCollider2D>().enabled = false;
                for (int i = 0; i < listCuu.Length; i++)
                {
                    if (i != 4)
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();

                // Unlike cases 2 to 19, hoanThanhchang1 is called only inside this block. A
                // matching key calls it from the checkDEm branch, and a key that is set but
                // different calls it from the else. If Cuu5Controller.KEY_ITEM5 is null, it is not
                // called at all.
                if (Cuu5Controller.KEY_ITEM5 != null)
                {
                    if (Cuu5Controller.KEY_ITEM5.Equals(KEY_ITEM_FOLLOW_CHARACTER))
                    {
                        listCuu[4].GetComponent<Cuu5Controller>().mission.SetActive(false);
                        StartCoroutine(runBackMission(8, 4));
                        switch (Cuu5Controller.checkDEm)
                        {
                            case 0:
                                // checkDEm 0, 2, 3, 4 and 5 all pass (-0.09765958f, 1.1f). Only
                                // checkDEm 1 passes (1.668f, 0.39f).
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[4].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                                print(listCuu[4].GetComponent<SpriteRenderer>().sprite);
                                listCuu[4].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                listCuu[4].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                                break;
                            // checkDEm 1 locks both click flags and disables every listItems
                            // collider before starting "vatsua".
                            case 1:
                                UIController.canClickUI = false;
                                ItemManager.canClick = false;
                                for (int i = 0; i < listItems.Length; i++)
                                {
                                    listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                                }
                                listCuu[4].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                                anim.SetBool("vatsua", true);

                                hoanThanhchang1(1.668f, 0.39f);
                                break;
                            case 3:
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[4].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[2];
                                listCuu[4].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                listCuu[4].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                                break;
                            case 2:
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[4].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[3];
                                listCuu[4].GetComponent<Animator>().SetBool("sleep", true);

                                ItemManager.canClick = true;
                                listCuu[4].GetComponent<Cuu5Controller>().txtSleep.SetActive(true);
                                break;
                            case 4:
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                ItemManager.canClick = false;
                                UIController.canClickUI = false;
                                anim.SetBool("cutwool", true);
                                for (int i = 0; i < listItems.Length; i++)
                                {
                                    listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                                }
                                listCuu[4].GetComponent<Animator>().SetBool("tialong", true);
                                listCuu[4].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[0];
                                KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
                                break;
                            case 5:
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[4].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[1];
                                listCuu[4].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                listCuu[4].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                                break;
                        }
                    }
                    else
                    {
                        // A set but different key still gets the default call with (-0.09765958f,
                        // 1.1f). Nothing else about listCuu[4] changes.
                        hoanThanhchang1(-0.09765958f, 1.1f);
                    }
                }
                // Sorting order 5 is set on every case 20 call, including when KEY_ITEM5 is null.
                GetComponent<SpriteRenderer>().sortingOrder = 5;
                anim.SetBool("Idle_Nor", false);
                anim.SetBool("isWalkingNor", false);
                isPhucvuCuu = false;
                if (soundState == 1)
                {
                    auclip1 = (AudioClip)Resources.Load("Sound/sheep");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                break;
            // Case 21 serves listCuu[5] in the same way as case 20 but reads the static fields on
            // Cuu6Controller. It does not change the character's sorting order.
            case 21:
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                listCuu[5].GetComponent<BoxCollider2D>().enabled = false;
                for (int i = 0; i < listCuu.Length; i++)
                {
                    if (i != 5)
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                // As in case 20, hoanThanhchang1 runs only when Cuu6Controller.KEY_ITEM6 is
                // non-null. It runs either inside the checkDEm branch or in the else below.
                if (Cuu6Controller.KEY_ITEM6 != null)
                {
                    if (Cuu6Controller.KEY_ITEM6.Equals(KEY_ITEM_FOLLOW_CHARACTER))
                    {
                        listCuu[5].GetComponent<Cuu6Controller>().mission.SetActive(false);
                        StartCoroutine(runBackMission(8, 5));

                        switch (Cuu6Controller.checkDEm)
                        {
                            case 0:
                                listCuu[5].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                                print(listCuu[5].GetComponent<SpriteRenderer>().sprite);
                                listCuu[5].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                // In the feeding branches of case 21 the call comes after canClick
                                // is set, not before the sprite changes as in case 20.
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[5].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[0];
                                break;
                            case 1:
                                UIController.canClickUI = false;
                                ItemManager.canClick = false;
                                for (int i = 0; i < listItems.Length; i++)
                                {
                                    listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                                }
                                listCuu[5].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[4];
                                anim.SetBool("vatsua", true);
                                // checkDEm 1 uses (1.668f, 0.39f), the same pair as in case 20.
                                hoanThanhchang1(1.668f, 0.39f);
                                break;
                            case 3:
                                listCuu[5].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[2];
                                listCuu[5].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[5].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                                break;
                            case 2:
                                listCuu[5].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[3];
                                listCuu[5].GetComponent<Animator>().SetBool("sleep", true);

                                ItemManager.canClick = true;
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[5].GetComponent<Cuu6Controller>().txtSleep.SetActive(true);
                                break;
                            case 4:
                                ItemManager.canClick = false;
                                UIController.canClickUI = false;
                                anim.SetBool("cutwool", true);
                                for (int i = 0; i < listItems.Length; i++)
                                {
                                    listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                                }
                                listCuu[5].GetComponent<Animator>().SetBool("tialong", true);
                                listCuu[5].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[0];
                                // Sets the carried value to "chaulong" without calling
                                // hoanThanhchang1 in this branch.
                                KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
                                break;
                            case 5:
                                listCuu[5].transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = listChangeLongCuu[1];
                                listCuu[5].GetComponent<Animator>().SetBool("eat", true);

                                ItemManager.canClick = true;
                                hoanThanhchang1(-0.09765958f, 1.1f);
                                listCuu[5].transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                                break;
                        }
                    }
                    else
                    {
                        hoanThanhchang1(-0.09765958f, 1.1f);
                    }
                }
                anim.SetBool("Idle_Nor", false);
                anim.SetBool("isWalkingNor", false);
                isPhucvuCuu = false;
                if (soundState == 1)
                {
                    auclip1 = (AudioClip)Resources.Load("Sound/sheep");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                break;
            //=========================TAKE BINH RONG================
            case 5:
                // Cases 5 to 8 each disable one listItems collider and enable the rest. Case 5
                // disables index 1, 6 disables 2, 7 disables 3 and 8 disables 4. Case 9 disables
                // none.
                for (int i = 0; i < listItems.Length; i++)
                {
                    if (i != 1)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                // Cases 5 to 9 call hoanThanhchang1 with (-0.09765958f, 1.1f), the same pair as
                // the default call in cases 20 and 21.
                hoanThanhchang1(-0.09765958f, 1.1f);
                anim.SetBool("isWalkingNor", false);
                isLayItems = false;
                // The held sprite and the carried value are paired by branch: case 5 sets
                // lstItem[1] with "binhrong", 6 sets lstItem[2] with "binhsua", 7 sets lstItem[4]
                // with "keo", 8 sets lstItem[3] with "co" and 9 sets lstItem[5] with "thucan".
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[1];
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[1];
                KEY_ITEM_FOLLOW_CHARACTER = "binhrong";

                gameObject.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 6);
                break;
            //=========================TAKE BINH RONG================

            //=========================TAKE BINH SUA================
            case 6:
                // Case 6 turns off the collider of listItems[2] and enables every listCuu
                // collider.
                for (int i = 0; i < listItems.Length; i++)
                {
                    if (i != 2)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                hoanThanhchang1(-0.09765958f, 1.1f);
                anim.SetBool("isWalkingNor", false);
                isLayItems = false;
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[2];
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[2];
                // "binhsua" is the only carried value that case 10 turns into "batrong".
                KEY_ITEM_FOLLOW_CHARACTER = "binhsua";
                gameObject.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 6);
                break;
            case 7:
                // Case 7 turns off the collider of listItems[3] and turns on all other item
                // colliders.
                for (int i = 0; i < listItems.Length; i++)
                {
                    if (i != 3)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                hoanThanhchang1(-0.09765958f, 1.1f);
                anim.SetBool("isWalkingNor", false);
                isLayItems = false;
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[4];
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[4];
                KEY_ITEM_FOLLOW_CHARACTER = "keo";
                gameObject.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 6);
                break;
            case 8:
                for (int i = 0; i < listItems.Length; i++)
                {
                    if (i != 4)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    else
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = false;
                    }
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                // Case 8 calls HaveTuiLong before HaveChuaLong, the reverse of the other branches.
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                hoanThanhchang1(-0.09765958f, 1.1f);
                anim.SetBool("isWalkingNor", false);
                isLayItems = false;
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[3];
                KEY_ITEM_FOLLOW_CHARACTER = "co";
                gameObject.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 6);
                break;
            // Case 9 leaves every item and listCuu collider enabled, and only this branch calls HD
            // before the sprites change.
            case 9:
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                hoanThanhchang1(-0.09765958f, 1.1f);
                anim.SetBool("isWalkingNor", false);
                isLayItems = false;
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();
                gameObject.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 6);

                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[5];
                KEY_ITEM_FOLLOW_CHARACTER = "thucan";
                break;
            //=========================TAKE BINH BE NUOC=====================
            case 10:
                // Case 10 enables all item and listCuu colliders before handling the milk state.
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                // active milk EFF !
                if (haveMilk)
                {
                    // When haveMilk is set, activates the first inactive child of listItems[10]
                    // among its first twelve children. Example: children 0 to 2 active and child 3
                    // inactive gives child 3 active and KEY_SOSUAACTIVE raised by one. If all
                    // twelve are active, nothing changes and haveMilk stays true. listItems[10]
                    // needs at least twelve children, or GetChild throws.
                    for (int i = 0; i < 12; i++)
                    {
                        if (!listItems[10].transform.GetChild(i).gameObject.activeSelf)
                        {
                            listItems[10].transform.GetChild(i).gameObject.SetActive(true);

                            // The saved counter starts at 0 when the key is missing, so the first
                            // activation stores 1. It is saved at once and not only when the game
                            // exits.
                            int soSua = PlayerPrefs.GetInt("KEY_SOSUAACTIVE");
                            soSua += 1;
                            PlayerPrefs.SetInt("KEY_SOSUAACTIVE", soSua);
                            PlayerPrefs.Save();

                            // Clearing haveMilk before the break means one call activates at most
                            // one child.
                            haveMilk = false;
                            break;
                        }
                    }
                }
                transform.gameObject.GetComponent<ControllerMap2>().HaveChuaLong();
                transform.gameObject.GetComponent<ControllerMap2>().HaveTuiLong();

                // Unlike cases 5 to 9, case 10 does not change the held sprites unless the carried
                // value is "binhsua".
                hoanThanhchang1(0f, -1f);
                anim.SetBool("isWalkingNor", false);
                isGiaoSua = false;
                // Only "binhsua" is swapped for "batrong" with the lstItem[6] sprite. Any other
                // carried value, null included, is left as it is.
                if (KEY_ITEM_FOLLOW_CHARACTER == "binhsua")
                {
                    transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[6];
                    transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[6];
                    KEY_ITEM_FOLLOW_CHARACTER = "batrong";
                }


                break;
            //=========================TAKE BINH BE NUOC==================
            //=========================TAKE BAG LONG================
            case 12:
                // Case 12 enables all item and listCuu colliders and always clears haveChauLong,
                // whichever pass below runs.
                for (int i = 0; i < listItems.Length; i++)
                {
                    listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                for (int i = 0; i < listCuu.Length; i++)
                {
                    listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                }
                hoanThanhchang1(-1f, -1f);
                haveChauLong = false;
                // The local copy holds the count from before this call. The later decrement checks
                // this snapshot, not the live field.
                int soTuiLong = gameObject.GetComponent<ControllerMap2>().countTuiLong;

                // The first pass runs only when the carried value is not "chaulong" and the saved
                // count is not zero. It sets the carried value to "tuilong", so the second pass
                // below can run only when the value was "chaulong" on entry. At most one pass
                // takes effect per call.
                if (KEY_ITEM_FOLLOW_CHARACTER != "chaulong" && soTuiLong != 0)
                {
                    // listItems[6] needs at least sixteen children. Only active ones are checked,
                    // and the first match ends the loop.
                    for (int i = 0; i < 16; i++)
                    {
                        if (listItems[6].transform.GetChild(i).gameObject.activeInHierarchy)
                        {
                            // A child counts as filled when its sprite has the same name as
                            // lstItem[7]. The name is compared rather than the sprite reference. A
                            // child with no sprite makes .name throw.
                            if (listItems[6].transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite.name == lstItem[7].name)
                            {
                                // The matched child gets lstItem[11] and is hidden. From then on
                                // it does not count as filled, and neither pass checks it because
                                // it is inactive.
                                listItems[6].transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[11];
                                listItems[6].transform.GetChild(i).gameObject.SetActive(false);

                                if (soTuiLong > 0)
                                {
                                    gameObject.GetComponent<ControllerMap2>().countTuiLong--;
                                }
                                // The live count is written after the decrement. Example: count 3
                                // with one filled child gives 2 in SOTUILONG and then in SOTUI
                                // below.
                                PlayerPrefs.SetInt("SOTUILONG", gameObject.GetComponent<ControllerMap2>().countTuiLong);
                                PlayerPrefs.Save();
                                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[7];
                                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[7];
                                // Sets the held sprite to lstItem[7], the carried value to
                                // "tuilong" and KEY_WOOL to "HAVEWOOL". If no active child
                                // matches, none of these change and the count stays the same.
                                KEY_ITEM_FOLLOW_CHARACTER = "tuilong";
                                KEY_WOOL = "HAVEWOOL";
                                break;
                            }
                        }
                    }
                }
                // The second pass handles a carried "chaulong", which the checkDEm 4 listCuu
                // branches set. It looks for the first active child whose sprite name differs from
                // lstItem[7].
                if (KEY_ITEM_FOLLOW_CHARACTER == "chaulong")
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (listItems[6].transform.GetChild(i).gameObject.activeInHierarchy)
                        {
                            if (listItems[6].transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite.name != lstItem[7].name)
                            {
                                // The chosen child gets lstItem[7] so the first pass can match it
                                // later. The character then holds lstItem[6] with "batrong", and
                                // the count goes up by one. Example: count 2 with child 0 not
                                // filled gives child 0 filled and count 3.
                                listItems[6].transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[7];
                                KEY_ITEM_FOLLOW_CHARACTER = "batrong";
                                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[6];
                                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[6];
                                gameObject.GetComponent<ControllerMap2>().countTuiLong++;
                                PlayerPrefs.SetInt("SOTUILONG", gameObject.GetComponent<ControllerMap2>().countTuiLong);
                                PlayerPrefs.Save();
                                break;
                            }
                        }
                    }
                }
                // SOTUI is written with the same count as SOTUILONG on every case 12 call,
                // including calls where neither pass changed anything.
                PlayerPrefs.SetInt("SOTUI", gameObject.GetComponent<ControllerMap2>().countTuiLong);
                PlayerPrefs.Save();
                anim.SetBool("Idle_Nor", false);
                anim.SetBool("isWalkingNor", false);
                // This is the only branch that writes isTakeBag here, and it was already cleared
                // at the top of the method.
                isTakeBag = false;
                break;
            //=========================TAKE BAG LONG==================
            //=========================TAKE BUC LONG XANH ================
            case 13:
                // Case 13 turns the colliders back on only when the saved CHECKHD is non-zero.
                // Otherwise they keep whatever state they had before this call.
                if (PlayerPrefs.GetInt("CHECKHD") != 0)
                {
                    for (int i = 0; i < listItems.Length; i++)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    for (int i = 0; i < listCuu.Length; i++)
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                }


                // haveWool is set to true here when the check leaves a non-zero THUNGCANHBE saved.
                transform.gameObject.GetComponent<ControllerMap2>().checkThungCanhBeNuoc();
                if (PlayerPrefs.GetInt("THUNGCANHBE") != 0)
                {
                    haveWool = true;
                }
                // Both held sprites become lstItem[7] on every case 13 call, but the carried value
                // is not changed here.
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[7];
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = lstItem[7];
                hoanThanhchang1(1f, 1f);
                // Which walking bool is cleared depends on the carried value: "tuilong" clears
                // isWalkingNor, and any other value clears walkingnormal.
                if (KEY_ITEM_FOLLOW_CHARACTER == "tuilong")
                {
                    anim.SetBool("isWalkingNor", false);
                }
                else
                {
                    anim.SetBool("walkingnormal", false);
                }
                // Unlike the item branches, this call passes 12 instead of 6 along with the saved
                // CHECKHD value.
                gameObject.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 12);
                // listItems[7] gets its "change" bool set to true on every case 13 call.
                listItems[7].GetComponent<Animator>().SetBool("change", true);
                break;
            //=========================TAKE BUC LONG XANH ====================
            //=========================PHOI SAY LONG  ========================
            case 14:
                // Case 14 applies the same CHECKHD guard as case 13 before turning the colliders
                // back on.
                if (PlayerPrefs.GetInt("CHECKHD") != 0)
                {
                    for (int i = 0; i < listItems.Length; i++)
                    {
                        listItems[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                    for (int i = 0; i < listCuu.Length; i++)
                    {
                        listCuu[i].GetComponent<BoxCollider2D>().enabled = true;
                    }
                }

                hoanThanhchang1(1f, -1f);
                anim.SetBool("isWalkingNor", false);
                anim.SetBool("walkingnormal", false);
                // drySheep(0.5f) starts as a coroutine, so its code runs up to its first yield
                // before this method returns.
                StartCoroutine(drySheep(0.5f));

                break;
            //=========================PHOI SAY LONG ==========================
            //=========================LAM CHA SLY ========================
            case 16:
                // Case 16 sets Idle_Nor to true instead of clearing it, and leaves every collider
                // and the carried value as they were.
                anim.SetBool("isWalkingNor", false);
                anim.SetBool("Idle_Nor", true);
                anim.SetBool("Idle_item", false);
                hoanThanhchang1(-0.24f, 1.1f);
                listItems[13].GetComponent<Animator>().SetBool("change", true);
                // endMakeWool(4) is started right after listItems[13] gets its "change" bool. Its
                // first segment runs before the method returns.
                StartCoroutine(endMakeWool(4));

                break;
            //=========================LAM CHA SLY ==========================
            //==========================BỎ LỎ ĐỰNG TAY =
            case 18:
                // Case 18 only sets Animator state and calls hoanThanhchang1. Colliders, sprites
                // and the carried value keep their earlier state.
                hoanThanhchang1(1, -1f);
                anim.SetBool("isWalkingNor", false);
                anim.SetBool("Idle_item", false);
                anim.SetBool("walkingnormal", false);

                anim.SetBool("Idle_Nor", true);
                break;
        }
    }
}
