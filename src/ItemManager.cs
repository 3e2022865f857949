/*
 * Handles clicks on scene objects: the clicked object's name is matched to an item id, and when
 * the character is not busy with another action, a pickup sound plays and the id selects an action
 * on the character's PlayerController or ControllerMap2, or a direct change to child objects,
 * sprites and the PlayerPrefs counters KEY_SOBAOACTIVE and THUNGCANHBE. Awake and Start look up
 * the sound object and the character by name, so both must exist in the scene. idItem, canClick
 * and checkcuuControl are static and shared by every ItemManager.
 */
using UnityEngine;
using DG.Tweening;

public class ItemManager : MonoBehaviour {
    public GameObject[] lstItems;
    /// <summary>
    /// Set on each click from the object's name; because it is static, it keeps its last value when
    /// a name matches nothing.
    /// </summary>
    public static int idItem;
    /// <summary>
    /// Number passed to PhucVuCuu when ids 2-4 or 19-21 are clicked.
    /// </summary>
    public int cuuso;
    public GameObject nhanvat;
    public static int checkcuuControl;
    /// <summary>
    /// Shared gate: false here stops clicks on all ItemManager objects at once.
    /// </summary>
    public static bool canClick;
    public GameObject gmTui;
    public GameObject gmDungThung;
    public GameObject gmThungWool;
    public Sprite[] lstSprwool;
    public GameObject[] lstThungCanhBeNuoc;
    private int items;
    /// <summary>
    /// Copy of the CHECKHD setting read once in Start; later changes to that key are not seen by
    /// the id 12 branch.
    /// </summary>
    int checkHD;
    public GameObject[] listThugInNendat;
    GameObject audioSound;
    public SoundChange mscriptSound;
    PlayerController theplayer;
    private AudioSource audio1;
    private AudioClip auclip1;
    private int soundState;
    /// <summary>
    /// Incremented by CheckThungInDatACtive and not reset there, so repeated calls add up.
    /// </summary>
    private int CountthungActive=0;
    private int countThungCanhBeNuoc = 0;
    void Awake() {
        // GameObject.Find only finds active objects; without one named SoundControll, the
        // GetComponent call below fails.
        audioSound = GameObject.Find("SoundControll");
        audio1 = audioSound.GetComponent<AudioSource>();
        audio1.Stop();
        // A missing sound setting counts as on (1); only 1 enables the click sound.
        soundState = PlayerPrefs.GetInt(Constains.KEY_SOUND, 1);

    }
    void Start() {
        nhanvat = GameObject.Find("NhanVat");
        // Static, so with several ItemManagers the one whose Start runs last decides its value.
        checkcuuControl = cuuso;
        // The character must carry a PlayerController; its busy flags gate every click below.
        theplayer = GameObject.Find("NhanVat").GetComponent<PlayerController>();
        canClick = true;
        checkHD = PlayerPrefs.GetInt("CHECKHD");
    }
    /// <summary>
    /// The ifs have no else, so a name matching several substrings gets the last match:
    /// thunggoTHDry contains thunggo and ends with id 18. Contains is case-sensitive, so binhsuaCuu
    /// does not match the lowercase cuu checks.
    /// </summary>
    void checkItemInHere() {
        if (this.gameObject.name.Contains("chaunuoc")) {
            idItem = 1;
        }
        if (this.gameObject.name.Contains("cuu1")) {
            idItem = 2;
        }
        if (this.gameObject.name.Contains("cuu2")) {
            idItem = 3;
        }
        if (this.gameObject.name.Contains("cuu3")) {
            idItem = 4;
        }
        if (this.gameObject.name.Contains("binhsuarong")) {
            idItem = 5;
        }
        if (this.gameObject.name.Contains("binhsuaCuu")) {
            idItem = 6;
        }
        if (this.gameObject.name.Contains("chaukeo")) {
            idItem = 7;
        }
        if (this.gameObject.name.Contains("co")) {
            idItem = 8;
        }
        if (this.gameObject.name.Contains("thucan")) {
            idItem = 9;
        }
        if (this.gameObject.name.Contains("ban")) {
            idItem = 10;
        }
        if (this.gameObject.name.Contains("baorong1")) {
            idItem = 11;
        }
        if (this.gameObject.name.Contains("nendatduoi")) {
            idItem = 12;
        }
        if (this.gameObject.name.Contains("giengnuoc2")) {
            idItem = 13;
        }
        if (this.gameObject.name.Contains("datphoi2")) {
            idItem = 14;
        }
        if (this.gameObject.name.Contains("thunggo")) {
            idItem = 15;
        }
        if (this.gameObject.name.Contains("thodet")) {
            idItem = 16;
        }
        if (this.gameObject.name.Contains("datphoi1")) {
            idItem = 17;
        }
        if (this.gameObject.name.Contains("thunggoTHDry")) {
            idItem = 18;
        }
        if (this.gameObject.name.Contains("cuu4")) {
            idItem = 19;
        }
        if (this.gameObject.name.Contains("cuu5")) {
            idItem = 20;
        }
        if (this.gameObject.name.Contains("cuu6")) {
            idItem = 21;
        }
        
    }
    /// <summary>
    /// Counts active objects in listThugInNendat, adding to CountthungActive rather than replacing
    /// it.
    /// </summary>
    private void CheckThungInDatACtive() {
        foreach (GameObject item in listThugInNendat) {
            if (item.activeInHierarchy == true) {
                CountthungActive += 1;
            }
        }
    }
    /// <summary>
    /// Unity calls this when the mouse is pressed over this object's collider.
    /// </summary>
    void OnMouseDown() {
        if (canClick == true) {
            checkItemInHere();
            // All five busy flags must be false; each action below sets its flag before starting,
            // so further clicks are ignored while that flag stays set.
            if (theplayer.isLaynuoc==false && theplayer.isPhucvuCuu==false && theplayer.isLayItems==false && theplayer.isTakeBag==false&&theplayer.isGiaoSua==false) {
                if (soundState == 1) {
                    // Loaded from Resources on each accepted click, so a clip at
                    // Resources/Sound/pickup7 must exist.
                    auclip1 = (AudioClip)Resources.Load("Sound/pickup7");
                    audio1.clip = auclip1;
                    audio1.Play();
                }
                switch (idItem) {
                    case 1:
                        theplayer.isLaynuoc = true;
                        theplayer.LayNuoc();
                        break;
                    // Ids 2-4 and 19-21 all take the same path, calling PhucVuCuu with this
                    // object's cuuso.
                    case 2:
                        theplayer.isPhucvuCuu = true;
                        theplayer.PhucVuCuu(cuuso);
                        break;
                    case 3:
                        theplayer.isPhucvuCuu = true;
                        theplayer.PhucVuCuu(cuuso);
                        break;
                    case 4:
                        theplayer.isPhucvuCuu = true;
                        theplayer.PhucVuCuu(cuuso);
                        break;
                    case 10:
                        theplayer.isGiaoSua = true;
                        theplayer.GiaoSuaAndCuu();
                        break;
                    case 11:
                        // Id 11 moves one stored bag into gmTui. Example: with the count at 2 and
                        // listBao[1] as the first active entry, listBao[1] is hidden, 1 is saved,
                        // and the first hidden child of gmTui is shown.
                        int baoKichhoat = PlayerPrefs.GetInt("KEY_SOBAOACTIVE");
                        print("So bao ban dau" + baoKichhoat);
                        if (baoKichhoat > 0) {
                            // update design bao
                            for (int i = 0; i < 3; i++) {
                                // StarManager.listBao needs at least three entries; the break
                                // stops after one, so the count drops by at most one per click.
                                if (theplayer.GetComponent<StarManager>().listBao[i].activeInHierarchy == true) {
                                    theplayer.GetComponent<StarManager>().listBao[i].SetActive(false);
                                    --baoKichhoat;
                                    PlayerPrefs.SetInt("KEY_SOBAOACTIVE", baoKichhoat);
                                    PlayerPrefs.Save();
                                    print("so Bao Sau do: " + baoKichhoat);
                                    break;
                                }
                            }
                            // update bao in bag
                            for (int i = 0; i < 16; i++) {
                                // gmTui must have 16 children. This runs even when no listBao
                                // entry was active, so a bag can appear without the count
                                // dropping, and once all 16 are shown a click adds none.
                                if (gmTui.transform.GetChild(i).gameObject.activeSelf == false) {
                                    gmTui.transform.GetChild(i).gameObject.SetActive(true);
                                    break;
                                }
                            }
                        }
                        else {
                            baoKichhoat = 0;
                        }

                        // HD is called with CHECKHD and 9 whether or not a bag was available.
                        nhanvat.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 9);
                        break;
                    case 12:
                        // Id 12 branches on the CHECKHD value cached in Start.
                        if (checkHD == 0) {
                            // When that value is 0 and the character carries chaulong, one shown
                            // gmTui bag is hidden and the character switches to carrying tuilong,
                            // with both of its first child sprites set to lstItem[7], haveWool and
                            // haveChauLong cleared and KEY_WOOL set to HAVEWOOL.
                            if (nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "chaulong") {
                                //Chau long doi thanh tui len
                                print("abc");
                                for (int i = 0; i < 16; i++) {
                                    if (gmTui.transform.GetChild(i).gameObject.activeSelf == true) {
                                        #region Seting lai da co the mang len
                                        // The break after the first shown bag means one click
                                        // converts one bag; with none shown, nothing changes.
                                        gmTui.transform.GetChild(i).gameObject.SetActive(false);
                                        // Chuyen trang thai cua Tay va nhanvat
                                        nhanvat.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = nhanvat.GetComponent<PlayerController>().lstItem[7];
                                        nhanvat.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = nhanvat.GetComponent<PlayerController>().lstItem[7];
                                        nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = "tuilong";
                                        nhanvat.GetComponent<PlayerController>().haveWool = false;
                                        nhanvat.GetComponent<Animator>().SetBool("Idle_Nor", false);
                                        nhanvat.GetComponent<PlayerController>().haveChauLong = false;
                                        nhanvat.GetComponent<PlayerController>().KEY_WOOL = "HAVEWOOL";
                                        //Huong dan HD 10
                                        nhanvat.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 10);
                                        break;
                                        #endregion
                                    }
                                }
                            }
                        }
                        else {
                            #region seting lại thang đo len dưới 
                            // Otherwise, unless the character already carries tuilong, PickBag
                            // starts when any gmTui child is active in the hierarchy, which also
                            // requires gmTui itself to be active.
                            if (nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER != "tuilong") {
                                for (int i = 0; i < 16; i++) {
                                    if (gmTui.transform.GetChild(i).gameObject.activeInHierarchy == true) {
                                        theplayer.isTakeBag = true;
                                        theplayer.PickBag();
                                        break;
                                    }
                                }
                            }
                            #endregion
                        }

                        break;
                    case 13:
                        // Id 13: when the character carries GOMAKEWOOL, listItems[12] is shown if
                        // it is hidden.
                        if (nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "GOMAKEWOOL" && nhanvat.GetComponent<PlayerController>().listItems[12].activeSelf == false) {
                            nhanvat.GetComponent<PlayerController>().listItems[12].SetActive(true);
                        }
                        // Washing needs wool and the character standing on lstPosMap1[11]; Unity's
                        // Vector3 == allows only a tiny difference, so the character must have
                        // arrived at that marker.
                        if (theplayer.haveWool == true&&nhanvat.transform.position== nhanvat.GetComponent<PlayerController>().lstPosMap1[11].position) {
                            if(nhanvat.GetComponent<ControllerMap2>().listHD[10].activeInHierarchy == true) {
                                nhanvat.GetComponent<ControllerMap2>().listHD[10].SetActive(false);
                            }
                            theplayer.Wash();
                            for (int i = 0; i < 3; i++) {
                                // Swaps the first visible tub to the second wool sprite and lowers
                                // the THUNGCANHBE count by one. The sprWool check passes whenever
                                // lstSprwool[0] is assigned.
                                if(gmThungWool.transform.GetChild(i).gameObject.activeSelf == true) {
                                    Sprite sprWool = lstSprwool[0];
                                    gmThungWool.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = sprWool;
                                    if (sprWool != null) {
                                        gmThungWool.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = lstSprwool[1];
                                        // Example: a stored THUNGCANHBE of 1 becomes 0; the id 17
                                        // tub branch raises it by one.
                                        int thungSau = PlayerPrefs.GetInt("THUNGCANHBE");
                                        thungSau--;
                                        PlayerPrefs.SetInt("THUNGCANHBE", thungSau);
                                        PlayerPrefs.Save();
                                        break;
                                    }
                                }
                            }
                        }
                        // endWash is read after Wash() above may have run; when it is not set,
                        // WashWool runs, even away from the marker.
                        if (theplayer.endWash == true) {
                            // When endWash is set, ControllerMap2.thuHoachWool runs only on
                            // lstPosMap1[11]; elsewhere nothing happens.
                            if (nhanvat.transform.position == nhanvat.GetComponent<PlayerController>().lstPosMap1[11].position) {
                                if (nhanvat.GetComponent<ControllerMap2>().listHD[10].activeInHierarchy == true) {
                                    nhanvat.GetComponent<ControllerMap2>().listHD[10].SetActive(false);
                                }
                                nhanvat.GetComponent<ControllerMap2>().thuHoachWool();
                            }
                        }
                        else {
                            theplayer.WashWool();
                        }
                       
                        break;
                    case 14:
                        // Id 14: the two checks are independent, so both can act in one click.
                        // With KEY_WOOL set to THUHOACHOK, DryWool runs and timeRotationDry and
                        // listHD[13] are hidden.
                        if (nhanvat.GetComponent<PlayerController>().KEY_WOOL == "THUHOACHOK") {
                            theplayer.DryWool();
                            nhanvat.GetComponent<ControllerMap2>().timeRotationDry.SetActive(false);
                            if (nhanvat.GetComponent<ControllerMap2>().listHD[13].activeInHierarchy == true) {
                                nhanvat.GetComponent<ControllerMap2>().listHD[13].SetActive(false);
                            }
                        }
                        // When carrying woolclean, the carried item and endWash are cleared before
                        // DryWool, so a later id 13 click takes the WashWool path.
                        if (nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "woolclean") {
                            nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
                            theplayer.endWash = false;
                            if (nhanvat.GetComponent<ControllerMap2>().listHD[13].activeInHierarchy == true) {
                                nhanvat.GetComponent<ControllerMap2>().listHD[13].SetActive(false);
                            }
                            theplayer.DryWool();
                            
                        }
                       
                        break;
                    case 15:
                        #region set thung Go tu active -> deActive
                        // Id 15 moves one tub: the first shown of this object's first three
                        // children is hidden, and the first hidden child of gmDungThung is shown;
                        // each break limits the move to one. The second loop runs even when no
                        // child here was shown.
                        for (int i = 0; i < 3; i++) {
                            if (gameObject.transform.GetChild(i).gameObject.activeSelf == true) {
                                gameObject.transform.GetChild(i).gameObject.SetActive(false);

                                break;
                            }
                        }
                        #endregion

                        #region set lai csac gameobject trong thung say
                        for (int i = 0; i < 3; i++) {
                            if (gmDungThung.transform.GetChild(i).gameObject.activeSelf == false) {
                                gmDungThung.transform.GetChild(i).gameObject.SetActive(true);
                                break;
                            }
                        }
                        #endregion

                        nhanvat.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 13);
                        break;
                    case 16:
                        #region thuchoach
                        // Id 16 does nothing unless the character carries GOMAKEWOOL.
                        if (nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER == "GOMAKEWOOL") {
                            theplayer.Detlua();
                        }
                        #endregion

                        break;
                    case 17:
                        #region say
                        // Id 17 with KEY_WOOL set to washok: once timeRotationDry is hidden,
                        // KEY_WOOL is cleared, the carried item becomes woolclean and the
                        // character's first child sprite becomes lstItem[9].
                        if (nhanvat.GetComponent<PlayerController>().KEY_WOOL == "washok") {
                            if (nhanvat.GetComponent<ControllerMap2>().timeRotationDry.activeInHierarchy == false) {
                                #region khi say xong cai quan trang bi mat

                                nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = "woolclean";
                                nhanvat.GetComponent<Animator>().SetBool("Idle_Nor", false);
                                nhanvat.GetComponent<Animator>().SetBool("Idle_item", true);
                                nhanvat.GetComponent<PlayerController>().KEY_WOOL = string.Empty;
                                nhanvat.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = nhanvat.GetComponent<PlayerController>().lstItem[9];
                                for (int i = 0; i < 3; i++) {
                                    // One shown child of listItems[11] gets lstSprwool[1], is
                                    // hidden, and THUNGCANHBE drops by one; then one hidden child
                                    // of listItems[9] is shown. Both objects need three children.
                                    if (nhanvat.GetComponent<PlayerController>().listItems[11].transform.GetChild(i).gameObject.activeSelf == true) {
                                        nhanvat.GetComponent<PlayerController>().listItems[11].transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = lstSprwool[1];
                                        nhanvat.GetComponent<PlayerController>().listItems[11].transform.GetChild(i).gameObject.SetActive(false);
                                        int count = PlayerPrefs.GetInt("THUNGCANHBE");
                                        count--;
                                        PlayerPrefs.SetInt("THUNGCANHBE", count);
                                        PlayerPrefs.Save();
                                        break;
                                    }
                                }

                                for (int i = 0; i < 3; i++) {
                                    if (nhanvat.GetComponent<PlayerController>().listItems[9].gameObject.transform.GetChild(i).gameObject.activeSelf == false) {
                                        nhanvat.GetComponent<PlayerController>().listItems[9].gameObject.transform.GetChild(i).gameObject.SetActive(true);
                                        break;
                                    }
                                }
                                #endregion
                            }
                          
                            // HD is called with 14 even while timeRotationDry is still shown, in
                            // which case nothing above changed.
                            nhanvat.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 14);
                        }
                        else {
                            #region seting active -> deactive thung arraylist
                            for (int i = 0; i < 3; i++) {
                                #region  nếu còn thúng len nhấp click tiếp phát là mất
                                // Otherwise a tub is used only when the character carries tuilong
                                // and stands on lstPosMap1[11]; the first shown tub gets
                                // lstSprwool[0], THUNGCANHBE rises by one, and haveWool is set,
                                // which the next id 13 click needs in order to wash. Example: a
                                // stored 0 becomes 1.
                                if(gmThungWool.transform.GetChild(i).gameObject.activeSelf == true&&theplayer.KEY_ITEM_FOLLOW_CHARACTER=="tuilong"&& nhanvat.transform.position== nhanvat.GetComponent<PlayerController>().lstPosMap1[11].position ) {
                                    theplayer.KEY_ITEM_FOLLOW_CHARACTER = string.Empty;
                                    nhanvat.GetComponent<Animator>().SetBool("Idle_Nor", true);
                                    gmThungWool.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sprite = lstSprwool[0];
                                    int count = PlayerPrefs.GetInt("THUNGCANHBE");
                                    count++;
                                    PlayerPrefs.SetInt("THUNGCANHBE",count);
                                    PlayerPrefs.Save();
                                    theplayer.haveWool = true;
                                    break;
                                }
                                #endregion
                            }
                            #endregion
                            // HD is called with 11 whether or not a tub was used.
                            nhanvat.GetComponent<ControllerMap2>().HD(PlayerPrefs.GetInt("CHECKHD"), 11);
                        }
                        #endregion
                        break;
                    case 18: // thung go_th_ Dry
                        // Id 18: on lstPosMap1[13] the character takes up GOMAKEWOOL and
                        // ControllerMap2.checkGoMakeWool runs; anywhere else the click calls
                        // DryWool.
                        if (nhanvat.transform.position == nhanvat.GetComponent<PlayerController>().lstPosMap1[13].position) {
                            nhanvat.GetComponent<PlayerController>().KEY_ITEM_FOLLOW_CHARACTER = "GOMAKEWOOL";
                            nhanvat.GetComponent<ControllerMap2>().checkGoMakeWool();

                        }
                        else {
                            theplayer.DryWool();
                        }
                        break;
                    case 19:
                        theplayer.isPhucvuCuu = true;
                        theplayer.PhucVuCuu(cuuso);
                        break;
                    case 20:
                        theplayer.isPhucvuCuu = true;
                        theplayer.PhucVuCuu(cuuso);
                        break;
                    case 21:
                        theplayer.isPhucvuCuu = true;
                        theplayer.PhucVuCuu(cuuso);
                        break;
                }

                // Ids 5-9 have no switch case and are handled here; since nothing ran for them in
                // the switch, the flags are as the outer check found them.
                if (idItem == 5 || idItem == 6 || idItem == 7 || idItem == 8 || idItem == 9) {
                    if (theplayer.isLaynuoc == false && theplayer.isPhucvuCuu == false && theplayer.isLayItems == false && theplayer.isTakeBag == false) {
                        theplayer.isLayItems = true;
                        theplayer.GiveItemInHouse();
                    }
                }
                // Cleared on every click that passes the busy check, whatever the id.
                theplayer.GetComponent<Animator>().SetBool("vatsua", false);

            }

        }
    }
}
