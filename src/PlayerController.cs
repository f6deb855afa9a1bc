/*
 * Runs the networked first-person player. On the owning client, Update reads look, movement, jump,
 * item keys and firing, and FixedUpdate moves the Rigidbody by the smoothed moveAmount. Remote
 * copies drop their camera, Rigidbody and UI in Start and mirror the owner's item choice through
 * Photon player properties. Damage and chat travel as buffered RPCs, and static fields such as the
 * speeds, Pistol_Ammo and isShooting are shared with other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using TMPro;
using Photon.Realtime;
using ExitGames.Client.Photon;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class PlayerController : MonoBehaviourPunCallbacks, IDamageable
{
    // determines how fast we are gonna move!
    // a variable of type static float
    public static float walkSpeed = 3f;
    /// <summary>
    /// Static, so speeds are shared by every player instance; Move uses sprintSpeed while LeftShift
    /// is held, else walkSpeed.
    /// </summary>
    public static float sprintSpeed = 6f;
    /// <summary>
    /// Applied once by AddForce in Force mode, so with a mass of 1 and a 0.02 s physics step a jump
    /// gains about 350 × 0.02 = 7 units/s upward.
    /// </summary>
    public static float jumpForce = 350f;
    public static bool _jumpSoundBlocker = false;

    public static bool IsMoving = true;
    public static float PlayerLifeCount = 5;

    public static float PlayerPoints = 0;

    public static bool iswalking = false;

    [SerializeField] private GameObject ui;
    [SerializeField] private GameObject spiderkill_ui;
    [SerializeField] private GameObject compass_ui;
    [SerializeField] private GameObject cameraHolder;
    /// <summary>
    /// Look multiplies raw mouse axes by mouseSensitivity without frame time; smoothTime is how
    /// long Move's SmoothDamp takes to reach the target speed.
    /// </summary>
    [SerializeField] private float mouseSensitivity, smoothTime;

    public float currentHealth = 100f;
    /// <summary>
    /// The health bar fills to currentHealth / maxHealth, e.g. 75 / 100 = 0.75.
    /// </summary>
    [Header("SINGLEPLAYER HEALTH:")]
    [SerializeField] private const float maxHealth = 100f;
    public Image healthbarImage;

    public TMP_Text Player_Life;

    [Header("MULTIPLAYER POINTS:")]
    [SerializeField] public TMP_Text PLayer_Points;

    
    [Header("UI:")]
    public GameObject compass;
    [Header("ITEMS:")]
    [SerializeField] private Item[] items;

    int itemIndex;
    /// <summary>
    /// -1 means nothing is equipped yet, so the first EquipItem has no previous item to hide.
    /// </summary>
    int previousItemIndex = -1;

    public AudioSource Torch_Fire_Sound;

    float verticalLookRotation;
    bool grounded;
    Vector3 smoothMoveVelocity;
    Vector3 moveAmount;

    [SerializeField]private SoundManager soundmanager;
    [SerializeField] float footStepTimer;
    [SerializeField] float jumpStepTimer;

    /// <summary>
    /// One is the ammo spent per shot.
    /// </summary>
    [Header("AMMO:")]
    [SerializeField] private int One = 1;
    public static int Pistol_Ammo  = 0;

    public TMP_Text Ammo_number;

    /// <summary>
    /// Shots per second: a shot waits 1 / fireRate seconds. The default 0.01 gives 100 s unless the
    /// Inspector sets another value, and 0 disables firing.
    /// </summary>
    [SerializeField]
    public float fireRate = .01f;
    private float nextTimeToFire = 1f;

    /// <summary>
    /// Set true on each shot; PistolSoundEffects plays a sound and sets it back to false.
    /// </summary>
    public static bool isShooting = false;

    [Header("RECOIL:")]
    [SerializeField] private AdvancedCamRecoil advancedcamrecoil;
    public GameObject gameobject;

    public static int KillCounter = 0;

    public static bool First_load = true;
    public GameObject First_Load_Text;

    Rigidbody rb;

    PhotonView PV;

    PlayerManager playerManager;
    PickupScript pickupscript;

    public AudioClip PistolEmptySound;
    AudioSource audiosource;

    public Animator anim;

    public static Player Instance { get; private set; }

    [Header("Show_PlayerName:")]
    [SerializeField]
    private List<string> chatMessages;
    
    private int maxChatMessages = 5;

    void Awake()
    {
        anim.ResetTrigger("Menu_Fade_out");
        rb = GetComponent<Rigidbody>();
        PV = GetComponent<PhotonView>();

        
        // InstantiationData[0] must be the int view ID of this player's PlayerManager, which is
        // found through its PhotonView.
        playerManager = PhotonView.Find((int)PV.InstantiationData[0]).GetComponent<PlayerManager>();
        
        audiosource = GetComponent<AudioSource>();
        soundmanager = GetComponent<SoundManager>();
        // The recoil component comes from the object assigned to gameobject, not from this one.
        advancedcamrecoil = gameobject.GetComponent<AdvancedCamRecoil>();
        pickupscript = GetComponent<PickupScript>();
    }

    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("FirstLaunch"));
        // The fade and first-load text show only on the first launch, before the key is stored.
        if (!PlayerPrefs.HasKey("FirstLaunch"))
        {
            anim.SetBool("Menu_Fade_out", true);
            First_Load_Text.SetActive(true);
            // Stores 2, so later starts take the else branch and hide the first-load text.
            PlayerPrefs.SetInt("FirstLaunch", 2);
            Debug.Log("SetInt FirstLaunch: 1");

        }
        else
        { 

              if (PlayerPrefs.GetInt("FirstLaunch") == 2)
              {
            First_Load_Text.SetActive(false);
                  Debug.Log("SetInt FirstLaunch: 2");
              }
        }
        

        Cursor.lockState = CursorLockMode.Confined;

        if (PV.IsMine) 
        {
            EquipItem(0);

        }

        else
        {
            // Remote copies lose their camera, Rigidbody and UI, so each client renders through
            // its own camera only and does not simulate other players' physics.
            Destroy(GetComponentInChildren<Camera>().gameObject);
            Destroy(rb);
            Destroy(ui);
        }
    }

    void Update()
    {
        // Every input-driven step below runs only on the owning client.
        if (!PV.IsMine)
            return;

        Look();

        // Move and Jump run only while both movement blockers are 0; Look still runs.
        if (KillingObject.movementBlocker == 0 && Spider_Attack.movementBlocker == 0)
        {
            Move();
            Jump();
        }

        if (KillingObject.movementBlocker == 1 || Spider_Attack.movementBlocker == 1)
        {
            spiderkill_ui.SetActive(true);
        }
        else if (KillingObject.movementBlocker == 0 || Spider_Attack.movementBlocker == 0)
        {
            spiderkill_ui.SetActive(false);
        }

        // Key "1" equips items[0], "2" equips items[1], and so on; break keeps to the
        // lowest-numbered key pressed this frame.
        for (int i = 0; i < items.Length; i++)
        {
            if (Input.GetKeyDown((i + 1).ToString()))
            {
                EquipItem(i);
                break;
            }
        }

         if (itemIndex == 0){
            Torch_Fire_Sound.enabled = true;
         }
         else{
            Torch_Fire_Sound.enabled = false;
         }

        ShowHealth_OR_ShowPoints();
        Shooting();
        ShowAmmo();
    }

    public void Shooting()
    {
        if (!PV.IsMine)
            return;

        // A shot needs a click this frame, item 1 selected, the cooldown passed, a positive
        // fireRate and a pistol picked up through PickupScript.
        if (Input.GetMouseButtonDown(0) && itemIndex == 1 && Time.time >= nextTimeToFire && fireRate > 0 && PickupScript.canShootWithPistol)
        {
            if (Pistol_Ammo > 0)
            {
                advancedcamrecoil.Fire();
                // E.g. fireRate 2 at Time.time 10 allows the next shot at 10.5.
                nextTimeToFire = Time.time + 1f / fireRate;
                items[itemIndex].Use();
                isShooting = true;
                Pistol_Ammo -= One;
            }
            else
            {
                if (Pistol_Ammo == 0 && Time.time >= nextTimeToFire && fireRate > 0)
                {
                    // An empty click waits half the interval, e.g. 0.25 s at fireRate 2, before
                    // the empty sound can replay.
                    nextTimeToFire = Time.time + .5f / fireRate;
                    audiosource.clip = PistolEmptySound;
                    audiosource.Play();
                    Debug.Log("pistol is Empty");
                }
            }
        }
    }

    void Move()
    {
        // Normalizing keeps diagonal input at unit length: (1, 0, 1) becomes about (0.71, 0,
        // 0.71).
        Vector3 moveDir = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical")).normalized;
            
        // moveAmount eases toward the target velocity in local space over smoothTime; FixedUpdate
        // converts it to world space.
        moveAmount = Vector3.SmoothDamp(moveAmount, moveDir * (Input.GetKey(KeyCode.LeftShift) ? sprintSpeed : walkSpeed), ref smoothMoveVelocity, smoothTime);
        
        IsMoving = false;
        if(moveDir.x < 0 || moveDir.x > 0 || moveDir.z < 0 || moveDir.z > 0){
            // iswalking stays true for footStepTimer seconds after a step sound, spacing the steps
            // apart.
            if (!iswalking){
                PlayFootSound();
            }
        }        

        else if(moveDir.x == 0 && moveDir.x == 0 && moveDir.z == 0 && moveDir.z == 0)
         {
             IsMoving = true;
         }    
             
    }

    public void Look()
    {
        if (PauseMenu.PauseMenuActive)
            return;

        // Yaw turns the whole body, while pitch is stored, clamped to ±90° and applied to
        // cameraHolder only.
        transform.Rotate(Vector3.up * Input.GetAxisRaw("Mouse X") * mouseSensitivity);

        verticalLookRotation += Input.GetAxisRaw("Mouse Y") * mouseSensitivity;
        verticalLookRotation = Mathf.Clamp(verticalLookRotation, -90f, 90f);

        cameraHolder.transform.localEulerAngles = Vector3.left * verticalLookRotation;

    }

    void Jump()
    {
        // grounded is set by PlayerGroundCheck through SetGroundedState.
        if (Input.GetKeyDown(KeyCode.Space) && grounded)
        {
            rb.AddForce(transform.up * jumpForce);

            if (_jumpSoundBlocker == false){
                PlayJumpSound();
            }
            
        }
    }

    void PlayJumpSound(){
        // Random.Range with ints excludes the upper bound, so only jumpSounds[0] and [1] are used
        // and the array needs at least two.
        int i = UnityEngine.Random.Range(0, 2);

        soundmanager.audiosource.clip = soundmanager.jumpSounds[i];
        soundmanager.audiosource.Play();
    
    }

    void PlayFootSound(){
        StartCoroutine("PlayStepSound", footStepTimer);
    }

    IEnumerator PlayStepSound(float timer){
        // Picks footStepSounds[0] to [3], so the array needs at least four.
        int i = UnityEngine.Random.Range(0, 4);
        soundmanager.audiosource.clip = soundmanager.footStepSounds[i];
        soundmanager.audiosource.Play();
        iswalking = true;
        yield return new WaitForSeconds(timer);
        iswalking = false;
    }

    void EquipItem(int _index)
    {
        // Choosing the current item again does nothing and sends no property update.
        if (_index == previousItemIndex)
            return;

        if (previousItemIndex != -1)
        {
            items[previousItemIndex].itemGameObject.SetActive(false);
        }

        itemIndex = _index;
        items[itemIndex].itemGameObject.SetActive(true);

        previousItemIndex = itemIndex;

        // The owner publishes itemIndex as a player property; remote copies pick it up in
        // OnPlayerPropertiesUpdate.
        if (PV.IsMine)
        {
            Hashtable hash = new Hashtable();
            hash.Add("itemIndex", itemIndex);
            PhotonNetwork.LocalPlayer.SetCustomProperties(hash);
        }
    }

    public override void OnPlayerPropertiesUpdate(Photon.Realtime.Player targetPlayer, Hashtable changedProps)
    {
        // Only other clients' copies of targetPlayer's object follow the change, since the owner
        // already equipped the item locally.
        if (!PV.IsMine && targetPlayer == PV.Owner)
        {
            EquipItem((int)changedProps["itemIndex"]);
        }
    }

    public void SetGroundedState(bool _grounded)
    {
        grounded = _grounded;
    }

    void FixedUpdate()
    {
        if (!PV.IsMine)
            return;

        // E.g. moveAmount (0, 0, 3) advances 3 × 0.02 = 0.06 units along the player's forward each
        // 0.02 s step.
        rb.MovePosition(rb.position + transform.TransformDirection(moveAmount) * Time.fixedDeltaTime);
    }

    public void TakeDamage(float damage)
    {
        // Buffered to all clients, but RPC_TakeDamage changes health only on the owner.
        PV.RPC("RPC_TakeDamage", RpcTarget.AllBuffered, damage);
        Debug.Log("take damage");
    }

    [PunRPC]
    void RPC_TakeDamage(float damage)
    {
        if (!PV.IsMine)
            return;

        currentHealth -= damage;
        // Each hit also subtracts the static fall damage; with damage 20 and fall damage 0, health
        // goes from 100 to 80 and the bar to 0.8.
        currentHealth -= Zone1_FallToUnderGround_U.FallToUnderGround_Damager;

        healthbarImage.fillAmount = currentHealth / maxHealth;
        Debug.Log(currentHealth);
        // Death also follows any hit while the spider blocker is 1, whatever the health, and costs
        // 10 points.
        if(currentHealth <= 0 ||Spider_Attack.movementBlocker == 1)
        {
             PlayerStats.Points -= 10;
            PlayerManager.LocalInstance.Die();
        }

    }


    public void ShowAmmo(){
        if (PickupScript.canShootWithPistol == true && itemIndex == 1){
            Ammo_number.text = "Ammo: " + Pistol_Ammo.ToString();
        }
        else
        {
            Ammo_number.text = "";
        }
    }

    public void ShowHealth_OR_ShowPoints(){
        // Player number 0 shows the life count and hides points; any other number hides life and
        // shows points.
        if (Launcher.myNumberInRoom == 0){
            Player_Life.text = "Health: " + PlayerLifeCount.ToString();
            PLayer_Points.enabled = false;
        }
        else{
            Player_Life.enabled = false;
            PLayer_Points.text = "Points: " + PlayerStats.Points.ToString();
            
        }
    }

    public void AddChatMessage(string m)
    {
      // Buffered, so players who join later also receive earlier messages.
      GetComponent<PhotonView>().RPC("AddChatMessage_RPC", RpcTarget.AllBuffered, m);
    }

    [PunRPC]
    void AddChatMessage_RPC(string m)
    {
        // Drops from the front until there is room, so the list keeps the newest five: with five
        // entries, the oldest goes before the new one is added.
        while (chatMessages.Count >= maxChatMessages)
        {
        chatMessages.RemoveAt(0);
        }
        chatMessages.Add(m);
    }

    /// <summary>
    /// Whether the collider is this client's own player. Every client sees each player enter a
    /// trigger, so a trigger that sends an RPC or hurts the player acts only on that player's client.
    /// </summary>
    public static bool IsLocalPlayer(Collider other)
    {
        PhotonView view = other.GetComponent<PhotonView>();
        // The PhotonView must sit on the same object as the collider.
        return other.CompareTag("Player") && view != null && view.IsMine;
    }

}
