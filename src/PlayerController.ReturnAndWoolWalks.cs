using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System;

public partial class PlayerController : MonoBehaviour {

	// Run back to position (Map 1)
	IEnumerator runBackMission (float t, int cuuso) {
		// Runs after a delay of t seconds and then reopens UI clicks; cuuso picks the sheep in
		// listCuu and the matching case below.
		yield return new WaitForSeconds (t);
		UIController.canClickUI = true;
		// Outside Map 1 only the shared tail runs: the carried item is restored and every animator
		// flag is cleared.
		if (UIController.inMap1) {
			switch (cuuso) {
			case 0:
				// CHECKHD of zero gates the HD calls, and in that branch HD always receives zero
				// as its first argument. dem1 from 1 to 4 sends 2 to 5, 5 sends 7, 6 sends 8; 6 is
				// never passed, and other dem1 values call nothing.
				if (PlayerPrefs.GetInt ("CHECKHD") == 0){
					if (dem1 == 1) {
						gameObject.GetComponent<ControllerMap2> ().HD (PlayerPrefs.GetInt ("CHECKHD"), 2);
					}
					if (dem1 == 2) {
						gameObject.GetComponent<ControllerMap2> ().HD (PlayerPrefs.GetInt ("CHECKHD"), 3);
					}
					if (dem1 == 3) {
						gameObject.GetComponent<ControllerMap2> ().HD (PlayerPrefs.GetInt ("CHECKHD"), 4);
					}
					if (dem1 == 4) {
						gameObject.GetComponent<ControllerMap2> ().HD (PlayerPrefs.GetInt ("CHECKHD"), 5);
					}
					if (dem1 == 5) {
						gameObject.GetComponent<ControllerMap2> ().HD (PlayerPrefs.GetInt ("CHECKHD"), 7);
					}

					if (dem1 == 6) {
						gameObject.GetComponent<ControllerMap2> ().HD (PlayerPrefs.GetInt ("CHECKHD"), 8);
					}
				}

				// Sheep 0 is reset directly here, while sheep 1, 3, 4 and 5 are reset through
				// backmiss; sheep 2 is also reset directly below.
				listCuu [0].GetComponent<CuuController> ().RandomShowMission ();
				listCuu [0].GetComponent<BoxCollider2D> ().enabled = true;
				// Clearing the fill of the mission's first child resets its progress bar, so the
				// next task starts from empty.
				listCuu [0].GetComponent<CuuController> ().mission.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
				listCuu [cuuso].GetComponent<CuuController> ().txtSleep.SetActive (false);
				// Each sheep's checkDEm picks what the character holds next: the value that sets
				// lstItem[12] also sets haveMilk, and the value that sets lstItem[10] leads to
				// haveChauLong in the tail. Sheep 0 reads an instance field; the other sheep read
				// a static one shared by every instance of that controller class.
				if (cuuso == 0 && listCuu [0].GetComponent<CuuController> ().checkDEm == 4) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					//load item
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "binhsua";
					haveMilk = true;
				}
				if (cuuso == 0 && listCuu [0].GetComponent<CuuController> ().checkDEm == 0) {
					// Items become clickable again only when CHECKHD is not zero; with zero they
					// stay as they were.
					if (PlayerPrefs.GetInt ("CHECKHD") != 0) {
						for (int i = 0; i < listItems.Length; i++) {
							listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
						}
					}
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
				}
				break;
			case 1:
				StartCoroutine (backmiss (cuuso));
				listCuu [cuuso].GetComponent<Cuu2Controller> ().mission.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
				listCuu [cuuso].GetComponent<Cuu2Controller> ().txtSleep.SetActive (false);

				if (cuuso == 1 && Cuu2Controller.checkDEm == 1) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					//load item
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "binhsua";
					haveMilk = true;

				}
				if (cuuso == 1 && Cuu2Controller.checkDEm == 4) {
					if (PlayerPrefs.GetInt ("CHECKHD") != 0) {
						for (int i = 0; i < listItems.Length; i++) {
							listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
						}
					}
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
				}
				break;
			case 2:
				listCuu [cuuso].GetComponent<Cuu3Controller> ().RandomShowMission ();
				listCuu [cuuso].GetComponent<BoxCollider2D> ().enabled = true;
				listCuu [cuuso].GetComponent<Cuu3Controller> ().mission.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
				listCuu [cuuso].GetComponent<Cuu3Controller> ().txtSleep.SetActive (false);
				if (cuuso == 2 && Cuu3Controller.checkDEm == 4) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					// Sheep 2 and 3 also set the character's facing and stop the walk animation
					// here; sheep 4 does so only in its milk branch, and sheep 0, 1 and 5 do not.
					hoanThanhchang1 (1, 1);
					anim.SetBool ("isWalkingNor", false);
					//load item
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "binhsua";
					haveMilk = true;

				}
				if (cuuso == 2 && Cuu3Controller.checkDEm == 3) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					hoanThanhchang1 (1, 1);
					anim.SetBool ("isWalkingNor", false);
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
				}
				break;
			case 3:
				StartCoroutine (backmiss (cuuso));
				listCuu [cuuso].GetComponent<Cuu4Controller> ().mission.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
				listCuu [cuuso].GetComponent<Cuu4Controller> ().txtSleep.SetActive (false);
				print (Cuu4Controller.checkDEm);
				if (cuuso == 3 && Cuu4Controller.checkDEm == 1) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					hoanThanhchang1 (1, 1);
					anim.SetBool ("isWalkingNor", false);
					//load item
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "binhsua";
					haveMilk = true;
				}
				if (cuuso == 3 && Cuu4Controller.checkDEm == 4) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					hoanThanhchang1 (1, 1);
					anim.SetBool ("isWalkingNor", false);
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
				}
				break;
			case 4:
				StartCoroutine (backmiss (cuuso));
				listCuu [cuuso].GetComponent<Cuu5Controller> ().mission.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
				listCuu [cuuso].GetComponent<Cuu5Controller> ().txtSleep.SetActive (false);
				if (cuuso == 4 && Cuu5Controller.checkDEm == 1) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					// Sheep 4 uses this facing value only on the milk branch; its other branch
					// leaves facing unchanged.
					hoanThanhchang1 (-0.09765958f, 1.1f);
					anim.SetBool ("isWalkingNor", false);
					//load item
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "binhsua";
					haveMilk = true;
				}
				if (cuuso == 4 && Cuu5Controller.checkDEm == 4) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
				}
				break;
			case 5:
				StartCoroutine (backmiss (cuuso));
				listCuu [cuuso].GetComponent<Cuu6Controller> ().mission.transform.GetChild (0).GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
				listCuu [cuuso].GetComponent<Cuu6Controller> ().txtSleep.SetActive (false);
				if (cuuso == 5 && Cuu6Controller.checkDEm == 1) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					//load item
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [12];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "binhsua";
					haveMilk = true;
				}
				if (cuuso == 5 && Cuu6Controller.checkDEm == 4) {
					//enable item
					for (int i = 0; i < listItems.Length; i++) {
						listItems [i].GetComponent<BoxCollider2D> ().enabled = true;
					}
					gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
					//set key item follow character
					KEY_ITEM_FOLLOW_CHARACTER = "chaulong";
				}
				break;
			}
		}
		//load item follow character
		if (KEY_ITEM_FOLLOW_CHARACTER == "chaulong") {
			gameObject.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
			gameObject.transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = lstItem [10];
			haveChauLong = true;
		}
		//back to default(stand)
		ItemManager.canClick = true;
		listCuu [cuuso].GetComponent<Animator> ().SetBool ("eat", false);
		listCuu [cuuso].GetComponent<Animator> ().SetBool ("sleep", false);
		listCuu [cuuso].GetComponent<Animator> ().SetBool ("tialong", false);
		anim.SetBool ("cutwool", false);
		anim.SetBool ("vatsua", false);
	}

	// Func go yard
	public void PickBag(){
		// Disables item 6 and UI clicks, and raises the sorting order to 4 before the walk starts,
		// so no second tap can begin another move while this one runs.
		CheckPosChar ();
		gameObject.GetComponent<ControllerMap2> ().HaveMilkinFollow ();
		listItems [6].GetComponent<BoxCollider2D> ().enabled = false;
		UIController.canClickUI = false;
		GetComponent<SpriteRenderer> ().sortingOrder = 4;
		GetComponent<StarManager> ().mScriptChangeSound.PlayAudio ();
		var mySequence = DOTween.Sequence ();

		// dem picks a path through the lstPosMap1 waypoints, and every path ends at waypoint 4
		// with goChangeItem as its last callback. Case 4 swaps the item at once without moving, and any dem with
		// no case does nothing after the setup above.
		switch (dem) {
			//go to bottle and back to positionbag(bottom)

			//caulong
		case 0:
			hoanThanhchang1 (0, -1);
			// Each InsertCallback time equals the summed durations up to that leg. Here the legs
			// take 1 s and 1.3 s, so the facing change fires at 1 s, and goChangeItem at 2.3 s,
			// when the walk ends. If a leg length changes, these times must change with it.
			mySequence.Append (transform.DOMove (lstPosMap1 [1].position, 1f)).SetEase (Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (-1, -1);
			}).Append (transform.DOMove(lstPosMap1[4].position,1.3f)).SetEase(Ease.Linear).InsertCallback(2.3f, goChangeItem);

			break;
		//go to bottle (no mission) and back to position bag(bottom)

		//caulong || nothing
		case 2:
			hoanThanhchang1 (-1, -1);
			// The single 2.4 s leg calls goChangeItem at 2.2 s, 0.2 s before the character
			// arrives.
			mySequence.Append (transform.DOMove (lstPosMap1 [4].position, 2.4f)).SetEase (Ease.Linear).InsertCallback (2.2f, goChangeItem);
			break;

		//vatsua  
		case 8:
			hoanThanhchang1 (0.01f, 1.1f);

			mySequence.Append (transform.DOMove (lstPosMap1 [1].position, 1f)).SetEase (Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (-1, -1);
			}).Append (transform.DOMove(lstPosMap1[4].position,1f)).SetEase(Ease.Linear).InsertCallback(2f, goChangeItem);
			break;
		//rat | winter
		case 6:
			// long
			hoanThanhchang1 (0.01f, 1.1f);
			// Same value that was set at the start of PickBag, so this repeat changes nothing.
			GetComponent<SpriteRenderer> ().sortingOrder = 4;
			mySequence.Append (transform.DOMove (lstPosMap1 [3].position, 1f)).SetEase (Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (-1, -1);
			}).Append (transform.DOMove(lstPosMap1[4].position,1f)).SetEase(Ease.Linear).InsertCallback(2f, goChangeItem);
			break;
		//baolong
		case 7:
			hoanThanhchang1 (1, 1);
			GetComponent<SpriteRenderer> ().sortingOrder = 4;
			// Three legs of 0.7 s end at 0.7, 1.4 and 2.1 s, but the callbacks fire at 1, 2 and 3
			// s. So facing changes partway through the next leg, and goChangeItem runs 0.9 s after
			// the walk ends.
			mySequence.Append (transform.DOMove (lstPosMap1 [5].position, 0.7f)).SetEase (Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (0.01f, 1.1f);
			}).Append (transform.DOMove (lstPosMap1 [3].position, 0.7f)).SetEase (Ease.Linear).InsertCallback (2f, () => {
				hoanThanhchang1 (-1, -1);
			}).Append (transform.DOMove (lstPosMap1 [4].position, 0.7f)).SetEase (Ease.Linear).InsertCallback (3f, goChangeItem);

			break;
			//no item
		case 4:
			goChangeItem ();
			break;
				
			//Map 2
		//vatsua
		case 22:
			hoanThanhchang1 (0.01f, 1.1f);
			mySequence.Append (transform.DOMove (lstPosMap1 [1].position, 1f)).SetEase (Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (-1, -1);
			}).Append (transform.DOMove(lstPosMap1[4].position,1f)).SetEase(Ease.Linear).InsertCallback(2f, goChangeItem);
			break;
		//caulong
		case 23:
			hoanThanhchang1 (0, -1);
			mySequence.Append (transform.DOMove (lstPosMap1 [4].position, 1f)).SetEase (Ease.Linear).InsertCallback (1f, goChangeItem);
			break;
		//caulong
		case 24:
			hoanThanhchang1 (1, 1);
			// Legs of 1, 1 and 1.3 s give the callback times 1, 2 and 3.3 s, each at the end of
			// its leg.
			mySequence.Append (transform.DOMove (lstPosMap1 [0].position, 1f)).SetEase (Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (0, -1);
			}).Append (transform.DOMove(lstPosMap1[1].position,1f)).SetEase(Ease.Linear).InsertCallback(2f, () =>{
				hoanThanhchang1(-1,-1);
			}).Append (transform.DOMove (lstPosMap1 [4].position, 1.3f)).SetEase (Ease.Linear).InsertCallback (3.3f, goChangeItem);
			break;
		}

	}
	// func wash wool
	public void WashWool(){
		CheckPosChar ();
		UIController.canClickUI = false;
		var mySequence = DOTween.Sequence ();
		GetComponent<StarManager> ().mScriptChangeSound.PlayAudio ();
		// Only dem 10 and 13 move the character, and any other dem leaves UI clicks disabled with
		// no walk.
		switch (dem) {
			//nhat tao long lam sach
			//coen
		case 10:
			hoanThanhchang1 (0, -1);
			mySequence.Append (transform.DOMove (lstPosMap1 [11].position, 1f)).SetEase(Ease.Linear).InsertCallback (1f, goChangeItem);
			break;
			//coen
		case 13:
			hoanThanhchang1 (1, 1);
			mySequence.Append (transform.DOMove (lstPosMap1 [10].position, 1f)).SetEase(Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (0, -1);
			}).Append (transform.DOMove (lstPosMap1 [11].position, 0.5f)).SetEase(Ease.Linear).InsertCallback (1.5f, goChangeItem);

			break;
		}
	}
	// func dry wool
	public void DryWool(){
		CheckPosChar ();
		UIController.canClickUI = false;
		// Only DryWool sets isWalkingNor directly; PickBag and WashWool leave the walking bools
		// to hoanThanhchang1.
		anim.SetBool ("isWalkingNor", true);
		GetComponent<StarManager> ().mScriptChangeSound.PlayAudio ();
		var mySequence = DOTween.Sequence ();
		// Both walking paths go through waypoint 10 to waypoint 13 in 2 s, and dem 13 skips the
		// walk and swaps the item at once.
		switch (dem) {
			//nhat tao long lam sach
		case 10:
			hoanThanhchang1 (0, -1);
			mySequence.Append (transform.DOMove (lstPosMap1 [10].position, 1f)).SetEase(Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (-1, -1);
			}).Append (transform.DOMove (lstPosMap1 [13].position, 1f)).SetEase(Ease.Linear).InsertCallback (2f, goChangeItem);
			break;
		case 11:
			hoanThanhchang1 (0.01f, 1.1f);
			mySequence.Append (transform.DOMove (lstPosMap1 [10].position, 1f)).SetEase(Ease.Linear).InsertCallback (1f, () => {
				hoanThanhchang1 (-1, -1);
			}).Append (transform.DOMove (lstPosMap1 [13].position, 1f)).SetEase(Ease.Linear).InsertCallback (2f, goChangeItem);
			break;
		case 13:
			goChangeItem ();
			break;
		}
	}
}
