/*
 * Moves the player between waypoint transforms in lstPosMap1 using one-second DOTween sequences.
 * Each move blocks UI clicks through UIController.canClickUI, and the callback endMoveAuto
 * re-enables them when the tween ends. endMoveAuto also clears the walking animator flags and
 * calls hoanThanhchang1 with values chosen by the active map flag. Awake caches the audio source
 * and reads the sound preference. Start then caches the physics and animator components, runs the
 * first automatic walk and calls CheckPosChar.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;


public partial class PlayerController : MonoBehaviour {
    private Rigidbody2D rig;
    private Animator anim;
    /// <summary>
    /// Needs at least 19 entries, because gotoPos3Map3 reads index 18 and gotoPos0Map1 reads index
    /// 17.
    /// </summary>
    public Transform[] lstPosMap1;
    public GameObject[] listItems;
    public Sprite[] listChangeLongCuu;
    //kiem tra trang thai
    public bool isLaynuoc;


    public bool isPhucvuCuu;
    public bool isLayItems;
    public bool isGiaoSua;
    public bool isTakeBag;
    public bool isRuaLongcuu;
    public Sprite[] lstItem;
    public GameObject[] listCuu;
    public string KEY_ITEM_FOLLOW_CHARACTER; //XU LY VU RUA CUU
    public string KEY_WOOL;
    public CuuController cuucontrol;
    public bool haveWool;
    public bool endWash;
    public bool haveChauLong;
    public bool haveMilk;
    public GameObject audioSound;
    private AudioSource audio1;
    private AudioClip auclip1;
    /// <summary>
    /// Comment: 0 off, 1 on.
    /// </summary>
    private int soundState; //0 tat 1 bat
    private int dem1;
    public int dem;


	private void Awake() {
        audio1 = audioSound.GetComponent<AudioSource>();
        audio1.Stop();
        // If no preference is saved, this defaults to 1, so sound is on.
        soundState = PlayerPrefs.GetInt(Constains.KEY_SOUND, 1);
    }
    void Start() {
        rig = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        gotoPos0Map1();
        CheckPosChar();    
        UIController.canClickUI = true;
        anim.SetFloat("input_x", 1);
        anim.SetFloat("input_y", -1);
    }
    void Update() {
        // These lines are visible only in the Scene view. They draw the waypoint links: point 1
        // joins 0, 2, 3 and 8, point 3 joins 4 and 5, and point 5 joins 6 and 7.
        Debug.DrawLine(lstPosMap1[0].position, lstPosMap1[1].position,Color.red);
        Debug.DrawLine(lstPosMap1[1].position, lstPosMap1[2].position, Color.red);
        Debug.DrawLine(lstPosMap1[1].position, lstPosMap1[3].position, Color.red);
        Debug.DrawLine(lstPosMap1[3].position, lstPosMap1[4].position, Color.red);
        Debug.DrawLine(lstPosMap1[3].position, lstPosMap1[5].position, Color.red);
        Debug.DrawLine(lstPosMap1[5].position, lstPosMap1[6].position, Color.red);
        Debug.DrawLine(lstPosMap1[5].position, lstPosMap1[7].position, Color.red);
        Debug.DrawLine(lstPosMap1[1].position, lstPosMap1[8].position, Color.red);
    }

    public void gotoPos0Map1() {
        hoanThanhchang1(1, -1);
        UIController.canClickUI=false;
        // Puts the player at point 17 at once, so the walk below always starts from there and ends
        // at point 0.
        transform.position = lstPosMap1[17].position;

        //sequence animotion
        Sequence seqData;
        seqData = DOTween.Sequence();
        anim.SetBool("walkingnormal", true);
        // The callback is inserted at 1 second, which matches the 1-second move, so endMoveAuto
        // fires when the player arrives. Linear easing applies to the whole sequence.
        seqData.Append(transform.DOMove(lstPosMap1[0].position, 1, false)).SetEase(Ease.Linear).InsertCallback(1, endMoveAuto);
    }
    //di len tu map 1->map 2
    public void gotoPos2Map2() {
        Sequence seqData;
        seqData = DOTween.Sequence();
        UIController.canClickUI = false;
        seqData.Append(transform.DOMove(lstPosMap1[10].position, 1, false)).SetEase(Ease.Linear).InsertCallback(1, endMoveAuto);
    }

    public void gotoPos3Map3() {
        Sequence seqData;
        seqData = DOTween.Sequence();
        UIController.canClickUI = false;
        hoanThanhchang1(-0.24f,1.1f);
        anim.SetBool("walkingnormal", true);
        seqData.Append(transform.DOMove(lstPosMap1[18].position, 1, false)).SetEase(Ease.Linear).InsertCallback(1, endMoveAuto);
    }
    public void endMoveAuto() {
        anim.SetBool("walkingnormal", false);
        anim.SetBool("isWalkingNor", false);
        // These are three separate checks, not else-if, so if several map flags are true, every
        // matching block runs in order.
        if (UIController.inMap3) {
            hoanThanhchang1(-0.24f, 1.1f);
            UIController.canClickUI=true;
        }
        if(UIController.inMap1) {
            hoanThanhchang1(1, -1);
            anim.SetBool("Idle_Nor", false);
            anim.SetBool("isWalkingNor", false);
            UIController.canClickUI=true;
        }
        if(UIController.inMap2) {
            hoanThanhchang1(1,-1);
            // Only the exact key "tuilong" takes the else branch. Any other value, including
            // empty, clears walkingnormal.
            if (gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER != "tuilong" || gameObject.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == string.Empty) {
                anim.SetBool("walkingnormal", false);
            } else{
                anim.SetBool("isWalkingNor", false);
            }
            UIController.canClickUI = true;
        }
    }
}
