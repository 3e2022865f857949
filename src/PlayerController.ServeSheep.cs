/*
 * Walks the player character along fixed waypoint routes in lstPosMap1 to one of six serving
 * stations, then hands control to goChangeItem. PhucVuCuu first blocks UI clicks, clears the idle
 * animator flag and triggers two sibling components. It then picks a route from two values: demCuu
 * selects the destination, and dem is read by the branches as the index of the waypoint the
 * character stands on. Each route is a single DOTween Sequence whose moves and hoanThanhchang1
 * callbacks run after the method returns. Anything those callbacks change therefore happens later
 * than the order of the code suggests.
 */
using DG.Tweening;
using UnityEngine;

public partial class PlayerController : MonoBehaviour
{   

    /// <summary>
    /// Walks the character from its current waypoint, read from dem, to the station that demCuu
    /// selects. Each value of demCuu has a fixed target in lstPosMap1: 1 uses [4], 2 uses [7], 3
    /// uses [6], 4 uses [22], 5 uses [23] and 6 uses [24]. Every route is one DOTween Sequence.
    /// Append queues the legs one after another, and InsertCallback fires at an absolute time
    /// measured from the start of the sequence, not from the leg just added. goChangeItem is the
    /// last callback on every route; on a few routes it fires shortly before the last leg ends.
    /// </summary>
    public void PhucVuCuu(int demCuu)
    {
		// CheckPosChar runs before any branch reads dem, so the route chosen reflects whatever
		// state holds after this call.
		CheckPosChar();
		// The idle flag is turned off for the walk, and this method never sets it back to true.
		anim.SetBool("Idle_Nor", false);
        // UI clicks are blocked from the start, even for the short same-station hops, and nothing
        // in this method re-enables them.
        UIController.canClickUI = false;
        // Append places each new leg at the sequence's current duration, and an InsertCallback
        // later than that duration stretches it. A callback timed after a leg ends therefore adds
        // a hold before the next leg; see the dem 7 trace under demCuu 1.
        Sequence sequence = DOTween.Sequence();
        // Both components are fetched from this GameObject and run before any route is chosen, so
        // they also run when no branch below matches.
        gameObject.GetComponent<ControllerMap2>().HaveMilkinFollow();
        gameObject.GetComponent<StarManager>().mScriptChangeSound.PlayAudio();
		
		// Destination is lstPosMap1[4].
		if (demCuu == 1)
		{
			if (dem == 0)
			{
				// The pair passed here is in effect for the first leg, and each waypoint callback
				// replaces it with the pair for the next leg.
				hoanThanhchang1(0, -1);
				// Trace: the leg to [1] runs 0–1 s and the leg to [4] runs 1–2.3 s. The callbacks
				// at 1 s and 2.3 s land exactly on the two arrivals.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[4].position, 1.3f)).SetEase(Ease.Linear).InsertCallback(2.3f, goChangeItem);
			}
			else if (dem == 2)
			{
				hoanThanhchang1(-1, -1);
				// The one 2.4 s leg arrives at 2.4 s, and goChangeItem fires at 2.2 s, 0.2 s
				// before arrival.
				sequence.Append(transform.DOMove(lstPosMap1[4].position, 2.4f)).SetEase(Ease.Linear).InsertCallback(2.2f, goChangeItem);
			}
            else if (dem == 8)
            {
                hoanThanhchang1(0.01f, 1.1f);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[4].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
            }
			else if (dem == 6)
			{
				hoanThanhchang1(0.01f, 1.1f);
				// The sorting order is raised before the move starts, so the whole walk draws at
				// order 4.
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[4].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 7)
            {
				hoanThanhchang1(1, 1);
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
				// Legs last 0.7 s, but the callbacks sit at 1, 2 and 3 s. Each callback stretches
				// the sequence, so the legs run 0–0.7, 1–1.7 and 2–2.7 s with a 0.3 s hold at each
				// waypoint. goChangeItem fires 0.3 s after the final arrival. The dem 7 route
				// under demCuu 5 uses 0.7/1.4/2.1 and has no holds.
				sequence.Append(transform.DOMove(lstPosMap1[5].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[3].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[4].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
            else if (dem == 4)
            {
				// dem already equals the target index 4, so a 0.1 s hop is enough before taking
				// the item.
				sequence.Append(transform.DOMove(lstPosMap1[4].position, 0.1f)).SetEase(Ease.Linear).InsertCallback(0.1f, goChangeItem);
			}
            else if (dem == 22)
            {
				// Same path and timing as the dem 8 route above, but this one also sets sorting
				// order 4 before the walk.
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
				hoanThanhchang1(0.01f, 1.1f);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[4].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 23)
			{
                hoanThanhchang1(0, -1);
				// Direct 0.7 s leg, with goChangeItem fired on arrival.
				sequence.Append(transform.DOMove(lstPosMap1[4].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(0.7f, goChangeItem);
			}
			else if (dem == 24)
			{
                hoanThanhchang1(1, 1);
				// Passes through [0] and [1] first. Legs of 1 + 1 + 1.3 s end at 1, 2 and 3.3 s,
				// matching each callback.
				sequence.Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[4].position, 1.3f)).SetEase(Ease.Linear).InsertCallback(3.3f, goChangeItem);
			}
            // Cleared after the dem branch for any dem value, including one that matched no branch
            // and queued no movement.
            ItemManager.canClick = false;
		}
		// Destination is lstPosMap1[7], and most routes pass [3] and [5] on the way.
		if (demCuu == 2)
		{
			if (dem == 0)
			{
				hoanThanhchang1(0, -1);
				// Four 1 s legs end at 1, 2, 3 and 4 s. The callbacks between them alternate the
				// pair between (-1, -1) and (0, -1).
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(3,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(4, goChangeItem);
			}
			else if (dem == 2)
			{
				hoanThanhchang1(-1, -1);
				// Trace: 0–1.5 s to [3], 1.5–2.5 s to [5], 2.5–3.5 s to [7]. The callbacks at 1.5,
				// 2.5 and 3.5 s match the arrivals.
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1.5f,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(2.5f,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(3.5f, goChangeItem);
			}
            else if (dem == 8)
            {
                hoanThanhchang1(0.01f, 1.1f);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(3,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(4, goChangeItem);
            }
			else if (dem == 4)
			{
                hoanThanhchang1(1, 1);
				// Same path as from dem 0 minus its first leg, so the character arrives and
				// goChangeItem fires at 3 s.
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 6)
			{
				hoanThanhchang1(0.01f, 1.1f);
				sequence.Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
            else if (dem == 7){
				// Already at [7], so this is a 0.1 s hop. hoanThanhchang1 is not called, and
				// whatever pair was set before this call stays.
				sequence.Append(transform.DOMove(lstPosMap1[7].position, 0.1f)).SetEase(Ease.Linear).InsertCallback(0.1f, goChangeItem);
			}
			else if (dem == 22)
			{
				hoanThanhchang1(0.01f, 1.1f);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(3,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(4, goChangeItem);
			}
			else if (dem == 23)
			{
				hoanThanhchang1(1, 1);
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 24)
			{
				hoanThanhchang1(1, 1);
				// Five 1 s legs through [0], [1], [3] and [5] make this the longest route of the
				// method, with goChangeItem at 5 s.
				sequence.Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(3,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(4,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[7].position, 1)).SetEase(Ease.Linear).InsertCallback(5, goChangeItem);
			}
            ItemManager.canClick = false;
		}
		// Destination is lstPosMap1[6].
		if (demCuu == 3)
		{
			if (dem == 0)
			{
				hoanThanhchang1(0, -1);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 2)
			{
				hoanThanhchang1(-1, -1);
				// No callback is placed at 1 s, so the (-1, -1) pair set above lasts through the
				// first two legs until 2 s.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
            else if (dem == 8)
            {
                hoanThanhchang1(0.01f, 1.1f);
				// Trace: the first leg runs 0–1.5 s, yet its callback fires at 1 s, 0.5 s before
				// reaching [1]. The later legs run 1.5–2.5 s and 2.5–4 s, so goChangeItem at 3.5 s
				// comes 0.5 s before arrival.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2.5f,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(3.5f, goChangeItem);
            }
			else if (dem == 4)
			{
                hoanThanhchang1(1, 1);
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 7)
			{
                hoanThanhchang1(1, 1);
				// Goes from 7 through [5] to [6] in two 1 s legs, with goChangeItem at 2 s.
				sequence.Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
            else if (dem == 6){
				// Already at [6]: a 0.1 s hop with no hoanThanhchang1 call.
				sequence.Append(transform.DOMove(lstPosMap1[6].position, 0.1f)).SetEase(Ease.Linear).InsertCallback(0.1f, goChangeItem);
			}
			else if (dem == 22)
			{
				hoanThanhchang1(0.01f, 1.1f);
				// Same timing as the dem 8 route: callbacks at 1 s and 3.5 s each fire 0.5 s
				// before the matching arrival.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2.5f,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(3.5f, goChangeItem);
			}
			else if (dem == 23)
			{
				hoanThanhchang1(1, 1);
				// Same legs and callbacks as the dem 4 route.
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 24)
			{
				hoanThanhchang1(1, 1);
				sequence.Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(3,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[6].position, 1)).SetEase(Ease.Linear).InsertCallback(4, goChangeItem);
			}
            ItemManager.canClick = false;
		}
		// Destination is lstPosMap1[22], reached through [1] on most routes.
		if (demCuu == 4)
		{
			if (dem == 0)
			{
                hoanThanhchang1(0, -1);
				// Direct 2 s leg with no waypoint callback.
				sequence.Append(transform.DOMove(lstPosMap1[22].position, 2)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 2)
			{
				hoanThanhchang1(-1, -1);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[22].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 4)
			{
                hoanThanhchang1(1, 1);
				// Trace: 0–1.5 s to [1], with its callback firing at 1 s mid-leg. The leg to [22]
				// runs 1.5–2.5 s, and goChangeItem at 2.3 s comes 0.2 s before arrival.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[22].position, 1)).SetEase(Ease.Linear).InsertCallback(2.3f, goChangeItem);
			}
			else if (dem == 6)
			{
				hoanThanhchang1(0.01f, 1.1f);
				// The route climbs back through [3] and [1], switching the pair at each.
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(1, 1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[22].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 7)
			{
				hoanThanhchang1(1, 1);
				// Legs of 1, 1, 1 and 1.5 s end at 1, 2, 3 and 4.5 s. goChangeItem at 4.3 s fires
				// 0.2 s before reaching [22].
				sequence.Append(transform.DOMove(lstPosMap1[5].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(1, 1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(3,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[22].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(4.3f, goChangeItem);
			}
			else if (dem == 8)
			{
				hoanThanhchang1(1, 1);
				// A single 1 s leg, with the pair set here lasting the whole walk.
				sequence.Append(transform.DOMove(lstPosMap1[22].position, 1)).SetEase(Ease.Linear).InsertCallback(1, goChangeItem);
			}
			else if (dem == 23)
			{
                hoanThanhchang1(1, 1);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[22].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 24)
			{
                hoanThanhchang1(1, 1);
				// No callback at 2 s, so the (0, -1) pair set at 1 s lasts through the final leg.
				// goChangeItem lands on arrival at 3 s.
				sequence.Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).Append(transform.DOMove(lstPosMap1[22].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 22)
			{
                // Already at [22]: a 0.5 s hop with no hoanThanhchang1 call.
                sequence.Append(transform.DOMove(lstPosMap1[22].position, 0.5f)).SetEase(Ease.Linear).InsertCallback(0.5f, goChangeItem);
			}
            // Cleared after whichever dem branch ran, or none.
            ItemManager.canClick = false;
		}
		// Destination is lstPosMap1[23]. The dem 0, 2, 6, 8 and 24 routes follow the same paths
		// and times as under demCuu 1, with [23] in place of [4].
		if (demCuu == 5)
		{
			if (dem == 0)
			{
				hoanThanhchang1(0, -1);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[23].position, 1.3f)).SetEase(Ease.Linear).InsertCallback(2.3f, goChangeItem);
			}
			else if (dem == 2)
			{
				hoanThanhchang1(-1, -1);
				sequence.Append(transform.DOMove(lstPosMap1[23].position, 2.4f)).SetEase(Ease.Linear).InsertCallback(2.2f, goChangeItem);
			}
			else if (dem == 4)
			{
                hoanThanhchang1(0.01f, 1.1f);
				// Direct 0.7 s leg, unlike demCuu 1, where dem 4 is a same-station hop.
				sequence.Append(transform.DOMove(lstPosMap1[23].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(0.7f, goChangeItem);
			}
			else if (dem == 6)
			{
                hoanThanhchang1(0.01f, 1.1f);
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[23].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 7)
            {
				hoanThanhchang1(1, 1);
				gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;
				// The callbacks at 0.7, 1.4 and 2.1 s match the leg ends exactly, so this route
				// has no holds at the waypoints.
				sequence.Append(transform.DOMove(lstPosMap1[5].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(0.7f,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[3].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(1.4f,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[23].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(2.1f, goChangeItem);
			}
			else if (dem == 8)
			{
				hoanThanhchang1(0.01f, 1.1f);
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[23].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 22)
			{
				hoanThanhchang1(0.01f, 1.1f);
				// Same path and timing as dem 8, without the sorting-order change that the
				// matching demCuu 1 route makes.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[23].position, 1)).SetEase(Ease.Linear).InsertCallback(2, goChangeItem);
			}
			else if (dem == 24)
			{
				hoanThanhchang1(1, 1);
                // Order 3 is what every demCuu 6 route sets. Only that value is raised to 5, and
                // any other order is left as it is.
                if (gameObject.GetComponent<SpriteRenderer>().sortingOrder == 3)
                {
                    gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;
                }
				// Legs of 1 + 1 + 1.3 s end at 1, 2 and 3.3 s, each matching its callback.
				sequence.Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0, -1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[23].position, 1.3f)).SetEase(Ease.Linear).InsertCallback(3.3f, goChangeItem);
			}
            else if (dem == 23)
            {
				// Already at [23]: a 0.5 s hop with no hoanThanhchang1 call.
				sequence.Append(transform.DOMove(lstPosMap1[23].position, 0.5f)).SetEase(Ease.Linear).InsertCallback(0.5f, goChangeItem);
			}
            // Cleared after the dem branch, matched or not.
            ItemManager.canClick = false;
		}
		// Destination is lstPosMap1[24], reached through [0] on most routes.
		if (demCuu == 6)
		{
            // Set before the dem branches, so it applies to every demCuu 6 route, including the
            // hop when dem is 24.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
			if (dem == 0)
			{
                hoanThanhchang1(-1, -1);
				// A single 1.3 s leg, with goChangeItem on arrival.
				sequence.Append(transform.DOMove(lstPosMap1[24].position, 1.3f)).SetEase(Ease.Linear).InsertCallback(1.3f, goChangeItem);
			}
			else if (dem == 2)
			{
				hoanThanhchang1(-1, -1);
				// Goes back through [1] to [0] and then to [24], in three 1 s legs ending at 3 s.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[24].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 4)
			{
				hoanThanhchang1(1, 1);
				// Same path as from dem 2 but starts with the (1, 1) pair.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[24].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 6)
			{
				hoanThanhchang1(0.01f, 1.1f);
				// Four 1 s legs through [3], [1] and [0], with goChangeItem at 4 s.
				sequence.Append(transform.DOMove(lstPosMap1[3].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(1, 1);}).Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(3,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[24].position, 1)).SetEase(Ease.Linear).InsertCallback(4, goChangeItem);
			}
			else if (dem == 7)
			{
				hoanThanhchang1(1, 1);
				// Trace: three 0.7 s legs end at 0.7, 1.4 and 2.1 s, a 1 s leg ends at 3.1 s, and
				// the last 0.7 s leg ends at 3.8 s. Every callback matches an arrival.
				sequence.Append(transform.DOMove(lstPosMap1[5].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(0.7f,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[3].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(1.4f,()=>{hoanThanhchang1(1, 1);}).Append(transform.DOMove(lstPosMap1[1].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(2.1f,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(3.1f,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[24].position, 0.7f)).SetEase(Ease.Linear).InsertCallback(3.8f, goChangeItem);
			}
			else if (dem == 8)
			{
                hoanThanhchang1(0.01f, 1.1f);
				// A 2 s leg to [0], then a 1 s leg to [24], with callbacks at 2 s and 3 s.
				sequence.Append(transform.DOMove(lstPosMap1[0].position, 2)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[24].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 22)
			{
                hoanThanhchang1(0.01f, 1.1f);
				// Legs of 1.5 s and 1 s end at 1.5 s and 2.5 s, matching both callbacks.
				sequence.Append(transform.DOMove(lstPosMap1[0].position, 1.5f)).SetEase(Ease.Linear).InsertCallback(1.5f,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[24].position, 1)).SetEase(Ease.Linear).InsertCallback(2.5f, goChangeItem);
			}
			else if (dem == 23)
			{
				hoanThanhchang1(1, 1);
				// Same legs, pairs and timing as the dem 4 route.
				sequence.Append(transform.DOMove(lstPosMap1[1].position, 1)).SetEase(Ease.Linear).InsertCallback(1,()=>{hoanThanhchang1(0.01f, 1.1f);}).Append(transform.DOMove(lstPosMap1[0].position, 1)).SetEase(Ease.Linear).InsertCallback(2,()=>{hoanThanhchang1(-1, -1);}).Append(transform.DOMove(lstPosMap1[24].position, 1)).SetEase(Ease.Linear).InsertCallback(3, goChangeItem);
			}
			else if (dem == 24)
			{
				// Already at [24]: a 0.5 s hop with no hoanThanhchang1 call.
				sequence.Append(transform.DOMove(lstPosMap1[24].position, 0.5f)).SetEase(Ease.Linear).InsertCallback(0.5f, goChangeItem);
			}
            // Cleared last, after the sequence is fully queued, and before any of its legs has
            // run.
            ItemManager.canClick = false;
		}
    }
}
