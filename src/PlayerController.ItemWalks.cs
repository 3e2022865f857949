/*
 * Walks the character's transform along fixed routes through the lstPosMap1 waypoints using
 * DOTween sequences, and calls goChangeItem when a route ends. LayNuoc always finishes at waypoint
 * 2, GiaoSuaAndCuu at waypoint 8 and GiveItemInHouse at waypoint 0; the field dem chooses the
 * route that leads there. Each leg is a DOMove appended to one sequence. InsertCallback places
 * hoanThanhchang1 calls at absolute sequence times, so the animator's direction parameters change
 * between legs. All three walk methods lock UI and item clicks before the walk starts, while
 * backmiss is a separate delayed step that re-offers a mission on one entry of listCuu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Builds a route ending at lstPosMap1[2] for the current dem. If dem matches no case, the
    /// sound still plays and both click flags are still cleared, but the sequence stays empty and
    /// no goChangeItem is scheduled.
    /// </summary>
    public void LayNuoc()
    {
        // Cleared before any route is chosen, so it is off even when dem matches no case below.
        anim.SetBool("Idle_Nor", false);
        // Only this method and GiveItemInHouse call HaveMilkinFollow; GiaoSuaAndCuu does not. If
        // ControllerMap2 is absent from this GameObject, GetComponent returns null and this line
        // throws.
        gameObject.GetComponent<ControllerMap2>().HaveMilkinFollow();
        // CheckPosChar runs before the switch reads dem.
        CheckPosChar();
        // The flag is static, so the lock applies to every reader of UIController.canClickUI, not
        // only to this character.
        UIController.canClickUI = false;

        // When dem is 24 the current sorting order is left unchanged; every other dem sets it to
        // 4. The other two walk methods set 4 for every dem.
        if (dem != 24)
        {
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
        }

        // The sound plays for every dem, including values with no matching case.
        gameObject.GetComponent<StarManager>().mScriptChangeSound.PlayAudio();

        // A new sequence is built on each call and is not kept in a field. DOTween's default
        // auto-play and auto-kill start it on a later update and remove it when it finishes.
        Sequence mSequenceShare = DOTween.Sequence();

        // Append returns the sequence itself, so SetEase(Ease.Linear) sets the ease of the whole
        // timeline and keeps sequence time equal to elapsed time; each DOMove leg keeps DOTween's
        // default ease. InsertCallback times are absolute from the sequence start, not relative to
        // the leg just appended.
        switch (dem)
        {
            case 0:
                // Sets the starting direction (0, -1) before the first leg; the callbacks switch
                // it as legs end.
                hoanThanhchang1(0, -1);

                // The leg to waypoint 1 runs from 0 to 1s. The callback at 1s turns to (1, 1) for
                // the second leg, which runs from 1 to 2s and ends with goChangeItem at 2s.
                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(1, 1);
                    }
                     );

                mSequenceShare.Append(transform.DOMove(lstPosMap1[2].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 4:
                // A single 3s leg goes straight to waypoint 2, with goChangeItem inserted at 3s
                // when it arrives.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[2].position, 3f)).SetEase(Ease.Linear).InsertCallback(3,
                    () =>
                    {
                        goChangeItem();
                    }
                     );

                break;
            case 7:
                hoanThanhchang1(1, 1);

                // The legs last 0.7s, 0.7s and 2s, so they end at 0.7s, 1.4s and 3.4s. The
                // direction callbacks at 1s and 2s fall inside the second and third legs, and
                // goChangeItem at 4s comes 0.6s after arrival.
                mSequenceShare.Append(transform.DOMove(lstPosMap1[5].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(0.01f, 1.1f);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[3].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        hoanThanhchang1(1, 1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[2].position, 2f)).SetEase(Ease.Linear).InsertCallback(4,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 6:

                // The legs take 1s and 2s, with callbacks at 1s and 2.5s before the
                // PrependInterval at the end of this case shifts them.
                hoanThanhchang1(.01f, 1.1f);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[3].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(1, 1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[2].position, 2f)).SetEase(Ease.Linear).InsertCallback(2.5f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                // PrependInterval adds 0.2s at the start and pushes everything already in the
                // sequence, callbacks included, later by that much. The legs then end at 1.2s and
                // 3.2s, and the callbacks fire at 1.2s and 2.7s.
                mSequenceShare.PrependInterval(.2f);
                break;
            case 8:
                // Both legs take 1.2s and end at 1.2s and 2.4s, while the callbacks sit at 1s and
                // 2s. Case 22 builds the same route.
                hoanThanhchang1(0.01f, 1.1f);
                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[1].position, 1.2f)).SetEase(Ease.Linear).InsertCallback(1,
                         () =>
                         {
                             hoanThanhchang1(1, 1);
                         }
                     );
                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[2].position, 1.2f)).SetEase(Ease.Linear).InsertCallback(2,
                        () => { goChangeItem(); });
                break;
            case 2:
                // There is no direction change here. A 0.1s move to waypoint 2 is followed by
                // goChangeItem at 2s, so the timeline runs on past the move to reach the callback.
                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[2].position, 0.1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () => { goChangeItem(); });
                break;
            case 22:

                hoanThanhchang1(.01f, 1.1f);

                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[1].position, 1.2f)).SetEase(Ease.Linear).InsertCallback(1,
                         () =>
                         {
                             hoanThanhchang1(1, 1);
                         }
                     );
                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[2].position, 1.2f)).SetEase(Ease.Linear).InsertCallback(2,
                        () => { goChangeItem(); });
                break;
            case 23:
                // Same shape as case 4: one 3s leg with goChangeItem at 3s.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[2].position, 3f)).SetEase(Ease.Linear).InsertCallback(3,
                         () => { goChangeItem(); }
                     );
                break;
            // This route goes 0, then 1, then 2, 1s per leg, with callbacks at 1s, 2s and 3s,
            // each at the end of a leg.
            case 24:

                // This is the only case in this method whose first leg heads to waypoint 0 before
                // going on.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[0].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                         () =>
                         {
                             hoanThanhchang1(0, -1);
                         }
                     );

                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                        () =>
                        {
                            hoanThanhchang1(1, 1);
                        }     );

                mSequenceShare.Append(transform.DOMove(lstPosMap1[2].position, 1f)).SetEase(Ease.Linear).InsertCallback(3,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
        }


        // Set for every dem right after the sequence is built. The sequence starts playing on a
        // later update, so this runs before any leg moves.
        ItemManager.canClick = false;
    }

    /// <summary>
    /// Builds a route ending at lstPosMap1[8], so lstPosMap1 needs at least nine entries. The setup
    /// matches LayNuoc, except that there is no HaveMilkinFollow call and sortingOrder is set to 4
    /// for every dem.
    /// </summary>
    public void GiaoSuaAndCuu()
    {
        CheckPosChar();
        anim.SetBool("Idle_Nor", false);
        UIController.canClickUI = false;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
        gameObject.GetComponent<StarManager>().mScriptChangeSound.PlayAudio();
        Sequence mSequenceShare = DOTween.Sequence();
        switch (dem)
        {

            case 0:
                // One 2s leg, with goChangeItem at 2s when it arrives.
                hoanThanhchang1(0, -1);

                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[8].position, 2f)).SetEase(Ease.Linear).InsertCallback(2,
                    () => { goChangeItem(); });
                break;

            case 2:
                // The legs of 1s and 1.3s end at 1s and 2.3s; goChangeItem at 2.2s fires 0.1s
                // before arrival at waypoint 8.
                hoanThanhchang1(-1, -1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {

                        hoanThanhchang1(0, -1);

                    });

                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 1.3f)).SetEase(Ease.Linear).InsertCallback(2.2f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 4:
                // The legs of 1.5s and 1s end at 1.5s and 2.5s. The direction change at 1s and
                // goChangeItem at 2.3s both come before their legs end. Case 23 repeats this route
                // exactly.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1, () =>
                {
                    hoanThanhchang1(0, -1);
                }
                     );

                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 1f)).SetEase(Ease.Linear).InsertCallback(2.3f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );

                break;
            case 6:

                // Three 1s legs run through waypoints 3, 1 and 8, with callbacks at 1s, 2s and 3s
                // matching each leg end.
                hoanThanhchang1(0.01f, 1.1f);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[3].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(1, 1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        hoanThanhchang1(0, -1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 1f)).SetEase(Ease.Linear).InsertCallback(3,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 7:
                // The legs of 1s, 1s, 1s and 1.5s end at 1s, 2s, 3s and 4.5s; goChangeItem at 4.3s
                // comes 0.2s before the last leg ends.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[5].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(0.01f, 1.1f);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[3].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        hoanThanhchang1(1, 1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(3,
                    () =>
                    {
                        hoanThanhchang1(0, -1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(4.3f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 8:
                // There is no hoanThanhchang1 call, so the animator keeps its previous input_x,
                // input_y and walking flags during this 0.1s move.
                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 0.1f)).SetEase(Ease.Linear).InsertCallback(0.1f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 22:
                // Direction (-1, -1) is set once and kept for the whole single leg.
                hoanThanhchang1(-1, -1);

                // The move takes 1s and goChangeItem is inserted at 1s, when the character arrives.
                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 23:
                hoanThanhchang1(1, 1);
                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(0, -1);
                    }
                     );

                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 1f)).SetEase(Ease.Linear).InsertCallback(2.3f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );

                break;
            case 24:
                // The legs of 1s and 2s end at 1s and 3s, matching the callbacks at 1s and 3s.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[0].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                        () =>
                        {
                            hoanThanhchang1(0, -1);
                        });

                mSequenceShare.Append(transform.DOMove(lstPosMap1[8].position, 2f)).SetEase(Ease.Linear).InsertCallback(3,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
        }

        ItemManager.canClick = false;
    }

    /// <summary>
    /// Builds a route ending at lstPosMap1[0]. The setup matches LayNuoc, except that sortingOrder
    /// is set to 4 for every dem.
    /// </summary>
    public void GiveItemInHouse()
    {
        CheckPosChar();
        anim.SetBool("Idle_Nor", false);
        gameObject.GetComponent<ControllerMap2>().HaveMilkinFollow();
        UIController.canClickUI = false;

        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
        gameObject.GetComponent<StarManager>().mScriptChangeSound.PlayAudio();
        Sequence mSequenceShare = DOTween.Sequence();
        switch (dem)
        {
            case 2:
                // The legs end at 1s and 2s, and the callbacks match them. The PrependInterval
                // below then shifts all of them by 0.2s, to 1.2s and 2.2s.
                hoanThanhchang1(-1, -1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(.01f, 1.1f);
                    }
                     );

                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                mSequenceShare.PrependInterval(.2f);
                break;
            case 8:
                // One 1.5s leg, with goChangeItem inserted at 1.3s, 0.2s before arrival. Case 22
                // builds the same route.
                hoanThanhchang1(0.01f, 1.1f);
                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1.3f,
                    () => { goChangeItem(); }
                    );
                break;
            case 6:

                // The legs of 1s, 1s and 1.2s end at 1s, 2s and 3.2s, and the callbacks are placed
                // at exactly those times.
                hoanThanhchang1(0.01f, 1.1f);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[3].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(1, 1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        hoanThanhchang1(0.01f, 1.1f);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, 1.2f)).SetEase(Ease.Linear).InsertCallback(3.2f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 7:
                // Four legs of 0.6s, 0.6s, 0.8s and 0.8s end at 0.6s, 1.2s, 2s and 2.8s, and each
                // callback sits on one of those ends.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[5].position, .6f)).SetEase(Ease.Linear).InsertCallback(.6f,
                    () =>
                    {
                        hoanThanhchang1(0.01f, 1.1f);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[3].position, .6f)).SetEase(Ease.Linear).InsertCallback(1.2f,
                    () =>
                    {
                        hoanThanhchang1(1, 1);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, .8f)).SetEase(Ease.Linear).InsertCallback(2f,
                    () =>
                    {
                        hoanThanhchang1(0.01f, 1.1f);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, .8f)).SetEase(Ease.Linear).InsertCallback(2.8f,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 4:
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(0.01f, 1.1f);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 0:
                // A 0.1s move to waypoint 0, with goChangeItem at 0.1s and no direction change.
                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, 0.1f)).SetEase(Ease.Linear).InsertCallback(0.1f,
                     () =>
                     {
                         goChangeItem();
                     }
                     );
                break;
            case 22:
                hoanThanhchang1(0.01f, 1.1f);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1.3f,
                    () => { goChangeItem(); }
                    );
                break;
            case 23:
                // Same route and timings as case 4.
                hoanThanhchang1(1, 1);

                mSequenceShare.Append(transform.DOMove(lstPosMap1[1].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                    () =>
                    {
                        hoanThanhchang1(0.01f, 1.1f);
                    }
                     );
                mSequenceShare.Append(transform.DOMove(lstPosMap1[0].position, 1f)).SetEase(Ease.Linear).InsertCallback(2,
                    () =>
                    {
                        goChangeItem();
                    }
                     );
                break;
            case 24:
                // goChangeItem is passed as a method group rather than a lambda. Both forms
                // produce a callback that calls it once at 1s, when the single leg arrives.
                hoanThanhchang1(1, 1);
                mSequenceShare.Append(
                    transform.DOMove(lstPosMap1[0].position, 1f)).SetEase(Ease.Linear).InsertCallback(1,
                         goChangeItem);

                break;
        }

        ItemManager.canClick = false;
    }

    /// <summary>
    /// Sets the animator's input_x and input_y floats to (x, y) and picks the walking bool for the
    /// current map. If UIController.inMap1 and inMap2 are both true, both branches run; if neither
    /// is, only the two floats change.
    /// </summary>
    public void hoanThanhchang1(float x, float y)
    {
        anim.SetFloat("input_x", x);
        if (UIController.inMap1)
        {
            anim.SetBool("isWalkingNor", true);
        }
        if (UIController.inMap2)
        {
            // Any key other than "tuilong", the empty string included, takes this branch. The
            // string.Empty check adds no case of its own.
            if (KEY_ITEM_FOLLOW_CHARACTER == string.Empty || KEY_ITEM_FOLLOW_CHARACTER != "tuilong" )
            {
                anim.SetBool("walkingnormal", true);
                // Clearing the key means later calls take this branch too, until the key is set to
                // "tuilong" again. A "tuilong" key is kept, so every callback in a route makes the
                // same choice.
                KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
            }
            else
            {
                // With the "tuilong" key, map 2 switches walkingnormal off and uses the same
                // isWalkingNor bool as map 1.
                anim.SetBool("walkingnormal", false);
                anim.SetBool("isWalkingNor", true);
            }
        }

        anim.SetFloat("input_y", y);
    }

    /// <summary>
    /// Waits 2s, then calls RandomShowMission on the controller matching cuu and re-enables that
    /// object's BoxCollider2D. Being an iterator, it only runs when passed to StartCoroutine;
    /// calling it directly does nothing.
    /// </summary>
    IEnumerator backmiss(int cuu)
    {
        yield return new WaitForSeconds(2);
        // Each index from 0 to 5 expects its own controller type on listCuu[cuu], from
        // CuuController to Cuu6Controller. If that component is absent, GetComponent returns null
        // and the call throws. Any other cuu ends the coroutine doing nothing, and listCuu must
        // hold at least cuu + 1 entries.
        switch (cuu)
        {
            case 0:
                listCuu[cuu].GetComponent<CuuController>().RandomShowMission();
                listCuu[cuu].GetComponent<BoxCollider2D>().enabled = true;
                break;
            case 1:
                listCuu[cuu].GetComponent<Cuu2Controller>().RandomShowMission();
                listCuu[cuu].GetComponent<BoxCollider2D>().enabled = true;
                break;
            case 2:
                listCuu[cuu].GetComponent<Cuu3Controller>().RandomShowMission();
                listCuu[cuu].GetComponent<BoxCollider2D>().enabled = true;
                break;
            case 3:
                listCuu[cuu].GetComponent<Cuu4Controller>().RandomShowMission();
                listCuu[cuu].GetComponent<BoxCollider2D>().enabled = true;
                break;
            case 4:
                listCuu[cuu].GetComponent<Cuu5Controller>().RandomShowMission();
                listCuu[cuu].GetComponent<BoxCollider2D>().enabled = true;
                break;
            case 5:
                listCuu[cuu].GetComponent<Cuu6Controller>().RandomShowMission();
                listCuu[cuu].GetComponent<BoxCollider2D>().enabled = true;
                break;
        }
    }
}
