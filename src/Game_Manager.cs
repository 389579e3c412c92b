/*
 * Runs one gameplay scene. On load it resets the shared Info state, handles button and key actions
 * for picking up, dropping and using held items, and drives timed sequences with Invoke,
 * InvokeRepeating and coroutines. A held item is shown by turning on a numbered child of
 * ObjectCamera and is dropped by spawning the matching prefab from fb_Prob_Object;
 * Info.pick_object_name carries the choice from pickOject to dropObject. Cutscenes raise the alpha
 * of the blacker image step by step, then swap cameras and either end the level through
 * ColliderScript or fade back to play. The static instance is null until Start runs, and
 * Info.DayNo selects the day's task, the car requirements and what is saved at level end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;
using UnityEngine.SceneManagement;


/// <summary>
/// Scene controller whose public methods are the targets of UI buttons and of calls from other
/// scripts through the static instance.
/// </summary>
public class Game_Manager : MonoBehaviour
{
    [Header("Panel Window")]
    public Panel ObPanel;
    [Header("Menu Btn")]
    public Btn_Menu obMenuBtn;
    [Header("Player Probs")]
    public GameObject[] fb_Prob_Object;
    /// <summary>
    /// Stun countdown in whole seconds. enablescriptGranny decrements it once per second and puts
    /// it back to 30 when it reaches zero.
    /// </summary>
    int stuntSecondsLeft = 30;
    /// <summary>
    /// Progress of the hold-to-remove trap action, from 0 to 1. It is mirrored into the fillAmount
    /// of the button's first child image.
    /// </summary>
    float trap_value;
    /// <summary>
    /// Set by the puzzle buttons while they are held. Update reads them to turn the viewed object.
    /// </summary>
    bool moveright, moveleft;
    public bool isMessage2;
    public Image MessageImageUI;
    public Sprite MessageImage1UI,MessageImage2UI;
    public GameObject MoveButton, SmallPoint;
    public Animator Bunnvev, BrunRep, BrunHim;
    public GameObject CutSceneWellCamera;
    /// <summary>
    /// Working copy of the overlay colour. Every fade step changes only its alpha and writes it
    /// back to blacker.
    /// </summary>
    Color fadeColor;
    public GameObject Car;
    public Image blacker;
    public GameObject CutSceneCamera, CutSceneCameraBattery, CutSceneCameraPlug,BatteryAlreadyInstalled,MainCamera;
    public GameObject MessageImage;
    public PlayerColliderScript ColliderScript;
    /// <summary>
    /// Last spawned drop prefab. It is only used within dropObject to apply force.
    /// </summary>
    GameObject prob;
    public Text TimeTextForStuntGranny;
    public Granny GrannyScript;
    public bool isbatteriesInstalled, isPlugInstalled ,isweapon,isStunt;
    /// <summary>
    /// Set in Start, so calls through instance made before this component's Start will find it
    /// null.
    /// </summary>
    public static Game_Manager instance;
    public GameObject ObjectCamera, Player;
    public Transform Prob_Position;
    public Text Txt_warning;
    public bool IsMobile;
    public void GarageBatteryMisison()
    {
        
    }
    public void ShowMessage()
    {
        if (isMessage2)
        {
            MessageImageUI.sprite = MessageImage2UI;
        }
        MessageImage.SetActive(true);
        // Pausing with timeScale 0 also stops scaled-time Invokes and WaitForSeconds coroutines
        // until CloseMessage sets it back to 1.
        Time.timeScale = 0;
    }
    public void CloseMessage()
    {
        MessageImage.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Called every 0.1 s by InstallbatteryNow. Each call adds 0.05 alpha, so starting from 0 it
    /// takes about 34 ticks (about 3.4 s) to pass 1.7. After that it stops itself, clears the
    /// overlay, switches to the battery cutscene and ends the level 3 s later.
    /// </summary>
    public void BlackerController()
    {
        // The alpha is not clamped here. Values above 1 look fully opaque, so the last ticks only
        // add holding time.
        fadeColor.a = fadeColor.a + .05f;
        blacker.color = fadeColor;
        Debug.Log(fadeColor.a);
        if(fadeColor.a >= 1.7f)
        {
            CancelInvoke("BlackerController");
            // The alpha is reset to 0 so that the next fade sequence starts from a clear overlay.
            fadeColor.a = 0;
            blacker.color = fadeColor;
            MainCamera.SetActive(false);
            Car.SetActive(false);
            CutSceneCamera.SetActive(true);
            CutSceneCameraBattery.SetActive(true);
            Invoke("levelcomplete", 3);
        }
    }
    /// <summary>
    /// Same fade as BlackerController, but it runs to alpha 2, about 40 ticks or 4 s. It then shows
    /// the plug cutscene with the battery already in place.
    /// </summary>
    public void BlackerController2()
    {
        fadeColor.a = fadeColor.a + .05f;
        blacker.color = fadeColor;
        
        if (fadeColor.a >= 2)
        {
            CancelInvoke("BlackerController2");
            fadeColor.a = 0;
            blacker.color = fadeColor;
            MainCamera.SetActive(false);
            Car.SetActive(false);
            CutSceneCamera.SetActive(true);
            BatteryAlreadyInstalled.SetActive(true);
            CutSceneCameraPlug.SetActive(true);
            Invoke("levelcomplete", 3);
        }
    }
    /// <summary>
    /// Fades to alpha 2 and starts the well cutscene by playing the three animators' states by
    /// name. WellpartComplete runs 11 s later to fade back to play.
    /// </summary>
    public void BlackerController3()
    {
        fadeColor.a = fadeColor.a + .05f;
        blacker.color = fadeColor;
       
        if (fadeColor.a >= 2)
        {
            CancelInvoke("BlackerController3");
            fadeColor.a = 0;
            blacker.color = fadeColor;
            MainCamera.SetActive(false);
            CutSceneWellCamera.SetActive(true);
           
            Bunnvev.Play("Well Animation");
            BrunRep.Play("Well rope");
            BrunHim.Play("basket well");
            Invoke("WellpartComplete", 11);
        }
    }
    /// <summary>
    /// Final step of the well sequence. After the same roughly 4 s fade it restores the main camera
    /// and the movement controls instead of ending the level.
    /// </summary>
    public void BlackerController4()
    {
        fadeColor.a = fadeColor.a + .05f;
        blacker.color = fadeColor;
        if (fadeColor.a >= 2)
        {
            CancelInvoke("BlackerController4");
            fadeColor.a = 0;
            blacker.color = fadeColor;
            MainCamera.SetActive(true);
            CutSceneWellCamera.SetActive(false);
            MoveButton.SetActive(true);
            SmallPoint.SetActive(true);
        }
    }
    /// <summary>
    /// The order matters here: instance must be set and the shared state reset before any tips or
    /// task UI appears.
    /// </summary>
    void Start()
    {
        // The fade starts from whatever colour the overlay has in the scene, including its alpha.
        fadeColor = blacker.color;
            
        Debug.Log("current level is " + PlayerPrefs.GetInt("DayNo"));
        instance = this;
        resetvalues();
        // When the scene is entered from the menu, the tips panel is shown and startGame is not
        // scheduled here. Other loads, such as ReplayLevel or NextLevel, go straight to the day
        // task after 0.1 s.
        if (Info.iscomefrommenu)
        {
            ObPanel.TipsPanel.SetActive(true);
        }
        else
        {
            ObPanel.TipsPanel.SetActive(false);
            Invoke("startGame", 0.1f);
        }
        // Cleared so that a later reload of this scene skips the tips.
        Info.iscomefrommenu = false;
    }
    /// <summary>
    /// Despite the name, the stun counts down from stuntSecondsLeft, which starts at 30 s, not one
    /// minute. The pursuer's script, NavMeshAgent and audio are turned off so it stays in place
    /// during the stun animation.
    /// </summary>
    public void StuntGrannyOneMinute()
    {
        // Child 8 of ObjectCamera is the held weapon that PickWeapon shows, so using the stun
        // consumes it.
        instance.ObjectCamera.transform.GetChild(8).gameObject.SetActive(false);
        isStunt = true;
        isweapon = false;
        GrannyScript.enabled = false;
        GrannyScript.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
        GrannyScript.gameObject.GetComponent<Animator>().Play("Stun");
        GrannyScript.gameObject.GetComponent<AudioSource>().Stop();
        // One second after the stun starts, the pursuer's height is fixed at y = -0.13 while its x
        // and z are kept.
        Invoke("positionAdjuster", 1);
        // The first tick runs at once, so the text reads 29 right away and 0 at about 29 s. The
        // pursuer resumes on the next tick, about 30 s after the stun.
        InvokeRepeating("enablescriptGranny", 0, 1);
    }
    public void positionAdjuster()
    {
        GrannyScript.transform.position = new Vector3(GrannyScript.transform.position.x, -.13f, GrannyScript.transform.position.z);
    }
    /// <summary>
    /// Called once per second by StuntGrannyOneMinute. It either counts down with an on-screen
    /// label or, at zero, cancels itself and turns the pursuer's agent, script and walk animation
    /// back on.
    /// </summary>
    public void enablescriptGranny()
    {
        // stuntSecondsLeft must be back at 30 before the next stun. It is reset only when the
        // countdown completes, so starting a new stun mid-countdown would double the ticks.
        if (stuntSecondsLeft != 0)
        {
            stuntSecondsLeft--;
            TimeTextForStuntGranny.text = "Stunt for " + stuntSecondsLeft.ToString() + " Sec";
        }
        else
        {
            CancelInvoke("enablescriptGranny");
            stuntSecondsLeft = 30;
            TimeTextForStuntGranny.text = string.Empty;
            GrannyScript.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GrannyScript.enabled = true;
            GrannyScript.gameObject.GetComponent<Animator>().Play("walk");
            isStunt = false;
        }
    }
    public void InstallbatteryNow()
    {
        
        // The fade repeats every 0.1 s of scaled time. The pursuer is deactivated so it cannot act
        // during the cutscene.
        InvokeRepeating("BlackerController", 0, .1f);
        GrannyScript.gameObject.SetActive(false);
        
    }
    public void InstallPlugNow()
    {
        InvokeRepeating("BlackerController2", 0, .1f);
        GrannyScript.gameObject.SetActive(false);
    }
    public void InstallWellNow()
    {
        InvokeRepeating("BlackerController3", 0, .1f);
    }
    public void WellpartComplete()
    {
        InvokeRepeating("BlackerController4", 0, .1f);
    }
    
    /// <summary>
    /// Invoked 3 s after the car cutscenes appear. The level result itself is handled by
    /// ColliderScript.
    /// </summary>
    public void levelcomplete()
    {
        ColliderScript.LevelCompleteOutside();
    }
    /// <summary>
    /// Uses the hammer on the viewed box. Child 1, the hammer in hand, is hidden and the box's
    /// destruction component does the rest.
    /// </summary>
    public void hitwoodbox(){
        instance.ObjectCamera.transform.GetChild(1).gameObject.SetActive(false);
        instance.obMenuBtn.btn_woodbox.SetActive(false);
        Info.currentViewObject.GetComponent<destruction>().hitbox();
    }
    /// <summary>
    /// Bound to the press of the trap button. Progress restarts at 0 on each press, so releasing
    /// early through unress_removetrap loses it.
    /// </summary>
    public void press_removeTrap()
    {
        trap_value = 0;
        obMenuBtn.btn_removeTrap.transform.GetChild(0).GetComponent<Image>().fillAmount = trap_value;
        // The first tick comes after 0.01 s and then every 0.1 s. Each tick adds 0.01, so a full
        // hold takes about 100 ticks, or roughly 10 s.
        InvokeRepeating("removetrap", .01f, .1f);
    }
    public void unress_removetrap()
    {
        CancelInvoke("removetrap");
    }
    /// <summary>
    /// Puts the weapon into hand as ObjectCamera child 8 and hides the world object, which enables
    /// StuntGrannyOneMinute to consume it.
    /// </summary>
    public void PickWeapon()
    {
        instance.obMenuBtn.btn_NeedlePick.SetActive(false);
        isweapon=true;
        instance.ObjectCamera.transform.GetChild(8).gameObject.SetActive(true);
        Info.currentViewObject.SetActive(false);
    }
    /// <summary>
    /// Info.extra_target counts the batteries picked up in pickOject. With fewer than 3, the
    /// computer triggers a scare and a chase. With 3 or more, the level is won: the game pauses,
    /// the complete panel opens and the day counter advances.
    /// </summary>
    public void computeron()
    {
        if (Info.extra_target < 3)
        {
            GameObject face = null;
            // The viewed object may have no children, so a failed lookup leaves face null and the
            // scare still runs.
            try {
                face = Info.currentViewObject.transform.GetChild(0).gameObject;
                face.SetActive(true);
            }
            catch { }
            Granny.Instance.grannychasing();
            Music.Instance._Scaresound();
            ObPanel.horrerface.SetActive(true);
            GP_Gui_Animation.instance.horrerFace.MoveIn(GUIAnimSystem.eGUIMove.FromRight);
            // The scare overlay slides out after 2 s of scaled time, and the face is hidden only
            // if one was found.
            StartCoroutine(offcomputereffect(face));
            Granny.Instance.resetpositoingranny();
            // Changing a component's tag changes the whole object's tag, which takes the computer
            // out of whatever tag-based handling applies to it.
            Info.currentViewObject.GetComponent<BoxCollider>().tag = "Untagged";
        }
        else
        {
            Info.currentViewObject.transform.GetChild(1).gameObject.SetActive(true);
            Granny.Instance.gameObject.GetComponent<AudioSource>().mute = true;
            Time.timeScale = 0;
            Info.Gameover = true;
            instance.ObPanel.panelLevelComplete.SetActive(true);
            instance.Player.GetComponent<CharacterController>().enabled = false;
            // The saved day is raised from 5 to 6 only at this point. In other cases the saved
            // value is updated by NextLevel.
            if (PlayerPrefs.GetInt("DayNo") == 5)
            {
               PlayerPrefs.SetInt("DayNo", 6);
            }
            Info.DayNo++;
        }

    }
    IEnumerator offcomputereffect(GameObject face)
    {
        yield return new WaitForSeconds(2);
        GP_Gui_Animation.instance.horrerFace.MoveOut(GUIAnimSystem.eGUIMove.ToRight);
        // Unity's null check also covers a destroyed object here.
        if (face)
            face.SetActive(false);
    }
    /// <summary>
    /// Ticks of the trap-removal hold. When progress reaches 1, the button is hidden and the fill
    /// is still written once more.
    /// </summary>
    void removetrap()
    {
        trap_value += 0.01f;
        if (trap_value >= 1)
        {
            obMenuBtn.btn_removeTrap.SetActive(false);
        }
        obMenuBtn.btn_removeTrap.transform.GetChild(0).GetComponent<Image>().fillAmount = trap_value;
    }
    /// <summary>
    /// Both puzzle buttons share one looping sound. It is muted rather than stopped on release, so
    /// releasing either button mutes it even if the other is still held.
    /// </summary>
    public void moverightpuzzle(bool state)
    {
        moveright = state;
        if (state)
        {
            if (!Music.Instance.rotate_circle_puzzle.isPlaying)
            {
                Music.Instance.rotate_circle_puzzle.Play();
            }
            Music.Instance.rotate_circle_puzzle.mute = false;
        }
        else
        {
            Music.Instance.rotate_circle_puzzle.mute = true;
        }
    }
    public void moveleftpuzzle(bool state)
    {
        moveleft=state;
        if (state)
        {
            if (!Music.Instance.rotate_circle_puzzle.isPlaying)
            {
                Music.Instance.rotate_circle_puzzle.Play();
            }
            Music.Instance.rotate_circle_puzzle.mute = false;
        }
        else
        {
            Music.Instance.rotate_circle_puzzle.mute = true;
        }
    }
    /// <summary>
    /// Puts the static Info flags and the scene's own flags back to their starting state, so a
    /// reloaded scene does not keep state from the previous run. It also makes sure the game is
    /// unpaused.
    /// </summary>
    void resetvalues()
    {
        isPlugInstalled = false;
        isStunt = false;
        isweapon = false;
        // Copies the inspector mobile setting into the shared Info state for other scripts to
        // read.
        Info.isMobile = IsMobile;
        Info.currentDoor = null;
        Info.currentDraz = null;
        Info.currentClosetdoor = null;
        Info.isPuzzleCircleSolve = false;
        Info.Gameover = false;
        Info.is_pickGameobject = false;
        Info.isPuzzleCircleSolve = false;
        Info.is_key_pick = false;
        Info.hideplayer = false;
        Time.timeScale = 1;
        Info.extra_target = 0;
        Info.pick_object_name=string.Empty;
        Info.currentviewgameobjectname = string.Empty;
    }
    void Update()
    {
        // GetKey is true on every frame the key is held, so pickOject and dropObject run once per
        // frame while P or D is down.
        if (Input.GetKey(KeyCode.P))
        {
            pickOject();
        }
        if (Input.GetKey(KeyCode.D))
        {
            dropObject();
        }
        // The viewed object turns 20 degrees per second about its own X axis. Holding both buttons
        // cancels out, and nothing turns once the puzzle is solved.
        if (!Info.isPuzzleCircleSolve)
        {
            if (moveright && Info.currentViewObject!=null)
            {
                Info.currentViewObject.transform.Rotate(new Vector3(20*Time.deltaTime, 0, 0));
            }
            if (moveleft && Info.currentViewObject!=null)
            {
                Info.currentViewObject.transform.Rotate(new Vector3(-20 * Time.deltaTime, 0, 0));
            }
        }
       
    }
    /// <summary>
    /// The check depends on the day. Day 8 needs the battery flag and day 9 needs the plug flag,
    /// and each shows a warning otherwise. Day 10 plays the car's run-away animation and sound.
    /// Other days do nothing.
    /// </summary>
    public void StartCar()
    {
        if(!isbatteriesInstalled && Info.DayNo == 8)
        {
            instance.Txt_warning.text = "No Current! Battery Required to start a Car";
        }
        else if(!isPlugInstalled && Info.DayNo == 9)
        {
            instance.Txt_warning.text = "SparkPlug Required to replace";
        }
        else if(isPlugInstalled && Info.DayNo == 9)
        {
            ;
        }
        else if(Info.DayNo == 10)
        {
            Car.GetComponent<AudioSource>().Play();
            Car.GetComponent<Animator>().Play("carrunAway");
        }
    }
    /// <summary>
    /// These handlers act on whatever door, drawer or closet Info currently points at. resetvalues
    /// clears those references, so they rely on other scripts setting them first.
    /// </summary>
    public void opendoor()
    {
        Info.currentDoor.GetComponent<DoorScript>().Dooropen();
    }
    /// <summary>
    /// Toggles the drawer, opening or closing it depending on its current isOpen state.
    /// </summary>
    public void openDraz()
    {
        if (!Info.currentDraz.GetComponent<Draz>().isOpen)
        {
            Info.currentDraz.GetComponent<Draz>().open();
        }
        else
        {
            Info.currentDraz.GetComponent<Draz>().close();
        }
    }
    public void stopTrapAnimate()
    {
        Info.currentViewObject.GetComponent<Animation>().Play("down");
        Info.currentViewObject.GetComponent<Trap>().is_Deactivate = true;
    }
    public void openClosetDoor()
    {
        if (!Info.currentClosetdoor.GetComponent<ClosetDoor>().isOpen)
        {
            Info.currentClosetdoor.GetComponent<ClosetDoor>().open();
        }
        else
        {
            Info.currentClosetdoor.GetComponent<ClosetDoor>().close();
        }
    }
    public void openElectricdoor()
    {
     // Only opens the door when the viewed object has an ElecticDoor component. On any other
     // object it does nothing.
     if(Info.currentViewObject.GetComponent<ElecticDoor>()){
         Info.currentViewObject.GetComponent<ElecticDoor>().open();
     }

    }
    /// <summary>
    /// Shows child 7 as the spark plug in hand, marks the plug as installed for StartCar on day 9
    /// and ends the stun flag.
    /// </summary>
    public void GetSparkPlugFromgranny()
    {
          instance.ObjectCamera.transform.GetChild(7).gameObject.SetActive(true);
          isStunt = false;
          isPlugInstalled = true;
    }
    /// <summary>
    /// Maps Info.currentviewgameobjectname to a hand child, hides the world object and stores it as
    /// Info.Current_PickObject. A battery is counted toward extra_target and not held, so the
    /// picking flag is cleared again. For an unlisted name, only is_pickGameobject is set.
    /// </summary>
    public void pickOject()
    {
        Info.is_pickGameobject=true;
        switch (Info.currentviewgameobjectname)
        {
            case "key":
                instance.ObjectCamera.transform.GetChild(0).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "key";
                Info.is_key_pick = true;
                break;
            case "Hammer":
                instance.ObjectCamera.transform.GetChild(1).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "Hammer";
                Info.is_key_pick = true;
                break;
            case "code":
                instance.ObjectCamera.transform.GetChild(2).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "code";
                Info.is_key_pick = true;
                break;
            case "remote":
                instance.ObjectCamera.transform.GetChild(3).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "remote";
                Info.is_key_pick = true;
                break;
            case "piler":
                instance.ObjectCamera.transform.GetChild(4).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "piler";
                Info.is_key_pick = true;
                break;
            case "battery":
                Info.currentViewObject.SetActive(false);
                Info.extra_target++;
                // The counter text reads, for example, "2/3 = batteries" after the second pickup.
                obMenuBtn.txt_extra_target.GetComponent<Text>().text = Info.extra_target + "/3 = batteries";
                Info.is_pickGameobject = false;
                break;
            case "book":
                instance.ObjectCamera.transform.GetChild(5).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "book";
                Info.is_key_pick = true;
                break;
            case "carbattery":
                instance.ObjectCamera.transform.GetChild(6).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "carbattery";
                Info.is_carbattery_pick = true;
                break;
            case "brunnsvev":
                instance.ObjectCamera.transform.GetChild(9).gameObject.SetActive(true);
                instance.obMenuBtn.btn_drop.SetActive(true);
                Info.currentViewObject.SetActive(false);
                Info.Current_PickObject = Info.currentViewObject;
                Info.pick_object_name = "brunnsvev";
                Info.is_brunnsvev_pick = true;
                break;
        }
    }
    /// <summary>
    /// Ends holding without spawning a prefab or hiding a hand child, so the item does not return
    /// to the world.
    /// </summary>
    public void dropWellWoodenObjectPermanantly()
    {
    Info.is_pickGameobject=false;
    Info.is_key_pick=false;
    Info.pick_object_name=string.Empty;
    }
    /// <summary>
    /// Hides the hand child named by pick_object_name and spawns the matching prefab at
    /// Prob_Position. For the first four items the prefab takes the camera's yaw, then a small push
    /// is added along the camera's forward direction. An empty or unlisted name spawns nothing, but
    /// the pick state is still cleared.
    /// </summary>
    public void dropObject()
    {
        Info.is_pickGameobject = false;
        switch (Info.pick_object_name)
        {
            case "key":
                instance.ObjectCamera.transform.GetChild(0).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[0], Prob_Position.position, Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0));
                // The forces differ per item, for example 10 for the key and 2 for the hammer, and
                // they use the default force mode.
                prob.GetComponent<Rigidbody>().AddForce(10 * Camera.main.transform.forward);
                break;
            case "Hammer":
                instance.ObjectCamera.transform.GetChild(1).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[1], Prob_Position.position, Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, -120));
                prob.GetComponent<Rigidbody>().AddForce(2 * Camera.main.transform.forward);
                break;
            case "code":
                instance.ObjectCamera.transform.GetChild(2).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[2], Prob_Position.position, Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, +50));
                prob.GetComponent<Rigidbody>().AddForce(2 * Camera.main.transform.forward);
                break;
            case "remote":
                instance.ObjectCamera.transform.GetChild(3).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[3], Prob_Position.position, Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 50));
                prob.GetComponent<Rigidbody>().AddForce(3 * Camera.main.transform.forward);
                instance.obMenuBtn.btn_remote.SetActive(false);
                break;
            case "piler":
                instance.ObjectCamera.transform.GetChild(4).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[4], Prob_Position.position, Quaternion.Euler(0,0, 0));
                prob.GetComponent<Rigidbody>().AddForce(10 * Camera.main.transform.forward);
                instance.obMenuBtn.btn_remote.SetActive(false);
                break;
            case "book":
                instance.ObjectCamera.transform.GetChild(5).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[5], Prob_Position.position, Quaternion.Euler(0, 0, 0));
                prob.GetComponent<Rigidbody>().AddForce(10 * Camera.main.transform.forward);
                instance.obMenuBtn.btn_remote.SetActive(false);
                break;
            case "carbattery":
                instance.ObjectCamera.transform.GetChild(6).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[6], Prob_Position.position, Quaternion.Euler(0, 0, 0));
                prob.GetComponent<Rigidbody>().AddForce(10 * Camera.main.transform.forward);
                break;
            case "brunnsvev":
                Info.is_brunnsvev_pick=false;
                instance.ObjectCamera.transform.GetChild(9).gameObject.SetActive(false);
                prob = Instantiate(fb_Prob_Object[9], Prob_Position.position, Quaternion.Euler(0, 0, 0));
                prob.GetComponent<Rigidbody>().AddForce(10 * Camera.main.transform.forward); break;

        }
        // Always cleared after the switch, so a second drop in a row finds an empty name and does
        // nothing.
        Info.is_key_pick = false;
        Info.pick_object_name = string.Empty;
    }
    /// <summary>
    /// The message is written as given, and a null message shows as empty text.
    /// </summary>
    public void show(string message)
    {
        Txt_warning.text = string.Empty + message;
    }
    /// <summary>
    /// Swaps to the table camera and saves the pursuer's remaining path distance in Info, which
    /// funhideunderTable later sets back to 0.
    /// </summary>
    public void fhideunderTable()
    {
        Txt_warning.text = string.Empty;
        Info.TableCamera.SetActive(true);
        Player.SetActive(false);
        Info.hideplayer = true;
        Info.remainingDistance = Granny.Instance.RemainingDistance;
    }
    public void funhideunderTable()
    {
        Info.TableCamera.SetActive(false);
        Player.SetActive(true);
        Info.hideplayer = false;
        Info.remainingDistance = 0;
    }
    /// <summary>
    /// The hammer in hand is hidden and the plank that Info.current_plank points at handles the
    /// hit.
    /// </summary>
    public void hithammper()
    {
        instance.ObjectCamera.transform.GetChild(1).gameObject.SetActive(false);

        Info.current_plank.GetComponent<plankhit>().hithammer();
    }
    /// <summary>
    /// Child 4 holds the pliers, which are hidden once the wire is cut through the viewed powerbox.
    /// </summary>
    public void cutwire()
    {
        instance.ObjectCamera.transform.GetChild(4).gameObject.SetActive(false);
        Info.currentViewObject.GetComponent<powerbox>().cutwire();
    }
    /// <summary>
    /// Slides in the day panel. The task text is Task[DayNo - 1], so day 1 uses Task[0], and DayNo
    /// must fall between 1 and the length of Task.
    /// </summary>
    public void startGame()
    {
        GP_Gui_Animation.instance.DayTask.MoveIn(GUIAnimSystem.eGUIMove.FromRight);
        GP_Gui_Animation.instance.DayTask.transform.GetChild(1).GetComponent<Text>().text ="Day "+ Info.DayNo;
        GP_Gui_Animation.instance.DayTask.transform.GetChild(2).GetComponent<Text>().text = DayTask.instance.Task[Info.DayNo-1];

    }
    /// <summary>
    /// Closes the help by unpausing and starting the level music. On day 10 the chase starts at
    /// once; on other days an ad is requested from the object tagged "ads".
    /// </summary>
    public void skiphelp()
    {
        Time.timeScale = 1;
        Music.Instance.StartingGamelevelSound();
    if(Info.DayNo==10){
        Granny.Instance.grannychasing();
    }
    else{
       GameObject.FindGameObjectWithTag("ads").GetComponent<Ads>().ShowAd(); 
    }
    
    }
   

    /// <summary>
    /// Saves the larger of the stored day and Info.DayNo, so replaying an earlier day never lowers
    /// progress. It then reloads scene 1.
    /// </summary>
    public void NextLevel()
    {
        
         if(PlayerPrefs.GetInt("DayNo")<Info.DayNo){
        PlayerPrefs.SetInt("DayNo",Info.DayNo);
    }
         SceneManager.LoadScene(1);
    }
    /// <summary>
    /// Reloads scene 1 without saving, so Start runs again and resetvalues restores the flags.
    /// </summary>
    public void ReplayLevel()
    {
         SceneManager.LoadScene(1);
    }
    public void Home()
    {
        GameObject.FindGameObjectWithTag("ads").GetComponent<Ads>().ShowAd();
                  SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Pausing stops scaled time and mutes the pursuer's audio. Resume undoes both.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        ObPanel.panelPause.SetActive(true);
        Granny.Instance.GetComponent<AudioSource>().mute = true;
    }
    public void Resume(){
        Time.timeScale = 1;
         ObPanel.panelPause.SetActive(false);
        Granny.Instance.GetComponent<AudioSource>().mute = false;
    }

    /// <summary>
    /// Reactivates the given object after 25 s of scaled time. If the game stays paused, the wait
    /// does not advance.
    /// </summary>
    public void resetprobs(GameObject ob)
    {
        StartCoroutine(resetObject(ob));
    }
    IEnumerator resetObject(GameObject ob)
    {
         yield return new WaitForSeconds(25);
        Debug.Log("object  "+ob.name);
        ob.SetActive(true);
    }
    [System.Serializable]
    public class Panel
    {
        public GameObject panelMain;
        public GameObject panelLevelComplete;
        public GameObject panelPause;
        public GameObject panelGameover;
        public GameObject TipsPanel,horrerface;
    }

    [System.Serializable]
    public class Btn_Menu
    {
        public GameObject btn_door;
         public GameObject btn_pick;
         public GameObject btn_drop;
         public GameObject btn_draz_open;
         public GameObject btn_hideunderTable;
        public GameObject btn_unhidefromTable;
        public GameObject btn_closet_open;
        public GameObject btn_hammerhit;
        public GameObject btn_cutwire;
        public GameObject btn_puzzleCircle;
        public GameObject btn_ElectricDoor;
        public GameObject btn_removeTrap;
        public GameObject btn_remote;
        public GameObject btn_woodbox;
        public GameObject txt_extra_target;
        public GameObject btn_computeron,btn_computeronhand;
        public GameObject btn_carbattery;
        public GameObject btn_hideundercar;
        public GameObject btn_carengine;
        public GameObject btn_Installbattery;
        public GameObject btn_GrannyStunt;
        public GameObject btn_GrannySearch;
        public GameObject btn_NeedlePick;
        public GameObject btn_TextMessageRead;
        public GameObject btn_InstallPlug;
        public GameObject btn_brunnsvev;
    }
}
